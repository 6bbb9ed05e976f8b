/*
 * Option tile the player taps to fill an answer slot. init must run before handleClick, because it
 * stores the game controller object whose tag ("jl" or "gs") decides which controller holds the
 * active answer slot. On a click the tile fades out and passes itself to that slot's BoxAnswer.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxOpt : MonoBehaviour {

	GameObject m_gm;
	string m_picName;
	string m_txt;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setMyActive (bool b)
	{
		if (b) {
			this.gameObject.GetComponent<UIFade>().AddFadeIn(0.5f);
		} else {
			this.gameObject.GetComponent<UIFade>().AddFadeOut(0.5f);
		}
	}
	public void handleClick()
	{
		// Any other tag skips the hand-off and only plays the click sound.
		if (m_gm.tag == "jl") {
						GameCtrlJL ctrlJL = m_gm.GetComponent<GameCtrlJL> ();
						this.setMyActive (false);
						BoxAnswer iconBox = ctrlJL.m_answerBoxList [ctrlJL.m_currActiveAnswerBoxIndex].transform.FindChild ("box").GetComponent<BoxAnswer> ();
						iconBox.getOptBox (this);
				} else if (m_gm.tag == "gs") {
						GameCtrlGS ctrlGS = m_gm.GetComponent<GameCtrlGS> ();
						this.setMyActive (false);
						BoxAnswer iconBox = ctrlGS.m_answerBoxList [ctrlGS.m_currActiveAnswerBoxIndex].transform.FindChild ("box").GetComponent<BoxAnswer> ();
						iconBox.getOptBox (this);
				}
		Global.g_playSound("btn_click");
	}
	public void init(string picName, string txt, GameObject gm)
	{
		m_gm = gm;
		m_txt = txt;
		setPic (picName);
		setDisplayText (txt);
	}
	public void setPic(string s)
	{
		// Range(0, 100) gives 0 to 99, so n is 0 or 1; for example "box" loads the sprite "box0"
		// or "box1" from Resources.
		int n = Random.Range(0, 100) % 2;
		m_picName = s + n.ToString();
		Debug.Log(m_picName);
		Button upButton = this.transform.GetComponent<Button>();
		upButton.image.sprite =  Resources.Load<Sprite>(m_picName);
	}
	public void setDisplayText(string s)
	{
		Text t = this.transform.FindChild("Text").GetComponent<Text>();
		// The text is always reset to the same dark grey when it is set.
		t.color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
		t.text = s;
	}
	public string getText()
	{
		Text t = this.transform.FindChild("Text").GetComponent<Text>();
		return t.text;
	}
}
