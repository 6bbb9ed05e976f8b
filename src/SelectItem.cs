/*
 * Drives one level button. Init shows a lock or unlock sprite and stores the level number. For
 * unlocked buttons only, onClick writes the chosen level into Global, sets
 * g_currEnableSmallPassNum, slides the book page and level page 1200 units right together, then
 * refreshes the book page.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectItem : MonoBehaviour
{
	public Text txt;

	public int m_passNum;

	public bool m_benable;

	public GameObject bookPage;

	public GameObject levelPage;

	public void Init(int passNum, bool bLock)
	{
		Image image = transform.GetComponent<Image>();
		if (bLock)
		{
			image.sprite = Resources.Load<Sprite>("lock_level");
			this.m_benable = false;
		}
		else
		{
			image.sprite = Resources.Load<Sprite>("unlock_level");
			// Locked buttons leave txt unchanged, so their number is never shown.
			this.txt.text = passNum.ToString();
			this.m_benable = true;
		}
		this.m_passNum = passNum;
	}

	public void onClick()
	{
		if (this.m_benable)
		{
			Global.g_currPassNum = this.m_passNum;
			// A level below g_currEnablePassNum gets 4. Otherwise the saved currEnableSmallPassNum
			// is used, defaulting to 1 when none is saved.
			if (Global.g_currPassNum < Global.g_currEnablePassNum)
			{
				Global.g_currEnableSmallPassNum = 4;
			}
			else
			{
				Global.g_currEnableSmallPassNum = PlayerPrefs.GetInt("currEnableSmallPassNum", 1);
			}
			iTween.MoveTo(this.bookPage, iTween.Hash("position", this.bookPage.transform.localPosition + new Vector3(1200f, 0f, 0f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
			iTween.MoveTo(this.levelPage, iTween.Hash("position", this.levelPage.transform.localPosition + new Vector3(1200f, 0f, 0f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
			// This runs as soon as both tweens start, before the slide has finished.
			this.bookPage.GetComponent<BookPage>().updateBookState();
		}
	}
}
