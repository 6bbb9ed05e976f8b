/*
 * Drives the book-selection screen, whose buttons book1 to book4 sit under bookPage, and a level
 * list panel that sits beside it. updateBookState picks each of the first three buttons' sprites
 * and tags it "enable" or "disable" from the unlock count, then slides the buttons in. The click
 * handlers read those tags: if a book is allowed, they set Global.g_gmName and load the "loading"
 * scene. If it is not allowed, they show a fading tip. book4 instead slides both panels left and
 * fills the level list. Escape returns to the "selectLevel" scene only while bookPage rests at x
 * == 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BookPage : MonoBehaviour {

    public GameObject bookPage;
    public GameObject levelPage;

	// Use this for initialization
	void Start () {
		updateBookState();
	}

    /// <summary>
    /// Call this before the click handlers rely on tags; it sets tags only for book1 to book3.
    /// </summary>
    public void updateBookState()
    {
        for (int i = 0; i < 3; ++i)
        {
            string childName = string.Format("book{0}", i + 1);
            Button child = bookPage.transform.FindChild(childName).GetComponent<Button>();
            // With g_currEnableSmallPassNum 3: book1 (3 > 1) and book2 (3 > 2) unlock, book3 (3 >
            // 3) stays locked.
            if (Global.g_currEnableSmallPassNum > i + 1)
            {
                // The sprite index is zero-based while the child name is one-based, so book2 loads
                // "grade1_btn1".
                string spriteName = string.Format("grade{0}_btn1", i);

                // Outside Chinese, only book2 and book3 switch to the "_tr" sprite variants.
                if (Global.g_languageType != TimeForDB.LanguageType.CHN)
                {
                    if (i == 1 || i == 2)
                    {
                        spriteName = string.Format("grade{0}_btn1_tr", i);
                    } 
                }

                child.image.sprite = Resources.Load<Sprite>(spriteName);
                child.tag = "enable";
            }
            else
            {
                string spriteName = string.Format("grade{0}_dis_btn", i);

                if (Global.g_languageType != TimeForDB.LanguageType.CHN)
                {
                    if (i == 1 || i == 2)
                    {
                        spriteName = string.Format("grade{0}_dis_btn_tr", i);
                    } 
                }

                child.image.sprite = Resources.Load<Sprite>(spriteName);
                child.tag = "disable";
            }

            // Each button jumps 700 right and then tweens back to where it started, each 0.2 s
            // after the one before.
            child.gameObject.transform.localPosition += new Vector3(700, 0, 0);
            iTween.MoveTo(child.gameObject, iTween.Hash("position", child.gameObject.transform.localPosition + new Vector3(-700, 0, 0), "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo, "delay", i * 0.2));
            
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape is ignored while the level page has slid bookPage away from x 0.
            if (bookPage.transform.localPosition.x == 0)
            {
                onBackClick();
            }
        }
	}

    public void onBackClick()
    {
        SceneManager.LoadScene("selectLevel");
    }

    public void onBookClick1()
    {
        Button btn = bookPage.transform.FindChild("book1").GetComponent<Button>();
        Global.g_gmName = "xxl";
        Application.LoadLevel("loading");
    }

    public void onBookClick2()
    {
        Button btn = bookPage.transform.FindChild("book2").GetComponent<Button>();
        // book2 is blocked only when both it and book1 are tagged "disable"; the tip is placed 100
        // right and 120 below the button.
        if (btn.tag == "disable")
        {
            Button btn1 = bookPage.transform.FindChild("book1").GetComponent<Button>();
            if (btn1.tag == "disable")
            {
                GameObject g = GameObject.Find("Canvas/BookPanel/tipText");
                g.transform.localPosition = btn.transform.localPosition + new Vector3(100, -120, 0);
                g.GetComponent<UIFade>().AddFadeOut(1);
                return;
            }  
        }

        Global.g_gmName = "jl";
        Application.LoadLevel("loading");
    }

    public void onBookClick3()
    {
        Button btn = bookPage.transform.FindChild("book3").GetComponent<Button>();
        if (btn.tag == "disable")
        {
            Button btn1 = bookPage.transform.FindChild("book1").GetComponent<Button>();
            Button btn2 = bookPage.transform.FindChild("book2").GetComponent<Button>();
            // book3 is blocked when it is disabled and either book1 or book2 is disabled too.
            if (btn1.tag == "disable" || btn2.tag == "disable")
            {
                GameObject g = GameObject.Find("Canvas/BookPanel/tipText");
                g.transform.localPosition = btn.transform.localPosition + new Vector3(100, -120, 0);
                g.GetComponent<UIFade>().AddFadeOut(1);
                return;
            }  
        }
        
        Global.g_gmName = "gs";
        Application.LoadLevel("loading");
    }

    public void onBookClick4()
    {
        Button btn = bookPage.transform.FindChild("book4").GetComponent<Button>();
        if (btn.tag == "disable")
        {
            return;
        }

        // Both panels move 1200 left together in 0.5 s, so the level page takes the book page's
        // place.
        iTween.MoveTo(bookPage, iTween.Hash("position", bookPage.transform.localPosition + new Vector3(-1200, 0, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(levelPage, iTween.Hash("position", levelPage.transform.localPosition + new Vector3(-1200, 0, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        LevelPage levelComp = levelPage.transform.GetComponent<LevelPage>();
        // With g_currEnablePassNum 305 this gives mode 5.
        int mode = Global.g_currEnablePassNum - 300;
        levelComp.Init(3, 100, mode);
    }

}
