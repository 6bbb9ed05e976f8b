/*
 * Drives the end-of-round screen. It slides the panel in, then shows either a scrolling list of
 * the round's idioms or a finish image, depending on the static m_modeStr set before the scene
 * loads, and plays the finish music. OnNext advances Global.g_gmName to the next mode and loads
 * the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishDlg : MonoBehaviour {

	public static string m_modeStr;
	float lastTime;
	float curTime;
	// Use this for initialization
	void Start () {
		lastTime = Time.time;

		GameObject cyBg = GameObject.Find ("Canvas/Image");
		Vector3 toPos = cyBg.transform.localPosition;
		// Starts the panel 2000 units above its layout position, so iTween slides it down into
		// place over half a second.
		cyBg.transform.localPosition = toPos + new Vector3 (0, 2000, 0);
		iTween.MoveTo(cyBg, iTween.Hash("position", toPos, "time", 0.5f, "islocal", true, 
		                                "easetype", iTween.EaseType.easeInOutExpo)); 
		GameObject me_scrollPanel = GameObject.Find ("Canvas/Image/Panel/ScrollPanel");
		GameObject me_finishImage = GameObject.Find ("Canvas/Image/Panel/finishImage");
		// Only "normal" builds the idiom list; any other value shows the finish image.
		if (m_modeStr == "normal") 
		{
			me_scrollPanel.SetActive(true);
			me_finishImage.SetActive(false);
			inputChengYuInfo ();
			//设置滚动条上方
			GameObject me_scrollBar = GameObject.Find ("Canvas/Image/Panel/ScrollPanel/bar");
			Scrollbar me_s = me_scrollBar.GetComponent<Scrollbar>();
			me_s.value = 1;
		} else {
			me_scrollPanel.SetActive(false);
			me_finishImage.SetActive(true);
		}
		Global.g_playBGMusic ("finish_bg");
	}
	void inputChengYuInfo ()
	{
		string st = string.Empty;
		for (int i = 0; i < Global.t_currDataList.Count; i++) {
			st += string.Format("<color=#636363><size=60>          {0}</size></color>\n", Global.t_currDataList[i].Name);
			// Simplified Chinese selects the simplified labels; traditional Chinese uses the
			// traditional ones.
			if (Global.g_languageType == TimeForDB.LanguageType.CHN) {
				st += "<color=#0A0A0A><size=40>读音：</size></color>" + string.Format("{0} \n", Global.t_currDataList[i].PinYin);
				st += "<color=#0A0A0A><size=40>释义：</size></color>" + string.Format("{0}\n", Global.t_currDataList[i].Mean);
				st += "<color=#0A0A0A><size=40>出处：</size></color>" + string.Format("{0}\n", Global.t_currDataList[i].Chuchu);
				st += "\n\n";
			} else {
				st += "<color=#0A0A0A><size=40>讀音：</size></color>" + string.Format("{0} \n", Global.t_currDataList[i].PinYin);
				st += "<color=#0A0A0A><size=40>解說：</size></color>" + string.Format("{0}\n", Global.t_currDataList[i].Mean);
				st += "<color=#0A0A0A><size=40>出處：</size></color>" + string.Format("{0}\n", Global.t_currDataList[i].Chuchu);
				st += "\n\n";
			}
		}
		GameObject me_text = GameObject.Find ("Canvas/Image/Panel/ScrollPanel/Text");
		string strTemp = "\n" + st + "\n\n";
		me_text.GetComponent<Text> ().text = strTemp;
		//设置预先大小
		float y = me_text.GetComponent<Text> ().preferredHeight;
		Vector2 me_vSize = me_text.GetComponent<RectTransform> ().sizeDelta;
		// The text box only grows. If the built text needs more height than the current size, it
		// is resized to 600 wide and that height; otherwise it is kept.
		if (y > me_vSize.y)
			me_text.GetComponent<RectTransform> ().sizeDelta = new Vector2 (600f, 
			                                                                 y);
	}
	// Update is called once per frame
	void Update () {

	}
	public void OnNext()
	{
		// Cycles xxl to jl to gs and back to xxl; an unrecognised name is left as it is before the
		// scene reloads.
		if (Global.g_gmName == "xxl") {
			Global.g_gmName = "jl";
		} else if (Global.g_gmName == "jl") {
			Global.g_gmName = "gs";
		} else if (Global.g_gmName == "gs") {
			Global.g_gmName = "xxl";
		}
		Application.LoadLevel ("loading");
	}
}
