/*
 * An answer slot takes a picked option tile (BoxOpt) and shows its text in white. It then tells
 * the controller found through m_gm's tag ("jl" or "gs") to recompute its active slot index, and
 * checks the answer once that index reaches the idiom's length. Clicking a filled, cancellable
 * slot gives the tile back with setMyActive(true), clears the text, and recomputes the index. init
 * must run first, since it sets m_gm and m_oldColor.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxAnswer : MonoBehaviour {

    GameObject m_gm;
    public BoxOpt m_optBox;
    string m_picName;
    string m_txt;
    Color m_oldColor;
    public bool m_canCancel;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void getOptBox(BoxOpt optBox)
    {
        m_optBox = optBox;
        setDisplayText2(m_optBox.getText());

        if (m_gm.tag == "jl")
        {
            GameCtrlJL comp = m_gm.GetComponent<GameCtrlJL>();
            ChengYu cy = comp.m_currDataList[comp.m_currChengYuIndex];
            comp.updateActiveAnswerBoxIndex();
            // With a four-character idiom, the check runs once the index reaches 4, meaning every
            // slot is filled.
            if (comp.m_currActiveAnswerBoxIndex == cy.Name.Length)
            {
                comp.CheckChengYu();
            }
        }
        else if (m_gm.tag == "gs")
        {
            GameCtrlGS comp = m_gm.GetComponent<GameCtrlGS>();
            comp.updateActiveAnswerBoxIndex();
            if (comp.m_currActiveAnswerBoxIndex == comp.m_cyName.Length)
            {
                comp.CheckChengYu();
            }
        }
    }

    public void cancelOptBox()
    {
        m_optBox.setMyActive(true);
        m_optBox = null;
        setDisplayText(string.Empty);
        
        // Any tag other than "jl" or "gs" leaves only the tile returned and the text cleared.
        if (m_gm.tag == "jl")
        {
            GameCtrlJL comp = m_gm.GetComponent<GameCtrlJL>();
            comp.updateActiveAnswerBoxIndex();
            Text text = transform.FindChild("Text").GetComponent<Text>();
            text.color = m_oldColor;
        }
        else if (m_gm.tag == "gs")
        {
            GameCtrlGS comp = m_gm.GetComponent<GameCtrlGS>();
            comp.updateActiveAnswerBoxIndex();
            Text text = transform.FindChild("Text").GetComponent<Text>();
            text.color = m_oldColor;
        }
    }

    public void handleClick()
    {
        if (!m_canCancel)
        {
            return;
        }

        // An empty slot ignores clicks, so m_optBox is never dereferenced as null in cancelOptBox.
        if (m_optBox == null)
        {
            return;
        }

        cancelOptBox();

        Global.g_playSound("btn_click");
    }

    public void init(GameObject gm, string picName, string txt, bool canCancel = true)
    {
        m_gm = gm;
        m_txt = txt;
        m_canCancel = canCancel;
        setPic(picName);
        setDisplayText(txt);
        Text text = transform.FindChild("Text").GetComponent<Text>();
        // This is read after setDisplayText, so it holds the grey that call sets, and cancelOptBox
        // restores it.
        m_oldColor = text.color;
    }

    public void setPic(string s)
    {
        Debug.Log(m_picName);
        Button btn = transform.GetComponent<Button>();
        btn.image.sprite = Resources.Load<Sprite>(s);
    }

    public void setDisplayText(string s)
    {
        Text text = transform.FindChild("Text").GetComponent<Text>();
        text.color = new Color(0.2f, 0.2f, 0.2f);
        text.text = s;
    }

    public void setDisplayText2(string s)
    {
        Text text = transform.FindChild("Text").GetComponent<Text>();
        text.color = new Color(1, 1, 1);
        text.text = s;
    }

    public string getText()
    {
        Text text = transform.FindChild("Text").GetComponent<Text>();
        return text.text;
    }

    public void setTextColor(Color c)
    {
        Text text = transform.FindChild("Text").GetComponent<Text>();
        text.color = c;
    }
}
