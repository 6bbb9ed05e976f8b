/*
 * Runs one level of an idiom-chain puzzle: it loads the level's idioms from the database, then for
 * each idiom builds a grid of option tiles and a row of answer boxes, slides them in and
 * auto-reveals the first character. CheckChengYu compares the filled boxes with the idiom. A match
 * schedules linkOk, which scrolls the idiom into the link panel, advances m_currChengYuIndex, and
 * either rebuilds for the next idiom or opens the finish scene. A miss shakes the boxes and clears
 * them. Coins in Global.g_jinbiNum pay for hints, and a combo counter awards a coin from the third
 * combo on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class GameCtrlJL : MonoBehaviour {
	public Camera m_guiCamera;
	public List<GameObject> m_optBoxList = new List<GameObject>();//可以选择的框 
	public List<GameObject> m_answerBoxList = new List<GameObject>();//成语框
	/// <summary>
	/// Idioms of the current level in play order, filled by ReadCyFromDB; m_currChengYuIndex
	/// indexes into it.
	/// </summary>
	public List<ChengYu> m_currDataList = new List<ChengYu>();

	public GameObject m_image;
	/// <summary>
	/// The three text objects that show recently solved idioms, added in Start in the order cyTxt1,
	/// cyTxt2, cyTxt3 and reused in rotation by handleCyLinkOk.
	/// </summary>
	List<GameObject> m_cylinkList = new List<GameObject>();
	/// <summary>
	/// Index of the first answer box with no option tile placed, as set by
	/// updateActiveAnswerBoxIndex; it equals the box count once every box is filled, and it picks
	/// the character that hints reveal.
	/// </summary>
	public  int m_currActiveAnswerBoxIndex;
	/// <summary>
	/// True while the no-coins tip panel is animating; OnTipFinish clears it when the second tween
	/// ends, and until then both hint methods return early instead of restarting the panel.
	/// </summary>
	bool m_tipMoving = false;
	public  int m_currChengYuIndex;//当前的成语列表索引
	/// <summary>
	/// Which link text receives the next solved idiom; it cycles 0, 1, 2.
	/// </summary>
	int m_currLinkTxtIndex;
	/// <summary>
	/// Combo count; 0 right after the combo bar is switched on.
	/// </summary>
	int m_currLianJiNum;
	int m_adsRequestNum;

	// Use this for initialization
	void Start () {
		Global.g_playBGMusic("gm2");

		GameObject obj = GameObject.Find("Canvas/starTxt");
		if (Global.g_languageType == TimeForDB.LanguageType.CHN) {
			obj.GetComponent<Text> ().text = Global.g_jinbiNum.ToString ();
		} else {
			obj.GetComponent<Text> ().text = Global.g_jinbiNum.ToString ();
		}

		m_cylinkList.Clear ();
		GameObject txtObj1 = GameObject.Find("Canvas/Image/Panel/cyTxt1");
		m_cylinkList.Add (txtObj1);
		txtObj1 = GameObject.Find("Canvas/Image/Panel/cyTxt2");
		m_cylinkList.Add (txtObj1);
		txtObj1 = GameObject.Find("Canvas/Image/Panel/cyTxt3");
		m_cylinkList.Add (txtObj1);

		// Fixing the seed makes UnityEngine.Random produce the same sequence after every scene
		// start.
		UnityEngine.Random.seed = 43;

		m_adsRequestNum = 0;
		// m_cylinkList has to be filled before this, because solving an idiom writes into those
		// texts.
		internalNextPass ();
		Global.g_requestAdmobPopAD ();
	}

	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnReturnClick ();
		}
	}

	/// <summary>
	/// CancelInvoke clears every pending Invoke on this component, including linkOk, tipFirst and
	/// cancelAllOptBoxes left over from a renew mid-animation, so it must come before
	/// InvokeRepeating or the timer would be cancelled too.
	/// </summary>
	void internalNextPass(){
		Global.t_currJinbi = 0;
		Global.t_timeNum = 0;
		CancelInvoke ();
		InvokeRepeating ("OnTime", 0, 1);

		m_currDataList.Clear ();
		DBHandler.openDB ();
		ReadCyFromDB (ref m_currDataList);	
		DBHandler.closeDB ();

		m_currChengYuIndex = 0;
		nextJieLong ();
	}
	void OnTime(){
		Global.t_timeNum++;
	}

	//成语接龙的成语
	public void ReadCyFromDBForTest(){
		string missingNames = string.Empty;
		List<ChengYu> dataList = new List<ChengYu> ();
		for(int i=1;i<=100;i++){
			string cy = DBHandler.searchCyForCyjl (i);
			string[] cys = cy.Split (',');
			for (int j = 0; j < cys.Length; j++) {
				ChengYu chengyu = new ChengYu();
				chengyu.Name = cys[j];
				CiTiao citiao = DBHandler.searchCiTiao (chengyu.Name);
				chengyu.Mean = citiao.mean;
				chengyu.Chuchu = citiao.chuchu;
				chengyu.PinYin = citiao.pinyin;
				if (citiao.chengyu == string.Empty) {
					dataList.Add (chengyu);
					missingNames = missingNames + chengyu.Name +",";
				}
			}
		}
	}
	/// <summary>
	/// Splits the level's comma-separated string, so "A,B,C" gives three entries in that order,
	/// each filled with meaning, source and pinyin from searchCiTiao; it only appends, so callers
	/// clear the list first.
	/// </summary>
	public void ReadCyFromDB(ref List<ChengYu> dataList){
		string cy = DBHandler.searchCyForCyjl (Global.g_currPassNum);
		string[] cys = cy.Split (',');
		for (int i = 0; i < cys.Length; i++) {
			ChengYu chengyu = new ChengYu();
			chengyu.Name = cys[i];
			CiTiao citiao = DBHandler.searchCiTiao (chengyu.Name);
			chengyu.Mean = citiao.mean;
			chengyu.Chuchu = citiao.chuchu;
			chengyu.PinYin = citiao.pinyin;
			dataList.Add (chengyu);
		}

	}
	void CreateTiMu(){
		createBoxes ();
		boxAnimation ();
		Invoke ("tipFirst",0.3f);
	}
	/// <summary>
	/// Each tile starts 1000 units below its slot and rises for 1 s, with a start delay of 0.07 s
	/// per index, so tile 27 starts about 1.89 s after tile 0.
	/// </summary>
	void boxAnimation(){
		for (int i = 0; i < m_optBoxList.Count; i++) {
			Vector3 pos = m_optBoxList [i].transform.localPosition;
			Vector3 pos2 = pos + new Vector3 (0, -1000, 0);
			GameObject myObj = m_optBoxList [i];
			myObj.transform.localPosition = pos2;
			Hashtable args = iTween .Hash ("position" ,pos,"time" , 1.0f ,"islocal" , true ,"easetype" , iTween.EaseType.easeOutSine );
			args.Add ("delay",0.07f*i);
			iTween .MoveTo (myObj , args );
		}
	}
	/// <summary>
	/// Lays genOptStrs(28) out in rows of 7 spaced 84 apart, rows 98 apart going down from (-240,
	/// 30); for i = 9, the column is 9 % 7 = 2 and the row is 9 / 7 = 1, giving (-72, -68). Answer
	/// boxes follow, one per character of the idiom, 100 apart from (-150, 150).
	/// </summary>
	void  createBoxes (){
		ChengYu chengyu = m_currDataList[m_currChengYuIndex];
		string str = chengyu.genOptStrs (28);
		GameObject prefabObj = Resources.Load<GameObject>("prefabs/BoxOpt");
		Vector3 pos = new Vector3 (-240, 30, 0);
		for (int i = 0; i < str.Length; i++) {
			GameObject obj = Instantiate (prefabObj);
			obj.transform.SetParent (m_image.transform,false);
			BoxOpt boxOpt = obj.transform.FindChild ("box").GetComponent<BoxOpt> ();
			string name = str.Substring (i,1);
			boxOpt.init ("box1",name,this.gameObject);
			Vector3 newPos = pos + new Vector3 (i%7*84, -i/7*98, 0);
			obj.transform.localPosition = newPos;
			m_optBoxList.Add (obj);
		}
		prefabObj = Resources.Load<GameObject> ("prefabs/BoxAnswer");
		pos = new Vector3 (-150, 150, 0);
		for (int i = 0; i < chengyu.Name.Length; i++) {
			GameObject obj = Instantiate (prefabObj);
			obj.transform.SetParent (m_image.transform,false);
			BoxAnswer boxAnswer = obj.transform.FindChild ("box").GetComponent<BoxAnswer> ();
			if (i == 0) {
				boxAnswer.init (this.gameObject,"jl_box1",string.Empty, false);
			} else {
				boxAnswer.init (this.gameObject,"jl_box1",string.Empty,true);
			}
			Vector3 newPos = pos + new Vector3 (i * 100, 0, 0);
			obj.transform.localPosition = newPos;
			m_answerBoxList.Add (obj);
		}
		// A new idiom always starts filling at the first box.
		m_currActiveAnswerBoxIndex = 0;
	}

	/// <summary>
	/// Raises g_currEnableSmallPassNum to at least 3 only when this is the highest unlocked level,
	/// and saves only if it changed; the idiom list is handed to the finish scene through
	/// Global.t_currDataList before loading.
	/// </summary>
	void showFinishDlg(){
		if (Global.g_currPassNum == Global.g_currEnablePassNum) {
			if (Global.g_currEnableSmallPassNum < 3) {
				Global.g_currEnableSmallPassNum = 3;
				Global.g_saveUserData ();
			}
		}
		FinishDlg.m_modeStr = "normal";
		Global.t_currDataList = m_currDataList;
		SceneManager.LoadScene ("finishDlg");
		Global.g_showAdmobPopAD ();
	}


	/// <summary>
	/// While the bar is off, the first call only switches it on and leaves the count at 0, which
	/// shows the start message; later calls add one. Trace: solving A switches the bar on (count
	/// 0), then B gives 1, C gives 2 and D gives 3, which starts the star flight that ends in
	/// OnGetStar.
	/// </summary>
	void handleLianJi(){
		GameObject obj = GameObject.Find ("Canvas/Image/ProgressBarLianJi");
		ProgressBar.ProgressBarBehaviour bar = obj.GetComponent<ProgressBar.ProgressBarBehaviour> ();
		if (!bar.m_myEnable) {
			bar.m_myEnable = true;
		} else {
			m_currLianJiNum++;
		}

		// Moves the bar on screen; disableLianJi parks it at x = -2000.
		obj.transform.localPosition = new Vector3 (-166, 598, 0);
		bar.TransitoryValue = 0;
		bar.ProgressSpeed = 20;

		//tipTxt
		GameObject tipTxtObj = GameObject.Find ("Canvas/Image/TipTxt");
		Text tipTxt = tipTxtObj.GetComponent<Text>();
		tipTxtObj.transform.localPosition = new Vector3 (220, m_answerBoxList [0].transform.localPosition.y, 0);
		string str = string.Format ("【第{0:D}次连击】", m_currLianJiNum);
		if (m_currLianJiNum == 0) {
			str = "开启连击模式~";
		}
		tipTxt.text=str;
		Vector3 pos = tipTxtObj.transform.localPosition + new Vector3 (0, 500, 0);
		iTween.MoveTo (tipTxtObj, iTween.Hash("position",pos,"time",2f,"easetype",iTween.EaseType.linear,"islocal",true));

		if (m_currLianJiNum >= 3) {
			GameObject starObj = GameObject.Find ("Canvas/Image/star");
			starObj.transform.localPosition = new Vector3 (220, tipTxtObj.transform.localPosition.y + 50,0);
			Vector3 endPos = new Vector3 (220 - 3, 600, 0);
			iTween.MoveTo(starObj, iTween.Hash ("position",endPos,"time",1.2f,"islocal",true,"easetype",iTween.EaseType.easeInOutExpo,"oncomplete","OnGetStar","oncompletetarget",gameObject));
		}
	}
	/// <summary>
	/// Parks the star off screen, then adds one coin, saves it and refreshes the counter label.
	/// </summary>
	void OnGetStar(){
		GameObject obj = GameObject.Find ("Canvas/Image/star");
		obj.transform.localPosition = new Vector3 (0, 2000, 2000);
		Global.g_jinbiNum++;
		Global.g_saveJinBi ();
		GameObject starObj = GameObject.Find ("Canvas/starTxt");
		starObj.GetComponent<Text> ().text = Global.g_jinbiNum.ToString ();
	}
	/// <summary>
	/// Hides the bar, resets the combo count to 0 and restores speed 10, so the next solve starts a
	/// fresh combo through handleLianJi.
	/// </summary>
	public void disableLianJi(){
		GameObject obj = GameObject.Find ("Canvas/Image/ProgressBarLianJi");
		ProgressBar.ProgressBarBehaviour bar = obj.GetComponent<ProgressBar.ProgressBarBehaviour> ();
		bar.m_myEnable = false;
		obj.transform.localPosition = new Vector3 (-2000, 598, 0);
		bar.TransitoryValue = 0;
		bar.ProgressSpeed = 10;
		m_currLianJiNum = 0;
	}

	/// <summary>
	/// Order matters: handleCyLinkOk reads the current Name before the index moves, and
	/// handleLianJi positions text from answer box 0, which nextJieLong destroys only afterwards.
	/// </summary>
	void linkOk(){
		handleCyLinkOk (m_currDataList[m_currChengYuIndex].Name);
		m_currChengYuIndex++;
		handleLianJi ();
		if (m_currChengYuIndex >= m_currDataList.Count) {
			showFinishDlg ();
		} else {
			nextJieLong ();
		}
	}
	/// <summary>
	/// Joins the box texts in box order and compares the result with the idiom. A match turns the
	/// boxes green and calls linkOk after 0.5 s so the colour is seen. A miss colours and shakes
	/// boxes from index 1 onward and clears them after 0.5 s; box 0 keeps the character revealed by
	/// tipFirst.
	/// </summary>
	public void CheckChengYu(){
		string answerStr = string.Empty;
		for (int i = 0; i < m_answerBoxList.Count; i++) {
			BoxAnswer boxAnswer = m_answerBoxList[i].transform.FindChild ("box").GetComponent<BoxAnswer>();
			answerStr += boxAnswer.getText();
		}
		ChengYu chengyu = m_currDataList [m_currChengYuIndex];

		if(   chengyu.Name == answerStr ){
			Color color = new Color (0, 1, 0, 1);
			for (int i = 0; i < m_answerBoxList.Count; i++) {
				BoxAnswer boxAnswer = m_answerBoxList[i].transform.FindChild ("box").GetComponent<BoxAnswer>();
				boxAnswer.setTextColor (color);
			}
			Invoke ("linkOk", 0.5f);
		} else {
			Color color = new Color (1, 0, 0, 1);
			Vector3 shakeV = new Vector3(0.1f,0,0);
			for (int i = 1; i < m_answerBoxList.Count; i++) {
				BoxAnswer boxAnswer = m_answerBoxList[i].transform.FindChild ("box").GetComponent<BoxAnswer>();
				boxAnswer.setTextColor (color);
				iTween.ShakePosition (m_answerBoxList[i], shakeV, 0.5f);
			}
			Invoke ("cancelAllOptBoxes", 0.5f);


		}
	}

	void cancelAllOptBoxes(){
		for (int i = 1; i < m_answerBoxList.Count; i++) {
			BoxAnswer boxAnswer = m_answerBoxList[i].transform.FindChild ("box").GetComponent<BoxAnswer>();
			boxAnswer.cancelOptBox ();
		}
	}

	/// <summary>
	/// If boxes 0 and 1 hold tiles and box 2 is empty, the result is 2; if all four boxes are
	/// filled, it is 4.
	/// </summary>
	public void updateActiveAnswerBoxIndex(){
		for (int i = 0; i < m_answerBoxList.Count; i++) {
			BoxAnswer boxAnswer = m_answerBoxList[i].transform.FindChild ("box").GetComponent<BoxAnswer>();
			if (boxAnswer.m_optBox == null) {
				m_currActiveAnswerBoxIndex = i;
				return;
			}
		}
		m_currActiveAnswerBoxIndex = m_answerBoxList.Count;
	}

	void costTxtAnimation(){
		GameObject obj = GameObject.Find ("Canvas/Image/costTxt");
		Vector3 pos = GameObject.Find("Canvas/Image/TipBtn").transform.localPosition + new Vector3(30,30,0);
		obj.transform.localPosition = pos;
		iTween.MoveTo (obj, iTween.Hash ("position",pos + new Vector3(0,100,0),"time",0.5f,"islocal",true,"easetype",iTween.EaseType.easeInOutExpo));
		obj.GetComponent<UIFade> ().AddFadeOut (1.0f);

	}
	void costTxtAnimation2(){
		GameObject obj = GameObject.Find ("Canvas/Image/costTxt");
		Vector3 pos = GameObject.Find("Canvas/Image/AnswerBtn").transform.localPosition + new Vector3(30,30,0);
		obj.transform.localPosition = pos;
		iTween.MoveTo (obj, iTween.Hash ("position",pos + new Vector3(0,100,0),"time",0.5f,"islocal",true,"easetype",iTween.EaseType.easeInOutExpo));
		obj.GetComponent<UIFade> ().AddFadeOut (1.0f);

	}

	/// <summary>
	/// Clicks the first option tile whose character matches the one at the active index; if several
	/// tiles match, only the first is used, and if none matches, nothing happens.
	/// </summary>
	public void tipFirst(){
		ChengYu chengyu = m_currDataList[m_currChengYuIndex];
		string str = chengyu.Name.Substring (m_currActiveAnswerBoxIndex,1);
		for (int i = 0; i < m_optBoxList.Count; i++) {
			BoxOpt boxOpt = m_optBoxList[i].transform.FindChild ("box").GetComponent<BoxOpt>();
			if (boxOpt.getText() == str) {
				boxOpt.handleClick ();
				break;
			}
		}
	}

	/// <summary>
	/// Returns when every idiom is solved or the active index has reached 4. With coins, it reveals
	/// the next character for one coin.
	/// </summary>
	public void OnTipClick(){
		if (m_currChengYuIndex >= m_currDataList.Count) {
			return;
		}
		if (m_currActiveAnswerBoxIndex >= 4) {
			return;
		}
		if (Global.g_jinbiNum > 0) {
			ChengYu chengyu = m_currDataList[m_currChengYuIndex];
			string str = chengyu.Name.Substring (m_currActiveAnswerBoxIndex,1);
			for (int i = 0; i < m_optBoxList.Count; i++) {
				BoxOpt boxOpt = m_optBoxList[i].transform.FindChild ("box").GetComponent<BoxOpt>();
				if (boxOpt.getText() == str) {
					boxOpt.handleClick ();
					break;
				}
			}


			Global.g_playSound("money");
			costTxtAnimation2();
			Global.g_jinbiNum--;
			Global.g_saveJinBi();

			GameObject obj = GameObject.Find("Canvas/starTxt");
			obj.GetComponent<Text>().text = Global.g_jinbiNum.ToString();
		} else {
			// Without coins, the tip panel rises from (0, -290) to (0, 590) in 0.8 s and, after a
			// 6.8 s delay, slides to (1000, 590) in 1 s; both endpoints are computed from the
			// reset position before any movement.
			if (m_tipMoving) {
				return;
			}
			m_tipMoving = true;
			GameObject obj = GameObject.Find ("Canvas/tip_bg");
			obj.transform.localPosition = new Vector3 (0, -290, 0);
			iTween.StopByName (obj, "MoveTo");
			Vector3 endPos = obj.transform.localPosition + new Vector3 (0, 880, 0);

			Hashtable args = iTween .Hash ("position" ,endPos,"time" , 0.8f ,"islocal" , true ,"easetype" , iTween.EaseType.linear );
			iTween.MoveTo (obj, args);
			endPos = obj.transform.localPosition + new Vector3 (1000, 880, 0);
			args = iTween .Hash ("position" ,endPos,"time" , 1.0f ,"islocal" , true ,"easetype" , iTween.EaseType.linear ,"oncomplete","OnTipFinish","oncompletetarget",this.gameObject);
			args.Add ("delay", 6.8f);
			iTween.MoveTo (obj, args);

		}
		Global.g_showAdmobPopAD ();
	}
	/// <summary>
	/// Reloads the same level from the database and rebuilds the first idiom.
	/// </summary>
	public void OnRenewClick(){
		Global.g_playSound ("btn_click");
		internalNextPass ();
	}


	public void OnShareClick(){
	}
	/// <summary>
	/// Adds 20 coins after calling g_marketClick and shows the new total.
	/// </summary>
	public void OnMarketClick(){
		Global.g_marketClick ();

		Global.g_jinbiNum += 20;
		Global.g_saveJinBi ();
		GameObject.Find ("Canvas/starTxt").GetComponent<Text> ().text = Global.g_jinbiNum.ToString ();
	}
	public void OnReturnClick(){
		Global.g_playSound ("btn_click");
		SceneManager.LoadScene ("selectLevel");
	}


	//显示典故
	public void showTipExplain(){
		if (Global.g_jinbiNum > 0) {
			GameObject obj = GameObject.Find ("Canvas/Image/meanTxt");
			Vector3 pos = new Vector3 (0, 481, 0);
			obj.transform.localPosition = new Vector3 (-1000, 481, 0);
			obj.GetComponent<Text>().text = "<color=#8B7E66><size=40>提示：</size></color>"+string.Format ("{0} \n", m_currDataList[m_currChengYuIndex].Mean);
			Hashtable args = iTween.Hash ("position", pos, "time", 1f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo);
			iTween.MoveTo (obj, args);

			Global.g_playSound("money");
			costTxtAnimation();
			Global.g_jinbiNum--;
			Global.g_saveJinBi();

			GameObject obj2 = GameObject.Find("Canvas/starTxt");
			obj2.GetComponent<Text>().text = Global.g_jinbiNum.ToString();
		} else {
			if (m_tipMoving) {
				return;
			}
			m_tipMoving = true;
			GameObject obj = GameObject.Find ("Canvas/tip_bg");
			obj.transform.localPosition = new Vector3 (0, -290, 0);
			iTween.StopByName (obj, "MoveTo");
			Vector3 endPos = obj.transform.localPosition + new Vector3 (0, 880, 0);

			Hashtable args = iTween .Hash ("position" ,endPos,"time" , 0.8f ,"islocal" , true ,"easetype" , iTween.EaseType.linear );
			iTween.MoveTo (obj, args);
			endPos = obj.transform.localPosition + new Vector3 (1000, 880, 0);
			args = iTween .Hash ("position" ,endPos,"time" , 1.0f ,"islocal" , true ,"easetype" , iTween.EaseType.linear ,"oncomplete","OnTipFinish","oncompletetarget",this.gameObject);
			args.Add ("delay", 6.8f);
			iTween.MoveTo (obj, args);

		}

	}

	/// <summary>
	/// Free and run after each solve: it hides Title and slides meanTxt back from 1000 units to its
	/// left into its current position, showing the idiom's name and meaning.
	/// </summary>
	public void showExplain(){
		GameObject titleObj = GameObject.Find ("Canvas/Image").transform.FindChild ("Title").gameObject;
		titleObj.SetActive (false);
		GameObject obj = GameObject.Find ("Canvas/Image/meanTxt");
		Vector3 pos = obj.transform.localPosition;
		obj.transform.localPosition += new Vector3 (-1000, 0, 0);
		obj.GetComponent<Text>().text = string.Format ("<color=#8B7E66><size=40>{0}：</size></color>{1} \n",m_currDataList[m_currChengYuIndex].Name, m_currDataList[m_currChengYuIndex].Mean);
		Hashtable args = iTween.Hash ("position", pos, "time", 1f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo);
		iTween.MoveTo (obj, args);
	}
	/// <summary>
	/// Destroys the previous idiom's tiles and boxes and clears both lists first, so the lists only
	/// hold objects of the idiom being built.
	/// </summary>
	void nextJieLong(){
		for (int i = 0; i < m_optBoxList.Count; i++) {
			Destroy (m_optBoxList [i]);
		}
		m_optBoxList.Clear ();
		for (int i = 0; i < m_answerBoxList.Count; i++) {
			Destroy (m_answerBoxList [i]);
		}
		m_answerBoxList.Clear ();

		createBoxes ();
		boxAnimation ();
		Invoke ("tipFirst",0.3f);
	}

	/// <summary>
	/// Places the solved idiom at (0, -120), then lifts every link text sitting at x = 0 by 70.
	/// Trace: after solve 1, txt1 is at -50; after solve 2, txt2 is at -50 and txt1 at 20; after
	/// solve 3, txt1 is at 90; solve 4 reuses txt1 and puts it back at -120 before the lift.
	/// </summary>
	void handleCyLinkOk(string cy){
		playXCAnimation ();
		showExplain ();
		Vector3 pos1 = new Vector3 (0, -120, 0);//x=0表示能够进行位移动画的位置
		GameObject obj1 = m_cylinkList [m_currLinkTxtIndex];
		obj1.transform.localPosition = pos1;
		Text text1 = obj1.GetComponent<Text> ();
		text1.text = cy;
		//gen newPos

		for (int i = 0; i < 3; i++) {
			GameObject obj = m_cylinkList [i];
			// Only texts at x = 0 are lifted; a text placed anywhere else stays where it is.
			if (obj.transform.localPosition.x == 0) {
				Vector3 pos = obj.transform.localPosition + new Vector3(0,70,0);
				Hashtable args = iTween .Hash ("position" ,pos,"time" , 0.5f ,"islocal" , true ,"easetype" , iTween.EaseType.easeInOutExpo );
					args.Add ("delay",0f);
					iTween .MoveTo (obj , args );
			}
		}
		m_currLinkTxtIndex++;
		m_currLinkTxtIndex = m_currLinkTxtIndex % 3;
	}

	/// <summary>
	/// Shows the xc object at the answer row's height and z = -100; resetXCAnimation hides it 0.5 s
	/// later by moving it to x = -1000 and deactivating it.
	/// </summary>
	void playXCAnimation(){
		GameObject obj = GameObject.Find ("Canvas/Image").transform.FindChild ("xc").gameObject;
		float y = m_answerBoxList [0].transform.localPosition.y;
		obj.transform.localPosition = new Vector3(0,y,-100);
		obj.SetActive (true);
		Invoke ("resetXCAnimation", 0.5f);
	}
	void resetXCAnimation(){
		GameObject obj = GameObject.Find ("Canvas/Image/xc");
		obj.transform.localPosition = new Vector3(-1000,obj.transform.localPosition.y,-100);
		obj.SetActive (false);
	}
	void OnTipFinish(){
		m_tipMoving = false;
	}
}
