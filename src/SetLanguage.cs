/*
 * On click, sets I2's current language to _Language, only if LocalizationManager reports that
 * language exists.
 */
using UnityEngine;
using I2.Loc;

[AddComponentMenu("I2/Localization/SetLanguage")] 
public class SetLanguage : MonoBehaviour
{
	public string _Language;

	void OnClick() 
	{
		ApplyLanguage();
	}

	public void ApplyLanguage()
	{
		if (LocalizationManager.HasLanguage(_Language, true, true))
		LocalizationManager.CurrentLanguage = _Language;
	}
}
