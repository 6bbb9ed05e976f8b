/*
 * A letter tile flips when picked. It turns to 90° on the y axis, changes its look while edge-on,
 * and turns back. Only then does it add itself to, or remove itself from, the GameCtrl three
 * parents up and ask that controller to check the idiom. m_bSelected flips as soon as a turn
 * starts, so a second click picks the opposite turn. A hidden tile shows "?" except while it is
 * selected. bomb flies the tile up 1000 while spinning, marks it finished, and tells GameCtrl if
 * the tile's parent is the current star box.
 */
using UnityEngine;
using UnityEngine.UI;

public class Box : MonoBehaviour {

    bool m_bSelected;
    string m_picName;
    public bool m_bFinish;
    string m_txt;
    public bool m_bVisible = true;
	
	// Use this for initialization
	void Start () {
        // Pauses the "Star" particle system that is a sibling of this tile.
        ParticleSystem s = transform.parent.FindChild("Star").GetComponent<ParticleSystem>();
        s.Pause();
    }
	
	// Update is called once per frame
	void Update () {

    }

    /// <summary>
    /// Runs when the focus ring finishes growing: its scale is reset and it is moved 2000 up out of
    /// view, and the next click moves it back.
    /// </summary>
    void OnFocusFinish()
    {
        Debug.Log("nnnnnnnnnnnnnn");
        GameObject gm = GameObject.Find("Canvas/focus");
        gm.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        gm.transform.localPosition += new Vector3(0, 2000, 0);
    }

    public void handleClick()
    {
        GameObject gm = GameObject.Find("Canvas/focus");
        // The focus ring is placed on the tile's parent, because the tile's own local position is
        // relative to that parent.
        gm.transform.localPosition = gameObject.transform.parent.localPosition;
        iTween.ScaleTo(gm, iTween.Hash("x", 3, "y", 3, "time", 0.3f, "easetype", iTween.EaseType.linear, "oncomplete", "OnFocusFinish", "oncompletetarget", gameObject));

        if (!m_bSelected)
        {
            turnOne();
        }
        else
        {
            turnTwo();
        }

        Global.g_playSound("btn_click");
    }

    public void init(string picName, string txt, bool visible = true)
    {
        m_bVisible = visible;
        m_txt = txt;
        setPic(picName);
        if (m_bVisible)
        {
            setDisplayText(txt);
        } 
        else
        {
            setDisplayText("?");
        }
    }

    public void setPic(string s)
    {
        // Range(0, 100) gives 0 to 99, so % 2 picks variant 0 or 1 by adding that digit to the
        // name.
        int i = Random.Range(0, 100) % 2;
        m_picName = s + i.ToString();
        Debug.Log(m_picName);
        Button btn = transform.GetComponent<Button>();
        btn.image.sprite = Resources.Load<Sprite>(m_picName);
    }

    public void setDisplayText(string s)
    {
        Text text = transform.FindChild("Text").GetComponent<Text>();
        text.color = new Color(0.2f, 0.2f, 0.2f);
        text.text = s;
    }

    public string getText()
    {
        Text text = transform.FindChild("Text").GetComponent<Text>();
        return text.text;    
    }

    public void setTextSelected()
    {
        // Hidden tiles reveal their stored text only while selected.
        if (!m_bVisible)
        {
            setDisplayText(m_txt);
        }
        // The color is set after setDisplayText, because that call resets it to grey.
        Text text = transform.FindChild("Text").GetComponent<Text>();
        text.color = Color.red;
        Button btn = transform.GetComponent<Button>();
        // Unselecting restores m_picName, the variant chosen once in setPic.
        btn.image.sprite = Resources.Load<Sprite>("box_s");
    }
    public void setTextUnSelected()
    {
        if (!m_bVisible)
        {
            setDisplayText("?");
        }
        Text text = transform.FindChild("Text").GetComponent<Text>();
        text.color = new Color(0.2f, 0.2f, 0.2f);
        Button btn = transform.GetComponent<Button>();
        btn.image.sprite = Resources.Load<Sprite>(m_picName);
    }

    private void bomb()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", transform.localPosition + new Vector3(0, 1000, 0), "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));

        // The loop spin never ends on its own; the tile just flies out of view.
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, -180), "easeType", iTween.EaseType.linear, "time", 0.5f, "loopType", "loop", "islocal", true));

        m_bFinish = true;


        GameCtrl comp = transform.parent.parent.parent.GetComponent<GameCtrl>();
        if (comp.m_currStarBox == gameObject.transform.parent.gameObject)
        {
            comp.handleGetStar();
        }
    }

    public void bombForDelay(float timedelay)
    {
        // Invoke calls bomb by name after timedelay seconds, which lets callers stagger tiles.
        Invoke("bomb", timedelay);
    }

    public void turnOne()
    {
        // The first half turn takes 0.2 s; its oncomplete swaps the look, and a second half turn
        // then updates the list.
        iTween.RotateTo(gameObject, iTween.Hash("y", 90, "easeType", "linear", "time", 0.2, "oncomplete", "OnRotateHalfCompForOne"));
        m_bSelected = true;
    }

    public void turnTwo()
    {
        iTween.RotateTo(gameObject, iTween.Hash("y", 90, "easeType", "linear", "time", 0.2, "oncomplete", "OnRotateHalfCompForTwo"));
        m_bSelected = false;
    }

    void OnRotateHalfCompForOne()
    {
        setTextSelected();

        iTween.RotateTo(gameObject, iTween.Hash("y", 0, "easeType", "linear", "time", 0.2, "oncomplete", "addSelectBoxToListAction"));
    }

    void OnRotateHalfCompForTwo()
    {
        setTextUnSelected();

        iTween.RotateTo(gameObject, iTween.Hash("y", 0, "easeType", "linear", "time", 0.2, "oncomplete", "removeSelectBoxFromListAction"));
    }
    
    /// <summary>
    /// The list changes only after the flip back has finished, so CheckChengYu sees the finished
    /// state.
    /// </summary>
    void addSelectBoxToListAction()
    {
        GameCtrl comp = transform.parent.parent.parent.GetComponent<GameCtrl>();
        comp.addToSelectedBoxList(gameObject);
        comp.CheckChengYu();
    }

    void removeSelectBoxFromListAction()
    {
        GameCtrl comp = transform.parent.parent.parent.GetComponent<GameCtrl>();
        comp.removeFromSelectedBoxList(gameObject);
        comp.CheckChengYu();
    }

}
