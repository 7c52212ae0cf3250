/*
 * Drives the second level selection screen, for levels 13 to 24. It mirrors Level but stores every
 * choice in Level.levelCounter rather than its own static counter, so both screens share one
 * selected level. Update hides the entry after each level whose saved completion flag is 1. Play1
 * starts the two-second delayed load of the gameplay scene, and Back shows an advert before
 * returning to the scene selection screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelSel1 : MonoBehaviour {

   

    public GameObject level14;
    public GameObject level15;
    public GameObject level16;
    public GameObject level17;
    public GameObject level18;
    public GameObject level19;
    public GameObject level20;
    public GameObject level21;
    public GameObject level22;
    public GameObject level23;
    public GameObject level24;

    public static int levelCounter;

    public GameObject levelpanel;
    public GameObject levelBack;
    public GameObject levelText;
    public GameObject instructionPanel;
    public GameObject loadingPanel;

    // Use this for initialization
    void Start()
    {
        // Time scale is global, so resetting it keeps the two-second delay in GamePlay from being
        // stretched or frozen by a value left from another scene.
        Time.timeScale = 1;
        AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
        AdsManager.Instance.HideAdmobLargeBannerAtBottomRight();
    }

    // Update is called once per frame
    void Update()
    {
        // Flag l13 hides level14, and so on up to l23, which hides level24; missing keys read as 0
        // and leave every entry visible.
        if (PlayerPrefs.GetInt("l13") == 1)
        {
            level14.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l14") == 1)
        {
            level15.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l15") == 1)
        {
            level16.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l16") == 1)
        {
            level17.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l17") == 1)
        {
            level18.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l18") == 1)
        {
            level19.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l19") == 1)
        {
            level20.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l20") == 1)
        {
            level21.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l21") == 1)
        {
            level22.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l22") == 1)
        {
            level23.SetActive(false);
        }
        if (PlayerPrefs.GetInt("l23") == 1)
        {
            level24.SetActive(false);
        }
    }
    public void Level13()
    {
        // Writes the shared counter in Level, the same one the first selection screen writes and
        // checks.
        Level.levelCounter = 13;
    }
    public void Play1()
    {
        // Only 13 to 24 pass. A counter of 5 left over from the first selection screen, or 0
        // before any choice, makes the play button do nothing.
        if (Level.levelCounter == 13 || Level.levelCounter == 14 || Level.levelCounter == 15 || Level.levelCounter == 16 || Level.levelCounter == 17 || Level.levelCounter == 18 || Level.levelCounter == 19 || Level.levelCounter == 20 || Level.levelCounter == 21 || Level.levelCounter == 22 || Level.levelCounter == 23 || Level.levelCounter == 24)
        {
            // Hides the level text and shows the banners and loading panel before the delayed
            // load; the panel stays up during the two-second wait.
            levelText.SetActive(false);
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight();
            loadingPanel.SetActive(true);
            StartCoroutine(GamePlay());
        }
    }
    public void Level14()
    {
        Level.levelCounter = 14;
    }
    public void Level15()
    {
        Level.levelCounter = 15;
    }
    public void Level16()
    {
        Level.levelCounter = 16;
    }
    public void Level17()
    {
        Level.levelCounter = 17;
    }
    public void Level18()
    {
        Level.levelCounter = 18;
    }
    public void Level19()
    {
        Level.levelCounter = 19;
    }
    public void Level20()
    {
        Level.levelCounter = 20;
    }
    public void Level21()
    {
        Level.levelCounter = 21;
    }
    public void Level22()
    {
        Level.levelCounter = 22;
    }
    public void Level23()
    {
        Level.levelCounter = 23;
    }
    public void Level24()
    {
        Level.levelCounter = 24;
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
        // Back here is the only handler on either selection screen that shows an advert before
        // leaving.
        AdsManager.Instance.ShowLevelFailedAds();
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
