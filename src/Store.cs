/*
 * Runs the in-game store. Start reads the saved cash into balance through the cash label. Each Buy
 * handler spends a fixed amount from balance and writes the new total and a health bonus to
 * PlayerPrefs, and a finished rewarded video adds 500 cash. GamePlay.cash is updated with every
 * change, so the saved value, the static field and the label stay in step.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Spends saved cash on health bonuses. balance holds the cash as read in Start.
/// </summary>
public class Store : MonoBehaviour {
    public Text cashText;
    public GameObject mainPanel;
    public GameObject purchasedPanel;

    int balance;

    public static float tempHealthAddition1;
    public static float tempHealth;

    // Use this for initialization
    void Start () {
        Time.timeScale = 1;

        AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
        AdsManager.Instance.HideAdmobLargeBannerAtBottomRight();

        purchasedPanel.SetActive(true);


     cashText.text = "" + PlayerPrefs.GetInt("Cash");
        // The saved integer is formatted into the label and then parsed back, so balance equals
        // the saved Cash value, or 0 when the key is missing.
        balance = int.Parse(cashText.text);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Back()
    {
        Application.LoadLevel("MainMenu");
    }
    public void Buy10()
    {
        if(balance >= 10000)
        {
            balance = balance - 10000;
            GamePlay.cash = balance;
            PlayerPrefs.SetInt("Cash", GamePlay.cash);
            cashText.text = "" + PlayerPrefs.GetInt("Cash");
            PlayerPrefs.SetInt("Health", 1);
            purchasedPanel.SetActive(true);
            mainPanel.SetActive(false);


            // Reads the saved bonus, falling back to the static value when the key is absent, then
            // adds 50; Buy30 and Buy50 add 150 and 500 the same way.
            tempHealthAddition1 = PlayerPrefs.GetFloat("tempHealthAddition1", tempHealthAddition1);

            tempHealthAddition1 += 50;
            print(tempHealthAddition1);
            PlayerPrefs.SetFloat("tempHealthAddition1", tempHealthAddition1);


        }

    }
    public void Buy30()
    {
        // Example: a balance of 35000 passes, drops to 5000, and raises the saved bonus by 150.
        if (balance >= 30000)
        {
            balance = balance - 30000;
            GamePlay.cash = balance;
            PlayerPrefs.SetInt("Cash", GamePlay.cash);
            cashText.text = "" + PlayerPrefs.GetInt("Cash");
            PlayerPrefs.SetInt("Health", 1);
            purchasedPanel.SetActive(true);
            mainPanel.SetActive(false);


            tempHealthAddition1 = PlayerPrefs.GetFloat("tempHealthAddition1", tempHealthAddition1);

            tempHealthAddition1 += 150;
            print(tempHealthAddition1);
            PlayerPrefs.SetFloat("tempHealthAddition1", tempHealthAddition1);


        }

    }
    public void Buy50()
    {
        if (balance >= 50000)
        {
            balance = balance - 50000;
            GamePlay.cash = balance;
            PlayerPrefs.SetInt("Cash", GamePlay.cash);
            cashText.text = "" + PlayerPrefs.GetInt("Cash");
            PlayerPrefs.SetInt("Health", 1);
            purchasedPanel.SetActive(true);
            mainPanel.SetActive(false);

            tempHealthAddition1 = PlayerPrefs.GetFloat("tempHealthAddition1", tempHealthAddition1);

            tempHealthAddition1 += 500;
            print(tempHealthAddition1);
            PlayerPrefs.SetFloat("tempHealthAddition1", tempHealthAddition1);


        }
    }

    public void backPurchasedSuccessfull()
    {
        purchasedPanel.SetActive(false);
        mainPanel.SetActive(true);
    }

    public void ShowAd(string zone = "rewardedVideoZone ")
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackHandler;

        // When the zone is not ready, nothing is shown and AdCallbackHandler never runs, so no
        // reward is given.
        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
        }
    }
    void AdCallbackHandler(ShowResult result)
    {
        switch (result)
        {
            // Only a finished video pays 500; skipped or failed results match no case and leave
            // the cash as it is.
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                balance = balance + 500;
                GamePlay.cash = balance;
                PlayerPrefs.SetInt("Cash", GamePlay.cash);
                cashText.text = "" + PlayerPrefs.GetInt("Cash");


                break;
        }
    }
    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=GarreVo+Studio");
    }
}
