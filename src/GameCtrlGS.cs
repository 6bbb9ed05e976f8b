/*
 * Runs the story stage of a pass. It reads an idiom and its story from the database, shows the
 * story in a scrolling text, and lays out option tiles from genOptStrs(24) plus one empty answer
 * slot per character of the idiom. Option and answer tiles receive this object in their init
 * calls, and m_currActiveAnswerBoxIndex tracks the first empty slot. CheckChengYu compares the
 * filled slots with the idiom: a match advances the pass and loads finishDlg in "last" mode, while
 * a miss clears the slots and costs a coin. Hints fill the next slot for a coin.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

using TimeForDB;

public class GameCtrlGS : MonoBehaviour
{
    /// <summary>
    /// Option tile roots in creation order; createBoxes sets their grid positions and boxAnimation
    /// animates them.
    /// </summary>
    public List<GameObject> m_optBoxList = new List<GameObject>();
    /// <summary>
    /// Answer slot roots, one per character of m_cyName, left to right.
    /// </summary>
    public List<GameObject> m_answerBoxList = new List<GameObject>();

    /// <summary>
    /// The idiom the joined answer must equal; filled by ReadGsFromDB.
    /// </summary>
    public string m_cyName;
    private string m_gs;

    public GameObject m_optPanel;
    public GameObject m_gsTxtObj;
    void Start()
    {
        Global.g_playBGMusic("gm3");

        GameObject starTxtObj = GameObject.Find("Canvas/starTxt");
        if (Global.g_languageType == LanguageType.CHN)
        {
            starTxtObj.GetComponent<Text>().text = Global.g_jinbiNum.ToString();
        }
        else
        {
            starTxtObj.GetComponent<Text>().text = Global.g_jinbiNum.ToString();
        }

        internalNextPass();

        Global.g_requestAdmobPopAD();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnReturnClick();
        }
    }

    #region internal
    /// <summary>
    /// Each option tile starts 500 below its grid slot and rises into it with a 0.07 s stagger;
    /// with 24 tiles the last begins after 1.61 s. Must run after createBoxes, which sets the
    /// target positions it reads.
    /// </summary>
    private void boxAnimation()
    {
        for (int i = 0; i < m_optBoxList.Count; i++)
        {
            Vector3 targetPos = m_optBoxList[i].transform.localPosition;
            Vector3 startPos = targetPos + new Vector3(0, -500, 0);

            GameObject t_target = m_optBoxList[i];
            t_target.transform.localPosition = startPos;

            Hashtable mHash = iTween.Hash("position", targetPos, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutSine);
            mHash.Add("delay", 0.07f * i);
            iTween.MoveTo(t_target, mHash);
        }
    }

    /// <summary>
    /// Builds option tiles on an 8-column grid from (-245, 20), 72 apart across and 86 down, scaled
    /// to 0.9; tile 10 lands in column 2, row 1, at (-101, -66). Answer slots start empty at (-150,
    /// 120), 100 apart.
    /// </summary>
    private void createBoxes()
    {
        ChengYu cy = new ChengYu();
        cy.Name = m_cyName;

        var opt = cy.genOptStrs(24);

        var t_boxObj = Resources.Load<GameObject>("prefabs/BoxOpt");

        int startX = -245;
        int startY = 20;
        Vector3 startPot = new Vector3(startX, startY, 0);
        for (int i = 0; i < opt.Length; i++)
        {
            GameObject tt_boxObj = Instantiate(t_boxObj);

            tt_boxObj.transform.SetParent(m_optPanel.transform, false);

            BoxOpt t_boxCtl = tt_boxObj.transform.FindChild("box").GetComponent<BoxOpt>();
            string t_boxText = opt.Substring(i, 1);
            t_boxCtl.init("box2", t_boxText, this.gameObject);

            tt_boxObj.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            Vector3 t_targetPos = startPot + new Vector3((i % 8) * 72, -(i / 8) * 86, 0);
            tt_boxObj.transform.localPosition = t_targetPos;

            m_optBoxList.Add(tt_boxObj);
        }

        t_boxObj = Resources.Load<GameObject>("prefabs/BoxAnswer");
        startX = -150;
        startY = 120;
        Vector3 startPot2 = new Vector3(startX, startY, 0);
        for (int i = 0; i < cy.Name.Length; i++)
        {
            GameObject tt_boxObj = Instantiate(t_boxObj);
            tt_boxObj.transform.SetParent(m_optPanel.transform, false);

            BoxAnswer t_boxCtl = tt_boxObj.transform.FindChild("box").GetComponent<BoxAnswer>();
            t_boxCtl.init(this.gameObject, "jl_box1", string.Empty, true);
            Vector3 t_targetPos = startPot2 + new Vector3(i * 100, 0, 0);
            tt_boxObj.transform.localPosition = t_targetPos;

            m_answerBoxList.Add(tt_boxObj);
        }

        m_currActiveAnswerBoxIndex = 0;

    }
    #endregion
    #region dataComm
    /// <summary>
    /// Expects "name|story" for the current pass; fewer than two parts would throw on cyData[1].
    /// The database must already be open.
    /// </summary>
    private void ReadGsFromDB()
    {
        var cyStr = DBHandler.searchCyForCygs(Global.g_currPassNum);
        var cyData = cyStr.Split('|');

        m_cyName = cyData[0];
        m_gs = cyData[1];
    }
    #endregion

    #region tool
    /// <summary>
    /// Resets the scroll bar and round counters, restarts the once-per-second OnTime invoke, loads
    /// the pass, and builds and animates the tiles. The story is padded with one leading and two
    /// trailing newlines. If its preferred height exceeds the text rect, the rect grows to 600 wide
    /// and that height.
    /// </summary>
    private void internalNextPass()
    {
        GameObject barObj = GameObject.Find("Canvas/Image/Panel/bar");
        Scrollbar barSb=barObj.GetComponent<Scrollbar>();
        barSb.value = 1.0f;
        Global.t_currJinbi = 0;
        Global.t_timeNum = 0;
        CancelInvoke();
        InvokeRepeating("OnTime", 0f, 1f);

        DBHandler.openDB();
        ReadGsFromDB();
        DBHandler.closeDB();

        createBoxes();
        boxAnimation();

        string str = "\n" + m_gs + "\n\n";
        m_gsTxtObj.GetComponent<Text>().text = str;

        float need_height = m_gsTxtObj.GetComponent<Text>().preferredHeight;
        Vector2 sizeDelta=m_gsTxtObj.GetComponent<RectTransform>().sizeDelta;
        if (need_height > sizeDelta.y)
        {
            m_gsTxtObj.GetComponent<RectTransform>().sizeDelta=new Vector2(600, need_height);
        }
    }
    #endregion

    #region 下一列答案框
    public int m_currActiveAnswerBoxIndex;

    /// <summary>
    /// Points at the first answer slot with no option tile assigned; if all are filled it becomes
    /// the slot count, e.g. 4 for a four-character idiom.
    /// </summary>
    public void updateActiveAnswerBoxIndex()
    {
        for (int i = 0; i < m_answerBoxList.Count; i++)
        {
            BoxAnswer t_ansBox = m_answerBoxList[i].transform.FindChild("box").GetComponent<BoxAnswer>();
            if (t_ansBox.m_optBox == null)
            {
                m_currActiveAnswerBoxIndex = i;
                return;
            }
        }

        m_currActiveAnswerBoxIndex = m_answerBoxList.Count;
    }
    #endregion

    #region 检查成语

    /// <summary>
    /// Joins the answer slot texts left to right and compares them with m_cyName. On a match the
    /// texts turn green and the finish runs 0.5 s later. Otherwise they turn red and shake 0.1
    /// sideways for 0.5 s, the slots are emptied after that same 0.5 s, and a star flies off to
    /// take a coin.
    /// </summary>
    public void CheckChengYu()
    {
        string current = string.Empty;
        for (int i = 0; i < m_answerBoxList.Count; i++)
        {
            BoxAnswer t_ansBox = m_answerBoxList[i].transform.FindChild("box").GetComponent<BoxAnswer>();
            current += t_ansBox.getText();
        }

        if (m_cyName == current)
        {
            Color targetColor = new Color(0, 1, 0, 1);
            for (int i = 0; i < m_answerBoxList.Count; i++)
            {
                BoxAnswer t_ansBox = m_answerBoxList[i].transform.FindChild("box").GetComponent<BoxAnswer>();
                t_ansBox.setTextColor(targetColor);
            }
            Invoke("linkOk", 0.5f);
        }
        else
        {
            Color targetColor = new Color(1, 0, 0, 1);
            Vector3 shakeOffset = new Vector3(0.1f, 0, 0);
            for (int i = 0; i < m_answerBoxList.Count; i++)
            {
                BoxAnswer t_ansBox = m_answerBoxList[i].transform.FindChild("box").GetComponent<BoxAnswer>(); 
                t_ansBox.setTextColor(targetColor);

                iTween.ShakePosition(m_answerBoxList[i], shakeOffset, 0.5f);
            }
            Invoke("cancelAllOptBoxes", 0.5f);

            handleStar();
        }

    }

    /// <summary>
    /// Flies the star from (400, -112) to (348, 600) in 1.2 s; OnSubStar then takes the coin.
    /// </summary>
    void handleStar()
    {
        GameObject starObj = GameObject.Find("Canvas/Image/star");
        starObj.transform.localPosition = new Vector3(400, -112, 0);
        Vector3 targetPos = new Vector3(348, 600, 0);
        iTween.MoveTo(starObj, iTween.Hash("position", targetPos, "time", 1.2f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnSubStar", "oncompletetarget", this.gameObject));
    }
    /// <summary>
    /// Coins never drop below zero here; the count is saved even when nothing was taken.
    /// </summary>
    private void OnSubStar()
    {
        GameObject starObj = GameObject.Find("Canvas/Image/star");
        starObj.transform.localPosition = new Vector3(0, 2000, 2000);


        if (Global.g_jinbiNum > 0)
            Global.g_jinbiNum--;
        Global.g_saveJinBi();


        GameObject starTxtObj = GameObject.Find("Canvas/starTxt");
        starTxtObj.GetComponent<Text>().text = Global.g_jinbiNum.ToString();
    }

    /// <summary>
    /// Calls cancelOptBox on every answer slot and makes the first slot active again.
    /// </summary>
    void cancelAllOptBoxes()
    {
        for (int i = 0; i < m_answerBoxList.Count; i++)
        {
            BoxAnswer t_ansBox = m_answerBoxList[i].transform.FindChild("box").GetComponent<BoxAnswer>();
            t_ansBox.cancelOptBox();
        }
        m_currActiveAnswerBoxIndex = 0;
    }
    void linkOk()
    {
        showFinishDlg();
    }

    /// <summary>
    /// Advances the pass number; moving past the highest unlocked pass unlocks the next one, resets
    /// its small pass to 1 and saves. The pass advances before finishDlg loads.
    /// </summary>
    void showFinishDlg()
    {
        Global.g_currPassNum++;
        if (Global.g_currPassNum > Global.g_currEnablePassNum)
        {
            Global.g_currEnablePassNum++;

            Global.g_currEnableSmallPassNum = 1;
            Global.g_saveUserData();
        }

        FinishDlg.m_modeStr = "last";
        SceneManager.LoadScene("finishDlg");
    }
    #endregion
    public void OnReturnClick()
    {
        Global.g_playSound("btn_click");

        SceneManager.LoadScene("selectLevel");
    }

    private void costTxtAnimation()
    {
        GameObject costObj = GameObject.Find("Canvas/Image/costTxt");
        Vector3 startPos = GameObject.Find("Canvas/Image/TipBtn").transform.localPosition + new Vector3(30, 30, 0);
        costObj.transform.localPosition = startPos;
        iTween.MoveTo(costObj, iTween.Hash("position",
            startPos + new Vector3(0, 100, 0),
            "time", 0.5f,
            "islocal", true,
            "easetype", iTween.EaseType.easeInOutExpo
        ));

        costObj.GetComponent<UIFade>().AddFadeOut(1.0f);
    }

    public void OnMarketClick()
    {
        Global.g_marketClick();

        Global.g_jinbiNum += 20;
        Global.g_saveJinBi();
        GameObject.Find("Canvas/starTxt").GetComponent<Text>().text = Global.g_jinbiNum.ToString();
    }


    /// <summary>
    /// Returns once the active index reaches 4, the end of a four-character idiom. With coins, it
    /// takes the idiom's character at the active slot, calls handleClick on the first option tile
    /// showing it, and charges one coin. Without coins it shows the tip_bg banner, rising to (0,
    /// 590) and then moving right after 6.8 s.
    /// </summary>
    public void OnTipClick()
    {
        if (m_currActiveAnswerBoxIndex >= 4) return;

        if (Global.g_jinbiNum > 0)
        {
            string neededText = m_cyName.Substring(m_currActiveAnswerBoxIndex, 1);

            for (int i = 0; i < m_optBoxList.Count; i++)
            {
                BoxOpt t_optBox = m_optBoxList[i].transform.FindChild("box").GetComponent<BoxOpt>();
                if (t_optBox.getText() == neededText)
                {
                    t_optBox.handleClick();
                    break;
                }
            }

            Global.g_playSound("money");
            costTxtAnimation();

            Global.g_jinbiNum--;
            Global.g_saveJinBi();

            GameObject starTxtObj = GameObject.Find("Canvas/starTxt");
            starTxtObj.GetComponent<Text>().text = Global.g_jinbiNum.ToString();


        }
        else
        {
            if (m_tipMoving) return;

            m_tipMoving = true;
            GameObject tipObj = GameObject.Find("Canvas/tip_bg");
            tipObj.transform.localPosition = new Vector3(0, -290, 0);
            iTween.StopByName(tipObj, "MoveTo");
            Vector3 curPos = tipObj.transform.localPosition + new Vector3(0, 880, 0);
            Hashtable mHash = iTween.Hash("position", curPos, "time", 0.8f, "islocal", true, "easetype", iTween.EaseType.linear);
            iTween.MoveTo(tipObj, mHash);

            curPos = tipObj.transform.localPosition + new Vector3(1000, 880, 0);
            mHash = iTween.Hash("position", curPos, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "OnTipFinish", "oncompletetarget", this.gameObject);
            mHash.Add("delay", 6.8f);
            iTween.MoveTo(tipObj, mHash);
        }

        Global.g_showAdmobPopAD();
    }

    /// <summary>
    /// True while the no-coins banner is animating; cleared by OnTipFinish from the banner's last
    /// tween.
    /// </summary>
    private bool m_tipMoving;
    void OnTipFinish()
    {
        m_tipMoving = false;
    }
}
