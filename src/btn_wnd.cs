/*
 * Runs the menu and in-level windows of a Unity scene. On start it copies its window references
 * onto mtest, derives Global.Ads from Global.GOLD, asks for a language when none is set, and opens
 * the menu in the "menu" scene. Each frame it hides the two congratulation windows three seconds
 * after they appear in "1green", and shows or hides the logout button by Play Games sign-in state.
 * Button handlers play the check sound when Global.SFX is 0, then switch scenes, quit, or show an
 * ad. Sign-in success requests the player's score, which fills the menu greeting.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class btn_wnd : MonoBehaviour
{
    public GameObject wndCong1, wndCong2, wndSorry, IcoArrow, help, wndLang, wndMenu;
	public AudioSource check;
    /// <summary>
    /// wndCt1 and wndCt2 hold Time.time deadlines; wndCb1 and wndCb2 mark that a deadline is
    /// running for the matching window.
    /// </summary>
    private float wndCt1, wndCt2;
    private bool wndCb1, wndCb2;
    private AdmobUIManagerNEW admobNEW;

    string leaderboardID = "YOUR_LEADERBOARD_ID";


    // Use this for initialization
    void Start()
    {
        PlayGameServices.init("YOUR_CLIENT_ID.apps.googleusercontent.com", true, true, true);
        admobNEW = FindObjectOfType<AdmobUIManagerNEW>();
        mtest.IcoArrow = IcoArrow;
        mtest.wndCong1 = wndCong1;
        mtest.wndCong2 = wndCong2;
        mtest.wndSorry = wndSorry;
        // Ads is reset every start and becomes 1 only when GOLD is 0.
        Global.Ads = 0;

        if (Global.GOLD == 0)
        {
            Global.Ads = 1;
        }

        // LANGUAGE 0 means no language chosen yet; money is raised to a floor of 20, so 5 becomes
        // 20 while 35 stays.
        if (Global.LANGUAGE == 0)
        {
            if (Global.MONEY < 20)
            {
                Global.MONEY = 20;
            }
            wndLang.SetActive(true);
        }

        if (Application.loadedLevelName == "menu")
        {
            ShowMenu();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Application.loadedLevelName == "1green")
        {
            if (help.activeSelf == true)
            {
                if (Input.GetKey(KeyCode.Mouse0))
                {
                    help.SetActive(false);
                }
            }

            // The first frame the window is seen active starts a 3-second timer: shown at
            // Time.time 10, it closes after 13.
            if (wndCong1.activeSelf == true && !wndCb1)
            {
                wndCb1 = true;
                wndCt1 = Time.time + 3;
            }

            // Because && binds tighter than ||, this clears the timer either when the window was
            // closed by other code or when the deadline passed; clearing wndCb1 lets the next
            // showing start a fresh timer.
            if (wndCong1.activeSelf == false && wndCb1 || Time.time > wndCt1 && wndCb1)
            {
                wndCb1 = false;
                wndCong1.SetActive(false);
            }

            if (wndCong2.activeSelf == true && !wndCb2)
            {
                wndCb2 = true;
                wndCt2 = Time.time + 3;
            }

            if (wndCong2.activeSelf == false && wndCb2 || Time.time > wndCt2 && wndCb2)
            {
                wndCb2 = false;
                wndCong2.SetActive(false);
            }
        }

        // Runs in every scene each frame. The sprite name check avoids reloading the same logout
        // sprite every frame; language 1 gets "logout_ru", 2 gets "logout_eng".
        if (wndMenu.activeSelf && PlayGameServices.isSignedIn())
        {
            GameObject.Find("btnlng2 (4)").GetComponent<Image>().enabled = true;

            if (Global.LANGUAGE == 1 && GameObject.Find("btnlng2 (4)").GetComponent<Image>().sprite.name != "logout_ru")
            {
               GameObject.Find("btnlng2 (4)").GetComponent<Image>().sprite = Resources.Load<Sprite>("logout_ru");
            }
            if (Global.LANGUAGE == 2 && GameObject.Find("btnlng2 (4)").GetComponent<Image>().sprite.name != "logout_eng")
            {

                GameObject.Find("btnlng2 (4)").GetComponent<Image>().sprite = Resources.Load<Sprite>("logout_eng");
            }
        }

        // While signed out, the logout button's image is hidden.
        if (wndMenu.activeSelf && !PlayGameServices.isSignedIn())
        {
            GameObject.Find("btnlng2 (4)").GetComponent<Image>().enabled = false;
        }

    }

    public void btnOk()
    {
        // FindGameObjectsWithTag returns only active objects, so this closes every open window
        // tagged "wnd".
        GameObject[] anotherWnd = GameObject.FindGameObjectsWithTag("wnd");
        for (var i = 0; i < anotherWnd.Length; i++)
        {
            anotherWnd[i].SetActive(false);
        }
    }

    public void btnlang1()
    {
        // This button selects language 2, whose assets carry the "_eng" suffix; btnlang2 selects
        // 1.
        Global.LANGUAGE = 2;
        if (Global.SFX == 0)
        {
        	check.Play ();
        }
        wndLang.SetActive(false);
    }

    public void btnlang2()
    {
        Global.LANGUAGE = 1;
        if (Global.SFX == 0)
        {
        	check.Play ();
        }
        wndLang.SetActive(false);
    }

    public void ShowMenu()
    {
        wndMenu.SetActive(true);
        GameObject.Find("menu_money").GetComponent<Text>().text = Global.MONEY + "$";
        // Any language other than 2, including 0, gets the Russian menu sprite.
        if (Global.LANGUAGE == 2)
        {
            wndMenu.GetComponent<Image>().sprite = Resources.Load<Sprite>("menu_eng");
        }
        else
        {
            wndMenu.GetComponent<Image>().sprite = Resources.Load<Sprite>("menu_ru");
        }
    }

    public void onPlay()
    {
        if (Global.SFX == 0)
        {
        	check.Play ();
        }
        wndMenu.SetActive(false);
    }

    public void onExit()
    {
        if (Global.SFX == 0)
        {
        	check.Play ();
        }

        // When an ad is due, the ad is shown and "exit" is stored on the ad manager instead of
        // quitting here.
        if (admobNEW.isAdsShow())
        {
            admobNEW.ShowAds();
            admobNEW.level = "exit";
        }
        else
        {
            Application.Quit();
        }
    }

    public void onShop()
    {
        if (Global.SFX == 0)
        {
        	check.Play ();
        }
        Application.LoadLevel("shop");
    }

    public void onSettings()
    {
        if (Global.SFX == 0)
        {
        	check.Play ();
        }
        Application.LoadLevel("options");
    }

    public void btnHelp()
    {
        help.SetActive(true);
        if (Global.LANGUAGE == 2)
        {
            help.GetComponent<Image>().sprite = Resources.Load<Sprite>("help_eng");
        }
        else
        {
            help.GetComponent<Image>().sprite = Resources.Load<Sprite>("help_ru");
        }
    }

    public void Login()
    {
        if (Global.SFX == 0)
        {
        	check.Play ();
        }
        // The same button signs in when signed out and signs out when signed in.
        if (!PlayGameServices.isSignedIn())
        {
            PlayGameServices.authenticate();
        }
        else
        {
            PlayGameServices.signOut();
        }
    }

    public void SubmitRating()
    {
        // PlayerPrefs.GetInt returns 0 when "rating" was never saved, so a score of 0 is submitted
        // then.
        PlayGameServices.submitScore(leaderboardID, PlayerPrefs.GetInt("rating"));
    }

    public void GetRating()
    {
        if (Global.SFX == 0)
        {
        	check.Play ();
        }

        // When signed out, a tap only starts sign-in; the leaderboard opens on a later tap.
        if (!PlayGameServices.isSignedIn())
        {
            PlayGameServices.authenticate();
        }
        else
        {
            PlayGameServices.showLeaderboard(leaderboardID);
        }
    }

    public void onMap()
    {
        if (Global.SFX == 0)
        {
        	check.Play ();
        }

        // As in onExit, a due ad replaces the scene load and "map" is stored on the ad manager.
        if (admobNEW.isAdsShow())
        {
            admobNEW.ShowAds();
            admobNEW.level = "map";
        }
        else
        {
            Application.LoadLevel("map");
        }
    }

    void authenticationSucceededEvent(string param)
    {
        // After sign-in, requests the player's own all-time score, which comes back through the
        // score event below.
        PlayGameServices.loadCurrentPlayerLeaderboardScore(leaderboardID, GPGLeaderboardTimeScope.AllTime, false);
    }

    void loadCurrentPlayerLeaderboardScoreSucceededEvent(GPGScore score)
    {
        Utils.logObject(score);
        // The greeting is written only while the menu is open and only for languages 1 and 2.
        if (wndMenu.activeSelf && Global.LANGUAGE == 2)
        {
            GameObject.Find("hi").GetComponent<Text>().text = "Hi " + score.displayName + "! Your rank is: " + score.rank;
        }
        if (wndMenu.activeSelf && Global.LANGUAGE == 1)
        {
            GameObject.Find("hi").GetComponent<Text>().text = "Привет " + score.displayName + "! твой рейтинг: " + score.rank;
        }
    }

    void OnEnable()
    {
        // Paired with OnDisable so the static GPGManager events stop calling this component once
        // it is disabled.
        GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
        GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent += loadCurrentPlayerLeaderboardScoreSucceededEvent;
    }

    void OnDisable()
    {
        // remove all the event handlers
        GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
        GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent -= loadCurrentPlayerLeaderboardScoreSucceededEvent;
    }


}
