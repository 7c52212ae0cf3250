/*
 * Runs the main menu. Start shows only the main panel and swaps the large banners for a small
 * bottom-left one. The handlers toggle the main, settings and exit panels or load the scene
 * selection and store scenes. Exit shows the confirmation panel along with adverts, and Yes then
 * quits the application.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GameObject mainPanel;
    public GameObject exitPanel;
    public GameObject settingsPanel;
    public GameObject play;
    public static int playHealth;


    // Use this for initialization
    void Start()
    {

        Time.timeScale = 1;

        // Start fixes the initial state of the three panels; each handler below switches them by
        // setting every panel it touches explicitly.
        mainPanel.SetActive(true);
        exitPanel.SetActive(false);
        settingsPanel.SetActive(false);

        AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
        AdsManager.Instance.HideAdmobLargeBannerAtBottomRight();
        AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft_As_Small();

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Play()
    {

        Application.LoadLevel("Scenes");
    }
    public void PrivacyPolicy()
    {
        Application.OpenURL("https://privacy.example/callofspecialuscombatsecondarymissi");
    }
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.garrevo.callofspecialuscombatsecondarymission");
    }
    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=GarreVo+Studio");
    }

    public void Settings()
    {
        settingsPanel.SetActive(true);
        mainPanel.SetActive(false);
        exitPanel.SetActive(false);
    }
    public void SettingsClose()
    {
        settingsPanel.SetActive(false);
        mainPanel.SetActive(true);
        exitPanel.SetActive(false);
    }
    public void Exit()
    {
        mainPanel.SetActive(false);
        exitPanel.SetActive(true);
        AdsManager.Instance.ShowLevelFailedAds();
        AdsManager.Instance.ShowLevelPauseCompleteQuitAds (AdsTypeAndDefaultSetting.levelcomplete);
    }

    /// <summary>
    /// Application.Quit has no effect in the editor, only in a built player.
    /// </summary>
    public void Yes()
    {
        Application.Quit();
    }
    public void No()
    {
        mainPanel.SetActive(true);
        exitPanel.SetActive(false);
    }
    public void Store()
    {
        Application.LoadLevel("Store");
    }
}
