/*
 * Drives the first level selection screen, for levels 1 to 12. Button handlers store the chosen
 * level in the static levelCounter. Play1 then shows the loading panel and banners and loads the
 * gameplay scene two seconds later; because the counter is static, the choice outlives that scene
 * load. Every frame, Update reads the saved completion flags and hides the entry after each
 * completed level. Other handlers switch panels, load the menu or store scene, or open external
 * pages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour {

    public GameObject level2;
    public GameObject level3;
    public GameObject level4;
    public GameObject level5;
    public GameObject level6;
    public GameObject level7;
    public GameObject level8;
    public GameObject level9;
    public GameObject level10;
    public GameObject level11;
    public GameObject level12;

    /// <summary>
    /// Shared with LevelSel1, which writes levels 13 to 24 here; it stays 0 until a level button is
    /// pressed.
    /// </summary>
    public static int levelCounter;

    public GameObject levelpanel;
    public GameObject levelBack;
    public GameObject levelText;
    public GameObject instructionPanel;
    public GameObject loadingPanel;

    // Use this for initialization
    void Start () {

        // Time scale is global, so resetting it keeps the two-second WaitForSeconds in GamePlay
        // from being stretched or frozen by a value left from another scene.
        Time.timeScale = 1;

        AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
        AdsManager.Instance.HideAdmobLargeBannerAtBottomRight();
    }

	// Update is called once per frame
	void Update () {
		// Key lN set to 1 hides the object for level N+1; for example, l3 = 1 hides level4. A
		// missing key reads as 0 and hides nothing. The checks repeat every frame, so a flag saved
		// while the screen is open takes effect on the next frame.
		if(PlayerPrefs.GetInt("l1") == 1)
        {
            level2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l2") == 1)
        {
            level3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l3") == 1)
        {
            level4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l4") == 1)
        {
            level5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l5") == 1)
        {
            level6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l6") == 1)
        {
            level7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l7") == 1)
        {
            level8.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l8") == 1)
        {
            level9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l9") == 1)
        {
            level10.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l10") == 1)
        {
            level11.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l11") == 1)
        {
            level12.SetActive(false);
        }
    }
    public void Level1()
    {
        levelCounter = 1;
    }
    public void Play1()
    {
        // Only 1 to 12 pass, so pressing play before choosing a level (counter still 0), or with a
        // counter left at 13 or more, does nothing.
        if(levelCounter == 1 || levelCounter == 2 || levelCounter == 3 || levelCounter == 4 || levelCounter == 5 || levelCounter == 6 || levelCounter == 7 || levelCounter == 8 || levelCounter == 9 || levelCounter == 10|| levelCounter == 11 || levelCounter == 12)
        {
            levelText.SetActive(false);
            loadingPanel.SetActive(true);
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight();
            StartCoroutine(GamePlay());
        }
    }
    public void Level2()
    {
        levelCounter = 2;
    }
    public void Level3()
    {
        levelCounter = 3;
    }
    public void Level4()
    {
        levelCounter = 4;
    }
    public void Level5()
    {
        levelCounter = 5;
    }
    public void Level6()
    {
        levelCounter = 6;
    }
    public void Level7()
    {
        levelCounter = 7;
    }
    public void Level8()
    {
        levelCounter = 8;
    }
    public void Level9()
    {
        levelCounter = 9;
    }
    public void Level10()
    {
        levelCounter = 10;
    }
    public void Level11()
    {
        levelCounter = 11;
    }
    public void Level12()
    {
        levelCounter = 12;
    }

    public void InstructionBack()
    {
        instructionPanel.SetActive(false);
        levelpanel.SetActive(true);
        levelBack.SetActive(true);
        levelText.SetActive(true);
    }
    public void Back()
    {
        Application.LoadLevel("Scenes");
    }
    public void Shop()
    {
        Application.LoadLevel("Store");
    }
    IEnumerator GamePlay()
    {

        yield return new WaitForSeconds(2);
        Application.LoadLevel("GamePlay");

    }
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.garrevo.callofspecialuscombatsecondarymission");
    }

    public void PrivacyPolicy()
    {
        Application.OpenURL("https://privacy.example/callofspecialuscombatsecondarymissi");
    }
}
