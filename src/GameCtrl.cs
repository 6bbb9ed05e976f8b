/*
 * Runs the main idiom-matching round. For the current pass it reads a list of idioms from the
 * database, spawns one tile per character, and marks two tiles as not visible. It then drops the
 * tiles into slots laid out by one of ten 6x6 grid masks. Picks arrive through
 * addToSelectedBoxList and removeFromSelectedBoxList, and CheckChengYu judges each set of four
 * against the unfinished idioms. A once-per-second OnTime timer drops a bonus star onto an
 * unfinished tile; collecting it adds a coin, while hints spend coins. Finishing every idiom loads
 * the finishDlg scene with the list handed over through Global.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TimeForDB;

public class GameCtrl : MonoBehaviour
{
    public Camera m_guiCamera;
    /// <summary>
    /// Parent transform for every spawned tile; the slot positions from getMapData are local to it.
    /// </summary>
    public GameObject m_image;
    /// <summary>
    /// Layout of the current pass from getMapData; randomBoxes reads its slot positions.
    /// </summary>
    private MapData m_currPassPara;
    /// <summary>
    /// Tile that currently carries the bonus star, or null when no star is out; OnTime sets and
    /// clears it and handleGetStar consumes it.
    /// </summary>
    public GameObject m_currStarBox;

    /// <summary>
    /// Grid mask number 1..10, derived from the pass number in internalNextPass.
    /// </summary>
    private int m_mapMode;

    /// <summary>
    /// Idioms of the current pass; bFinished on each entry records which ones the player has
    /// already formed.
    /// </summary>
    private List<ChengYu> m_currDataList = new List<ChengYu>();
    /// <summary>
    /// Root objects of the spawned tiles, four per idiom in idiom order; destroyed at the start of
    /// each pass.
    /// </summary>
    private List<GameObject> m_boxList = new List<GameObject>();
    /// <summary>
    /// Tiles picked so far, in pick order; CheckChengYu reads them in this order and empties the
    /// list after judging four.
    /// </summary>
    private List<GameObject> m_selectedBoxList = new List<GameObject>();
    private List<GuShi> m_gushiList = new List<GuShi>();

    void Start()
    {
        // Shows the saved coin count; both language branches write the same value.
        GameObject starTxtObj = GameObject.Find("Canvas/starTxt");
        if (Global.g_languageType == LanguageType.CHN)
        {
            starTxtObj.GetComponent<Text>().text = Global.g_jinbiNum.ToString();
        }
        else
        {
            starTxtObj.GetComponent<Text>().text = Global.g_jinbiNum.ToString();
        }

        // Fixed seed for the first frames; createBoxes reseeds from the clock before any tile is
        // shuffled, so the layout still varies between rounds.
        Random.seed = 43;

        m_adsRequestNum = 0;
        
        internalNextPass();

        Global.g_playBGMusic("gm");

        Global.g_requestAdmobPopAD();
    }

    void Update()
    {
        // Escape, which Unity also raises for the Android back button, leaves to the level
        // selection scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnReturnClick();
        }

    }

    /// <summary>
    /// Returns a 6x6 layout whose datastr marks usable slots with '1' in row-major order, bottom
    /// row first. Only those slots get a position in dataPotList, so validNum is the count of '1'
    /// characters. Modes outside 1..10 keep the default mask, which equals mode 1.
    /// </summary>
    private MapData getMapData(int mapMode)
    {
        // MapData is assigned field by field without new, so it is a value type and every field
        // must be set before it is returned.
        MapData passData;
        passData.timuHeight = 6;
        passData.timuWidth = 6;
        passData.dataPotList = new List<Vector3>();
        passData.validNum = 0;
        passData.datastr = "001100" + "001100" + "111111" + "111111" + "001100" + "001100";

        int totalNum = passData.timuHeight * passData.timuWidth;
        if (mapMode == 1)
        {
            passData.datastr = "001100" + "001100" + "111111" + "111111" + "001100" + "001100";
        }
        else if (mapMode == 2)
        {
            passData.datastr = "111100" + "111100" + "111111" + "111111" + "001111" + "001111";
        }
        else if (mapMode == 3)
        {
            passData.datastr = "110011" + "110011" + "111111" + "111111" + "110011" + "110011";
        }
        else if (mapMode == 4)
        {
            passData.datastr = "111111" + "111111" + "001100" + "001100" + "111111" + "111111";
        }
        else if (mapMode == 5)
        {
            passData.datastr = "111111" + "111111" + "000000" + "000000" + "111111" + "111111";
        }
        else if (mapMode == 6)
        {
            passData.datastr = "110011" + "110011" + "110011" + "110011" + "110011" + "110011";
        }
        else if (mapMode == 7)
        {
            passData.datastr = "111111" + "111111" + "110011" + "110011" + "111111" + "111111";
        }
        else if (mapMode == 8)
        {
            passData.datastr = "110011" + "111111" + "111111" + "111111" + "111111" + "110011";
        }
        else if (mapMode == 9)
        {
            passData.datastr = "111111" + "111111" + "011110" + "011110" + "111111" + "111111";
        }
        else if (mapMode == 10)
        {
            passData.datastr = "111111" + "111111" + "111111" + "111111" + "111111" + "111111";
        }



        // Local coordinates of the grid's lower-left corner, plus the tile size and gap, all in
        // units under m_image.
        int originX = -330;
        int originYForBottom = -300;
        int subWidth = 98;
        int subHeight = 98;
        int deltaX = 14;
        int deltaY = 14;

        //bottom origin
        int valid_w = passData.timuWidth;

        // Index i maps to column i % 6 and row i / 6, counted up from the bottom; each slot centre
        // is corner + cell*(98+14) + 49. For i = 7: column 1, row 1, x = -330 + 112 + 49 = -169, y
        // = -300 + 112 + 49 = -139.
        for (int i = 0; i < totalNum; i++)
        {
            if (passData.datastr[i] == '1')
            {
                var temp = new Vector3(originX + (i % valid_w) * (subWidth + deltaX) + subWidth / 2, originYForBottom + (i / valid_w) * (subHeight + deltaY) + subHeight / 2, 0);
                passData.dataPotList.Add(temp);
                passData.validNum++;
            }
        }
        return passData;
    }

    /// <summary>
    /// Sends the star to the coin counter and pays out in OnGetStar when the tween ends. Clearing
    /// m_currStarBox at once means a second call does nothing until OnTime places a new star.
    /// </summary>
    public void handleGetStar()
    {
        GameObject starImage = GameObject.Find("Canvas/star");
        if (m_currStarBox != null)
        {
            Vector3 targetPos = new Vector3(217, 600, 0);
            iTween.MoveTo(starImage, iTween.Hash("position", targetPos, "time", 1.2f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnGetStar", "oncompletetarget", this.gameObject));

            m_currStarBox = null;
        }        
    }
    /// <summary>
    /// Parks the star far off-screen, adds one coin, saves it and refreshes the counter.
    /// </summary>
    private void OnGetStar()
    {
        GameObject starImage = GameObject.Find("Canvas/star");
        starImage.transform.localPosition = new Vector3(0, 2000, 2000);      

        Global.g_jinbiNum++;
        Global.g_saveJinBi();


        GameObject starTxtObj = GameObject.Find("Canvas/starTxt");
        starTxtObj.GetComponent<Text>().text = Global.g_jinbiNum.ToString();      
    }

    /// <summary>
    /// Resets and rebuilds the round. Old tiles are destroyed before the lists are cleared, since
    /// clearing first would lose the only references to them.
    /// </summary>
    private void internalNextPass()
    {
        for (int i = 0; i < m_boxList.Count; i++)
        {
            Destroy(m_boxList[i]);
        }

        GameObject star = GameObject.Find("Canvas/star");
        star.transform.localPosition = new Vector3(-1000, 0, 0);

        // Per-round globals; t_timeNum counts seconds for OnTime's star schedule.
        Global.t_currJinbi = 0;
        Global.t_timeNum = 0;

        // Passes cycle through the ten masks: pass 13 gives mode 3, and pass 20 gives 0, which is
        // mapped to 10.
        m_mapMode = Global.g_currPassNum % 10;
        if (m_mapMode == 0)
        {
            m_mapMode = 10;
        }
        // CancelInvoke with no arguments drops every pending Invoke on this component, including a
        // queued showFinishDlg, so the timer never runs twice after a restart. OnTime then fires
        // at once and every second after.
        CancelInvoke();
        InvokeRepeating("OnTime", 0f, 1f);
        m_currPassPara = getMapData(m_mapMode);

        // Must be empty before CreateTiMu, because ReadCyFromDB appends and createBoxes adds to
        // m_boxList.
        m_currDataList.Clear();
        m_boxList.Clear();
        m_selectedBoxList.Clear();

        CreateTiMu();
    }

    /// <summary>
    /// Runs each second. On seconds 5, 25, 45 and so on (t_timeNum % 20 == 5) it toggles the star:
    /// if none is out, it drops one onto a random unfinished tile; if one is still out, it sends it
    /// off downwards. An uncollected star therefore stays about 20 seconds.
    /// </summary>
    void OnTime()
    {
        Global.t_timeNum++;
        if (Global.t_timeNum % 20 == 5)//when to appear
        {
            if (m_currStarBox == null)
            {

                List<GameObject> chooseList = new List<GameObject>();
                for (int i = 0; i < m_boxList.Count; i++)
                {
                    // Only tiles whose Box is not finished can receive the star; with none left,
                    // no star appears.
                    if (!m_boxList[i].GetComponentInChildren<Box>().m_bFinish)
                    {
                        chooseList.Add(m_boxList[i]);
                    }
                }

                Debug.Log("没有完成的box   " + chooseList.Count.ToString());
                if (chooseList.Count == 0) return;

                int choose = Random.Range(0, chooseList.Count);
                m_currStarBox = chooseList[choose];
                GameObject starImage = GameObject.Find("Canvas/star");
                // Starts 800 above the tile and falls in 0.8 s to the tile's top-right corner,
                // offset by 34 on both axes.
                starImage.transform.localPosition = m_currStarBox.transform.localPosition + new Vector3(0, 800, 0) + new Vector3(34, 34, 0);
                iTween.MoveTo(starImage, iTween.Hash("position", m_currStarBox.transform.localPosition + new Vector3(34, 34, 0), "time", 0.8f, "easetype", iTween.EaseType.linear, "islocal", true));
            }
            else
            {
                m_currStarBox = null;
                GameObject starImage = GameObject.Find("Canvas/star");
                iTween.MoveTo(starImage, iTween.Hash("position", starImage.transform.localPosition + new Vector3(0, -2000, 0), "time", 1.6f, "easetype", iTween.EaseType.linear, "islocal", true));
            }
        }
    }

    /// <summary>
    /// Walks passes 1 to 100 and gathers, into local variables, every idiom whose dictionary lookup
    /// comes back with an empty chengyu field.
    /// </summary>
    public void ReadCyFromDBForTest()
    {
        string missingNames = string.Empty;
        List<ChengYu> cyList = new List<ChengYu>();
        for (int i = 1; i <= 100; i++)
        {
            var cyStr = DBHandler.searchCyForCyxx(i);
            var cyData = cyStr.Split(',');
            for (int j = 0; j < cyData.Length; j++)
            {
                ChengYu temp = new ChengYu();
                temp.Name = cyData[j];

                CiTiao ctTemp = DBHandler.searchCiTiao(temp.Name);
                temp.Mean = ctTemp.mean;
                temp.Chuchu = ctTemp.chuchu;
                temp.PinYin = ctTemp.pinyin;
                if (ctTemp.chengyu == string.Empty)
                {
                    cyList.Add(temp);

                    missingNames += temp.Name + ',';
                }
            }
        }
    }

    /// <summary>
    /// Looks up the comma-separated idiom names for the current pass, fetches the meaning, source
    /// and pinyin for each name, and appends the result to dataList without clearing it. The
    /// database must already be open, as CreateTiMu arranges.
    /// </summary>
    public void ReadCyFromDB(ref List<ChengYu> dataList)
    {
        var cyStr = DBHandler.searchCyForCyxx(Global.g_currPassNum);
        var cyData = cyStr.Split(',');
        for (int i = 0; i < cyData.Length; i++)
        {
            ChengYu temp = new ChengYu();
            temp.Name = cyData[i];

            CiTiao ctTemp = DBHandler.searchCiTiao(temp.Name);
            temp.Mean = ctTemp.mean;
            temp.Chuchu = ctTemp.chuchu;
            temp.PinYin = ctTemp.pinyin;

            dataList.Add(temp);
        }
    }

    /// <summary>
    /// Order matters: the read fills m_currDataList, createBoxes needs that list to spawn tiles,
    /// and randomBoxes needs the spawned tiles.
    /// </summary>
    void CreateTiMu()
    {
        DBHandler.openDB();
        ReadCyFromDB(ref m_currDataList);
        DBHandler.closeDB();


        createBoxes();

        randomBoxes();
    }

    /// <summary>
    /// Spawns four tiles per idiom, one per character, in idiom order. Each name must have at least
    /// four characters or Substring throws.
    /// </summary>
    private void createBoxes()
    {
        // Clock-based seed replaces the fixed one from Start, so shuffles and later star picks
        // differ between runs.
        Random.seed = (int)System.DateTime.Now.Ticks;

        var realNum = m_currDataList.Count;
        var totalBoxNum = realNum * 4;
        // An array 0..n-1 of tile indices is passed to Global.g_randomArr, and its first two
        // entries name the two tiles created with bVisible false. With 6 idioms there are 24
        // tiles, so two of the indices 0..23 are picked.
        int[] t_randArr = new int[totalBoxNum];
        for (int i = 0; i < totalBoxNum; i++)
        {
            t_randArr[i] = i;
        }
        Global.g_randomArr(ref t_randArr, totalBoxNum);

        int t_count = 0;

        var t_boxObj = Resources.Load<GameObject>("prefabs/MyBox");
        for (int i = 0; i < m_currDataList.Count; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                GameObject tt_boxObj = Instantiate(t_boxObj);
                tt_boxObj.transform.SetParent(m_image.transform, false);
                Box t_boxCtl = tt_boxObj.transform.FindChild("box").GetComponent<Box>();
                string t_boxText = m_currDataList[i].Name.Substring(j, 1);
                bool bVisible = true;
                if (t_count == t_randArr[0] || t_count == t_randArr[1])
                {
                    bVisible = false;
                }
                t_boxCtl.init("box0", t_boxText, bVisible);
                m_boxList.Add(tt_boxObj);

                t_count++;
            }

        }
    }
    
    /// <summary>
    /// Assigns tiles to layout slots in random order: slot i gets tile randIndex[i], placed 1000
    /// above the slot and dropped in with a 0.1 s stagger, so with 24 tiles the last starts after
    /// 2.3 s. The mask must have at least as many '1' slots as there are tiles, or dataPotList[i]
    /// is out of range.
    /// </summary>
    private void randomBoxes()
    {
        //方块位置的乱序数组
        int validNum=m_boxList.Count;
      
        int[] randIndex = new int[validNum];
        for (int i = 0; i < validNum; i++)
        {
            randIndex[i] = i;
        }
      
        Global.g_randomArr(ref randIndex, validNum);

        //非空方块随机分配到位置
        for (int i = 0; i < validNum; i++)
        {
            Vector3 temPos = m_currPassPara.dataPotList[i] + new Vector3(0, 1000, 0);
                
            GameObject t_target=m_boxList[randIndex[i]];
            t_target.transform.localPosition = temPos;
            Vector3 targetPot = m_currPassPara.dataPotList[i];

            Hashtable mHash = iTween.Hash("position", targetPot, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutSine);
            mHash.Add("delay", 0.1f * i);
            iTween.MoveTo(t_target, mHash);
        }
    }

    public void addToSelectedBoxList(GameObject go)
    {
        m_selectedBoxList.Add(go);
    }
    public void removeFromSelectedBoxList(GameObject go)
    {
        m_selectedBoxList.Remove(go);
    }

    /// <summary>
    /// Unlocks the second stage of the current pass when this is the highest unlocked pass. It then
    /// hands the idiom list to FinishDlg through Global and loads that scene in "normal" mode. The
    /// pass number itself is not advanced here.
    /// </summary>
    void showFinishDlg()
    {
        if (Global.g_currPassNum == Global.g_currEnablePassNum && Global.g_currEnableSmallPassNum < 2)
        {
            Global.g_currEnableSmallPassNum = 2;
            Global.g_saveUserData();
        }

        FinishDlg.m_modeStr = "normal";
        Global.t_currDataList = m_currDataList;
        SceneManager.LoadScene("finishDlg");

        Global.g_showAdmobPopAD();

    }

   
    #region 检查成语、刷新box、新成语……

    /// <summary>
    /// Judges a selection only once exactly four tiles are picked. Their texts are joined in pick
    /// order and compared with the unfinished idioms; only the first equal one is marked finished,
    /// so a duplicated name needs two separate matches. Matching tiles blow up 0.3 s apart,
    /// otherwise each tile runs turnTwo, and the selection is emptied either way.
    /// </summary>
    public void CheckChengYu()
    {
        bool bChengYuOk = false;
        string t_chengyuMean = string.Empty;
        string t_chengyuName = string.Empty;
        if (m_selectedBoxList.Count == 4)
        {
            string t_chengyuStr = string.Empty;
            for (int j = 0; j < m_selectedBoxList.Count; j++)
            {
                // Reads the label of the Button's child Text and joins in pick order, so the right
                // characters picked in another order do not match.
                t_chengyuStr += m_selectedBoxList[j].GetComponent<Button>().GetComponentInChildren<Text>().text;
            }
            Debug.Log(t_chengyuStr);
            for (int k = 0; k < m_currDataList.Count; k++)
            {
                if (m_currDataList[k].bFinished)
                {
                    continue;
                }

                if (m_currDataList[k].Name == t_chengyuStr)
                {
                    m_currDataList[k].bFinished = true;
                    t_chengyuMean = m_currDataList[k].Mean;
                    t_chengyuName = m_currDataList[k].Name;
                    bChengYuOk = true;
                    break;
                }
            }

            for (int k = 0; k < m_selectedBoxList.Count; k++)
            {
                if(bChengYuOk)
                {
                    m_selectedBoxList[k].GetComponent<Box>().bombForDelay(k * 0.3f);
                }
                else
                {
                    m_selectedBoxList[k].GetComponent<Box>().turnTwo();   
                }
            }

            if (bChengYuOk)
            {
                showExplain(t_chengyuName, t_chengyuMean);
            }

            m_selectedBoxList.Clear();

            bool bAllFinish = true;
            for (int k = 0; k < m_currDataList.Count; k++)
            {
                if (!m_currDataList[k].bFinished)
                {
                    bAllFinish = false;
                    break;
                }
            }

            // After the last idiom, the board slides up 2000 after a 2 s delay, and showFinishDlg
            // runs at the same 2 s mark.
            if (bAllFinish)
            {
                Global.g_playSound("ok");

                GameObject canvasObj = GameObject.Find("Canvas/Image");
                iTween.MoveTo(canvasObj, iTween.Hash(
                    "position", canvasObj.transform.localPosition + new Vector3(0, 2000, 0),
                    "time", 0.5f,
                    "islocal", true,
                    "delay", 2f,
                    "easetype", iTween.EaseType.easeInOutExpo
                    ));
              
                Invoke("showFinishDlg", 2f);
            }
        }
    }
    /// <summary>
    /// Hides the usage hint and the board title, then writes a colored label plus the meaning into
    /// Canvas/Image/Mean and the name into its Title child. The panel then slides from x = -1000 to
    /// x = 6, starting 1.1 s later, after the last bomb delay of 0.9 s.
    /// </summary>
    private void showExplain(string name, string mean)
    {
        GameObject tipObj = GameObject.Find("Canvas/Image").transform.FindChild("useageTxt").gameObject;
        tipObj.SetActive(false);
        GameObject titleObj = GameObject.Find("Canvas/Image").transform.FindChild("Title").gameObject;
        titleObj.SetActive(false);

        Text meanTxt = GameObject.Find("Canvas/Image/Mean").GetComponent<Text>();
        Text titleTxt=meanTxt.gameObject.transform.FindChild("Title").gameObject.GetComponent<Text>();
        meanTxt.text = string.Empty;
        titleTxt.text = string.Empty;

        meanTxt.gameObject.transform.localPosition = new Vector3(-1000, 454, 0);
        if (Global.g_languageType == LanguageType.CHN)
        {
            meanTxt.text = "<color=#8B7E66><size=40>释义：</size></color>" + string.Format("{0} \n", mean); 
        }
        else
        {
            meanTxt.text = "<color=#8B7E66><size=40>解說：</size></color>" + string.Format("{0} \n", mean); 
        }

        titleTxt.text = name;

        Vector3 targetPos = meanTxt.gameObject.transform.localPosition + new Vector3(1006, 0, 0);
        Hashtable mHash = iTween.Hash("position", targetPos, "time", 1f, "delay", 1.1f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo);
        iTween.MoveTo(meanTxt.gameObject, mHash);
    }
        
    #endregion


    /// <summary>
    /// True while the no-coins banner is on screen; blocks repeated banner animations until
    /// OnTipFinish.
    /// </summary>
    private bool m_tipMoving;
    private int m_adsRequestNum;

    /// <summary>
    /// With coins, shows the name of a random unfinished idiom in the Mean panel, sliding it from x
    /// = -750 to 0, and charges one coin. With no unfinished idioms it returns before charging and
    /// before the ad. Without coins it shows the tip_bg banner instead.
    /// </summary>
    public void OnTipClick()
    {
        if (Global.g_jinbiNum > 0)
        {
            List<ChengYu> cyList = new List<ChengYu>();
            for (int i = 0; i < m_currDataList.Count; i++)
            {
                if (!m_currDataList[i].bFinished)
                {
                    cyList.Add(m_currDataList[i]);
                }
            }
            if (cyList.Count == 0) return;
            int chooseIndex = Random.Range(0, cyList.Count);
            string cy = cyList[chooseIndex].Name;


            GameObject titleObj = GameObject.Find("Canvas/Image").transform.FindChild("Title").gameObject;
            titleObj.SetActive(false);

            Text meanTxt = GameObject.Find("Canvas/Image/Mean").GetComponent<Text>();
            Text titleTxt = meanTxt.gameObject.transform.FindChild("Title").gameObject.GetComponent<Text>();
            meanTxt.text = string.Empty;
            titleTxt.text = string.Empty;

            meanTxt.gameObject.transform.localPosition = new Vector3(-750, 430, 0);

            titleTxt.text = "< " + cy + " >";

            Vector3 targetPos = meanTxt.gameObject.transform.localPosition + new Vector3(750, 0, 0);
            Hashtable mHash = iTween.Hash("position", targetPos, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo);
            iTween.MoveTo(meanTxt.gameObject, mHash);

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

            // localPosition is still (0, -290) here, because the first tween has not moved the
            // banner yet. So the banner rises to (0, 590) and, 6.8 s later, moves right to (1000,
            // 590).
            curPos = tipObj.transform.localPosition + new Vector3(1000, 880, 0);
            mHash = iTween.Hash("position", curPos, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "OnTipFinish", "oncompletetarget", this.gameObject);
            mHash.Add("delay", 6.8f);
            iTween.MoveTo(tipObj, mHash);
        }

        Global.g_showAdmobPopAD();
    }

    /// <summary>
    /// Places the cost label 30 up and right of the hint button, floats it up 100 over 0.5 s and
    /// fades it out over 1 s.
    /// </summary>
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
    void OnTipFinish()
    {
        m_tipMoving = false;
    }
    /// <summary>
    /// Restarts the current pass with fresh tiles and a new shuffle.
    /// </summary>
    public void OnRenewClick()
    {
        
        internalNextPass();
    }
    public void OnShareClick()
    {
        
    }

    /// <summary>
    /// Calls the store hook, then grants 20 coins, saves them and refreshes the counter.
    /// </summary>
    public void OnMarketClick()
    {
        Global.g_marketClick();

        Global.g_jinbiNum += 20;
        Global.g_saveJinBi();
        GameObject.Find("Canvas/starTxt").GetComponent<Text>().text = Global.g_jinbiNum.ToString();
    }

    public void OnReturnClick()
    {
        Global.g_playSound("btn_click");

        SceneManager.LoadScene("selectLevel");
    }
}
