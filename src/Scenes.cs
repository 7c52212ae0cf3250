/*
 * Lets the player pick one of two scenes and opens its level selection screen. Scene1 or Scene2
 * stores the choice in a static counter, and Next loads the matching selection scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scenes : MonoBehaviour {

    public static int sceneCounter;

    // Use this for initialization
    void Start () {
        Time.timeScale = 1;
        AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Scene1()
    {
        sceneCounter = 1;
    }
    public void Scene2()
    {
        sceneCounter = 2;
    }
    public void Scene3()
    {
      
    }

    public void Back()
    {
        AdsManager.Instance.ShowLevelFailedAds();
        Application.LoadLevel("MainMenu");
    }

   public void Next()
    {
        // Counter 1 loads LevelSelection and 2 loads LevelSelection1; while it is still 0 from
        // startup, Next does nothing. Because it is static, the choice survives a return here from
        // another scene.
        if(sceneCounter == 1)
        {
            Application.LoadLevel("LevelSelection");
        }
        if(sceneCounter == 2)
        {
            Application.LoadLevel("LevelSelection1");
        }
      
    }
    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=GarreVo+Studio");
    }
    public void Shop()
    {
        Application.LoadLevel("Store");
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
