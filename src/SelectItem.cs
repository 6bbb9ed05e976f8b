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
		Image component = base.transform.GetComponent<Image>();
		if (bLock)
		{
			component.sprite = Resources.Load<Sprite>("lock_level");
			this.m_benable = false;
		}
		else
		{
			component.sprite = Resources.Load<Sprite>("unlock_level");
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
			global::Global.g_currPassNum = this.m_passNum;
			// A level below g_currEnablePassNum gets 4. Otherwise the saved currEnableSmallPassNum
			// is used, defaulting to 1 when none is saved.
			if (global::Global.g_currPassNum < global::Global.g_currEnablePassNum)
			{
				global::Global.g_currEnableSmallPassNum = 4;
			}
			else
			{
				global::Global.g_currEnableSmallPassNum = PlayerPrefs.GetInt("currEnableSmallPassNum", 1);
			}
			object[] args = new object[]
			{
				"position",
				this.bookPage.transform.localPosition + new Vector3(1200f, 0f, 0f),
				"time",
				0.5f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.easeInOutExpo
			};
			iTween.MoveTo(this.bookPage, iTween.Hash(args));
			object[] args2 = new object[]
			{
				"position",
				this.levelPage.transform.localPosition + new Vector3(1200f, 0f, 0f),
				"time",
				0.5f,
				"islocal",
				true,
				"easetype",
				iTween.EaseType.easeInOutExpo
			};
			iTween.MoveTo(this.levelPage, iTween.Hash(args2));
			// This runs as soon as both tweens start, before the slide has finished.
			this.bookPage.GetComponent<BookPage>().updateBookState();
		}
	}
}
