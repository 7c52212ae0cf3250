/*
 * Runs one mission scene. Start reads the static Level.levelCounter and switches on one of 24
 * level roots. It places the player, picks one of two environment, skybox and ground-material
 * sets, and adds health bonuses flagged in PlayerPrefs. Update then polls each frame for live
 * "Enemy"-tagged objects and the player's health; when the enemies run out or the player dies, it
 * opens the complete or fail panel, hides the play HUD, shows ads and nearly stops game time. Cash
 * and hearts are stored in PlayerPrefs under "Cash" and "Heart", and their on-screen texts are
 * written from and parsed back into those counts, so the texts are state shared by Update, the
 * shop buttons and the refill.
 */
using UnityEngine;
using System.Collections;
using CoverShooter;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    /// <summary>
    /// Holds one root object per level number. Start activates only the root that matches
    /// Level.levelCounter and never deactivates any, so the others have to begin inactive in the
    /// scene for a single layout to appear.
    /// </summary>
    public GameObject l1,l2,l3,l4,l5,l6,l7,l8,l9,l10,l11,l12,l13,l14,l15,l16,l17,l18,l19,l20,l21,l22,l23,l24;

	/// <summary>
	/// Replaced every frame by Update, and its length is the live count of remaining enemies; an
	/// enemy stops counting as soon as it is destroyed, deactivated or untagged.
	/// </summary>
	private GameObject[] enemy;
	private GameObject player;
    CharacterHealth characterHealth;
    /// <summary>
    /// Win latch that makes the completion block in Update run once per scene load; failCheck does
    /// the same for the loss block.
    /// </summary>
    bool completeCheck;
    bool failCheck;
    /// <summary>
    /// Stays true once the level is won, and from then on Update writes the level's unlock key
    /// every frame.
    /// </summary>
    bool completeGameCheck;
    public GameObject completePanel, failPanel, pausePanel, remaininigEnemy, controlFreakPrefab, purchasePanel, purchassedSuccessfulPanel, healthPurchasePanel, purchasedFailPanel;
    public Text remainingEnemyText;
    public Text totalEnemyText;
    public GameObject audioJungle;

    public Text cashText;

    /// <summary>
    /// Static, so it keeps its value across scene loads. It is assigned only on a win, where it
    /// holds the new saved cash total.
    /// </summary>
    public static int cash;
    int tempEnemy,tempCash,heartCounter;
    CharacterHealth enemyCharacterHealth;

    public Material skybox1, skybox2;

    public GameObject environment1, environment2;

    public GameObject  planeMat;
    public Material plane1, plane2;

    public GameObject mainCamera;
    private ThirdPersonCamera thirdPersonCamera;

    public GameObject cashDisplay;

    public Text heartText;

    public GameObject purchase_Health_btn;
    /// <summary>
    /// Default passed to PlayerPrefs.GetFloat, so a missing "tempHealthAddition1" key yields a
    /// bonus of 1.
    /// </summary>
    float tempHealth = 1;

	void Start()
	{
        // Time scale is global and survives scene loads, so when Replay reloads this scene after a
        // pause, win or loss, the near-zero value set there would otherwise carry into the new
        // run.
        Time.timeScale = 1f;

        // Starts play with all four banners hidden; Pause, the win block and the loss block show
        // some of them again.
        AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
        AdsManager.Instance.HideAdmobLargeBannerAtBottomRight();
        AdsManager.Instance.HideAdmobSmallBannerAtTopLeft();
        AdsManager.Instance.HideAdmobSmallBannerAtTopRight();

        completePanel.SetActive(false);
        failPanel.SetActive(false);
        pausePanel.SetActive(false);
        remaininigEnemy.SetActive(true);
        controlFreakPrefab.SetActive(true);
        audioJungle.SetActive(true);
        cashDisplay.SetActive(true);
        
        mainCamera.SetActive(true);
        
        completeCheck = false;
        failCheck = false;
        completeGameCheck = false;

		// FindGameObjectsWithTag returns only active objects, so enemies under the level root
		// activated further down are not found here. Update re-queries before the array is ever
		// read.
		enemy = GameObject.FindGameObjectsWithTag ("Enemy");
		// Takes one object tagged "Player"; the rest of Start and Update dereference it without a
		// check.
		player = GameObject.FindGameObjectWithTag ("Player");

        thirdPersonCamera = mainCamera.GetComponent<ThirdPersonCamera>();
        thirdPersonCamera.enabled = true;

        // Each block below handles one level number. A value outside 1–24 matches none, so no
        // level root is shown, the player stays where the scene put them and the total text keeps
        // its scene value.
        if (Level.levelCounter == 1)
        {
            
            player.transform.position = new Vector3(13.94f, -0.01f, 28.59f);
            // The pitch and roll come from this GamePlay object's own rotation, not the player's;
            // only the yaw is replaced with the level's heading.
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = 0f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            // The total is a literal per level, not a count of the scene's enemies, so it must be
            // edited by hand whenever the enemies under that level root change.
            totalEnemyText.text = "/" + "2";

            l1.SetActive(true);
            // Levels 1–12 turn on the first environment, skybox and ground material, and levels
            // 13–24 turn on the second; every block sets both environments explicitly, so the
            // scene's starting state does not matter.
            environment1.SetActive(true);
            environment2.SetActive(false);
            // RenderSettings.skybox is scene-wide lighting state, so it overrides whatever skybox
            // the scene was saved with.
            RenderSettings.skybox = skybox1;
            planeMat.GetComponent<MeshRenderer>().material = plane1;
        }

        if (Level.levelCounter == 2)
        {
            player.transform.position = new Vector3(13.94f, -0.01f, 28.59f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = 0f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "2";
            l2.SetActive(true);
            RenderSettings.skybox = skybox1;
            environment1.SetActive(true);
            environment2.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane1;

        }

        if (Level.levelCounter == 3)
        {
            player.transform.position = new Vector3(9.65f, -0.01f, -2.86f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = 0f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "3";
            l3.SetActive(true);

            RenderSettings.skybox = skybox1;
            environment1.SetActive(true);
            environment2.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane1;

        }

        if (Level.levelCounter == 4)
        {
            player.transform.position = new Vector3(-3.207f, -0.00999999f, 0.296f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = 58.072f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "3";
            l4.SetActive(true);
            RenderSettings.skybox = skybox1;
            environment1.SetActive(true);
            environment2.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane1;
        }

        if (Level.levelCounter == 5)
        {
            player.transform.position = new Vector3(2.05f, -0.00999999f, -4.4f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = 58.072f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "4";
            l5.SetActive(true);
            RenderSettings.skybox = skybox1;
            environment1.SetActive(true);
            environment2.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane1;
        }

        if (Level.levelCounter == 6)
        {
            player.transform.position = new Vector3(13.72f, -0.00999999f, -4.18f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = 58.072f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "6";
            l6.SetActive(true);


            RenderSettings.skybox = skybox1;
            environment1.SetActive(true);
            environment2.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane1;
        }

        if (Level.levelCounter == 7)
        {
            player.transform.position = new Vector3(13.72f, -0.00999999f, -4.18f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = 58.072f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "7";
            l7.SetActive(true);
            RenderSettings.skybox = skybox1;
            environment1.SetActive(true);
            environment2.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane1;
        }

        if (Level.levelCounter == 8)
        {
            player.transform.position = new Vector3(19.739f, -0.00999999f, -7.339f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = -0.752f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "8";
            l8.SetActive(true);
            RenderSettings.skybox = skybox1;
            environment1.SetActive(true);
            environment2.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane1;
        }

        if (Level.levelCounter == 9)
        {
            player.transform.position = new Vector3(33.67f,-0.00999999f,23.95f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = -0.752f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "8";
            l9.SetActive(true);
            RenderSettings.skybox = skybox1;
            environment1.SetActive(true);
            environment2.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane1;
        }

        if (Level.levelCounter == 10)
        {
            player.transform.position = new Vector3(26.86f, -0.00999999f, 30.25f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = -0.752f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "7";
            l10.SetActive(true);
            RenderSettings.skybox = skybox1;
            environment1.SetActive(true);
            environment2.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane1;
        }

        if (Level.levelCounter == 11)
        {
            player.transform.position = new Vector3(33.67f, -0.00999999f, 23.95f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = -0.752f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "7";
            l11.SetActive(true);
            RenderSettings.skybox = skybox1;
            environment1.SetActive(true);
            environment2.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane1;

        }

        if (Level.levelCounter == 12)
        {
            player.transform.position = new Vector3(26.86f, -0.00999999f, 30.25f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = -0.752f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "9";
            l12.SetActive(true);
            RenderSettings.skybox = skybox1;
            environment1.SetActive(true);
            environment2.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane1;
        }


        //Second Environment(Map)


        if (Level.levelCounter == 13)
        {
            // Levels 13–20 reuse the spawn points, headings and enemy totals of levels 1–8 on the
            // second map. Levels 21–24 have their own.
            player.transform.position = new Vector3(13.94f, -0.01f, 28.59f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = 0f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "2";
            l13.SetActive(true);

            //skybox

            RenderSettings.skybox = skybox2;
            environment2.SetActive(true);
            environment1.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane2;
        }

        if (Level.levelCounter == 14)
        {
            player.transform.position = new Vector3(13.94f, -0.01f, 28.59f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = 0f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "2";
            l14.SetActive(true);
            RenderSettings.skybox = skybox2;
            environment2.SetActive(true);
            environment1.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane2;

        }

        if (Level.levelCounter == 15)
        {
            player.transform.position = new Vector3(9.65f, -0.01f, -2.86f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = 0f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "3";
            l15.SetActive(true);
            RenderSettings.skybox = skybox2;
            environment2.SetActive(true);
            environment1.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane2;
        }

        if (Level.levelCounter == 16)
        {
            player.transform.position = new Vector3(-3.207f, -0.00999999f, 0.296f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = 58.072f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "3";
            l16.SetActive(true);
            RenderSettings.skybox = skybox2;
            environment2.SetActive(true);
            environment1.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane2;
        }

        if (Level.levelCounter == 17)
        {
            player.transform.position = new Vector3(2.05f, -0.00999999f, -4.4f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = 58.072f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "4";
            l17.SetActive(true);
            RenderSettings.skybox = skybox2;
            environment2.SetActive(true);
            environment1.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane2;
        }

        if (Level.levelCounter == 18)
        {
            player.transform.position = new Vector3(13.72f, -0.00999999f, -4.18f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = 58.072f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "6";
            l18.SetActive(true);

            //skybox

            RenderSettings.skybox = skybox2;
            environment2.SetActive(true);
            environment1.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane2;
        }

        if (Level.levelCounter == 19)
        {
            player.transform.position = new Vector3(13.72f, -0.00999999f, -4.18f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = 58.072f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "7";
            l19.SetActive(true);
            RenderSettings.skybox = skybox2;
            environment2.SetActive(true);
            environment1.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane2;
        }

        if (Level.levelCounter == 20)
        {
            player.transform.position = new Vector3(19.739f, -0.00999999f, -7.339f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = -0.752f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "8";
            l20.SetActive(true);
            RenderSettings.skybox = skybox2;
            environment2.SetActive(true);
            environment1.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane2;
        }

        if (Level.levelCounter == 21)
        {
            player.transform.position = new Vector3(19.26f, -0.00999999f, 28.99f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = -0.752f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "8";
            l21.SetActive(true);
            RenderSettings.skybox = skybox2;
            environment2.SetActive(true);
            environment1.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane2;
        }

        if (Level.levelCounter == 22)
        {
            player.transform.position = new Vector3(26.86f, -0.00999999f, 30.25f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = -0.752f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "9";
            l22.SetActive(true);
            RenderSettings.skybox = skybox2;
            environment2.SetActive(true);
            environment1.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane2;
        }

        if (Level.levelCounter == 23)
        {
            player.transform.position = new Vector3(33.67f, -0.00999999f, 23.95f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = -0.752f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "9";
            l23.SetActive(true);
            RenderSettings.skybox = skybox2;
            environment2.SetActive(true);
            environment1.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane2;
        }

        if (Level.levelCounter == 24)
        {
            player.transform.position = new Vector3(26.86f, -0.00999999f, 30.25f);
            Vector3 playerRotation = this.transform.rotation.eulerAngles;
            playerRotation.y = -0.752f;
            player.transform.rotation = Quaternion.Euler(playerRotation);

            totalEnemyText.text = "/" + "11";
            l24.SetActive(true);
            RenderSettings.skybox = skybox2;
            environment2.SetActive(true);
            environment1.SetActive(false);
            planeMat.GetComponent<MeshRenderer>().material = plane2;
        }

        // GetInt returns 0 for a missing key, so a first run shows 0 cash and 0 hearts. Update
        // later parses these texts back into numbers.
        cashText.text = "" + PlayerPrefs.GetInt("Cash");

        heartText.text = "" + PlayerPrefs.GetInt("Heart");

        // Health bonuses are applied to the player's CharacterHealth. Health and MaxHealth are
        // raised by the same amount, so a player who starts at full health stays at full health.
        characterHealth = player.GetComponent<CharacterHealth>();

        // The "Health" flag adds the stored float from "tempHealthAddition1"; for example, a
        // stored 25 adds 25 to both values, and a missing key adds the default 1.
        if (PlayerPrefs.GetInt("Health") == 1)
        {
            tempHealth = PlayerPrefs.GetFloat("tempHealthAddition1", tempHealth);
            print(tempHealth);

            characterHealth.Health = characterHealth.Health + tempHealth;
            characterHealth.MaxHealth = characterHealth.MaxHealth + tempHealth;
        }

        // The c1, c2 and c3 flags stack independently at 50, 150 and 500; with all three set, both
        // values rise by 700. In these blocks the float read into tempHealth is only printed and
        // is not added.
        if (PlayerPrefs.GetInt("c1") == 1)
        {
            tempHealth = PlayerPrefs.GetFloat("tempHealthAddition1", tempHealth);
            print(tempHealth);

            characterHealth.Health = characterHealth.Health + 50f;
            characterHealth.MaxHealth = characterHealth.MaxHealth + 50f;
        }

        if (PlayerPrefs.GetInt("c2") == 1)
        {
            tempHealth = PlayerPrefs.GetFloat("tempHealthAddition1", tempHealth);
            print(tempHealth);

            characterHealth.Health = characterHealth.Health + 150f;
            characterHealth.MaxHealth = characterHealth.MaxHealth + 150f;
        }

        if (PlayerPrefs.GetInt("c3") == 1)
        {
            tempHealth = PlayerPrefs.GetFloat("tempHealthAddition1", tempHealth);
            print(tempHealth);

            characterHealth.Health = characterHealth.Health + 500f;
            characterHealth.MaxHealth = characterHealth.MaxHealth + 500f;
        }

    }


	/// <summary>
	/// Runs every frame, including while time is nearly frozen, because time scale does not stop
	/// Update. That keeps the counters and the heart button live on the result and shop panels.
	/// </summary>
	void Update()
	{
		enemy = GameObject.FindGameObjectsWithTag ("Enemy");
        // Re-fetched every frame; HealthRefill relies on this reference.
        characterHealth = player.GetComponent<CharacterHealth>();
        remainingEnemyText.text = enemy.Length.ToString();

        // The text always comes from PlayerPrefs.GetInt, written at the end of the previous frame
        // or in Start, so it holds a plain integer for int.Parse.
        heartCounter = int.Parse(heartText.text);

        // The two checks split at one heart: at 0 or below the buy-health button shows, and at 1
        // or more it hides.
        if (heartCounter <= 0)
        {
            purchase_Health_btn.SetActive(true);
        }

        if (heartCounter >= 1)
        {
            purchase_Health_btn.SetActive(false);
        }

        tempEnemy = enemy.Length;

        // Win condition: no active "Enemy"-tagged objects remain. The latch keeps the reward and
        // ads from repeating on later frames, since the count stays at zero.
        if (enemy.Length <= 0 && completeCheck == false)
        {

            completeCheck = true;
            completePanel.SetActive(true);
            completeGameCheck = true;
            remaininigEnemy.SetActive(false);
            controlFreakPrefab.SetActive(false);
            audioJungle.SetActive(false);
            thirdPersonCamera.enabled = false;


            // The reward is computed from the displayed cash rather than a field. For example, a
            // text of "1200" becomes 6200, which is saved, mirrored into the static cash field and
            // shown again.
            cash = int.Parse(cashText.text);
            cash = cash + 5000;
            PlayerPrefs.SetInt("Cash", cash);
            
            cashText.text = "" + PlayerPrefs.GetInt("Cash");

            // Adds two hearts the same way; for example, 0 hearts becomes 2.
            heartCounter = int.Parse(heartText.text);
            heartCounter = heartCounter + 2;
            PlayerPrefs.SetInt("Heart", heartCounter);
            heartText.text = "" + PlayerPrefs.GetInt("Heart");

            
            // With the camera controller disabled and the cash display hidden, the win panel is
            // left as the main interactive UI.
            thirdPersonCamera.enabled = false;
            cashDisplay.SetActive(false);


            // The win, the loss and Pause all request the same level-complete ad type and the same
            // three banners.
            AdsManager.Instance.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.levelcomplete);
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
            AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
            AdsManager.Instance.ShowAdmobSmallBannerTopRight();
            
            // Scales game time to almost nothing instead of 0. Physics and animation effectively
            // stop while Update and UI input keep running.
            Time.timeScale = 0.0000001f;
         }

        // The loss needs at least one enemy left, so if the last enemy and the player fall on the
        // same frame, only the win block runs. After a win the count is zero, so this block can no
        // longer fire unless tagged enemies appear again.
        if (characterHealth.Health <= 0f && enemy.Length > 0 && failCheck == false)
        {

            // Latches the loss. Unlike a win, it changes no cash, hearts or unlock keys.
            failCheck = true;
            failPanel.SetActive(true);
            remaininigEnemy.SetActive(false);
            controlFreakPrefab.SetActive(false);
            audioJungle.SetActive(false);
            thirdPersonCamera.enabled = false;
            cashDisplay.SetActive(false);
            thirdPersonCamera.enabled = false;

            AdsManager.Instance.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.levelcomplete);
            AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
            AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
            AdsManager.Instance.ShowAdmobSmallBannerTopRight();

            Time.timeScale = 0.0000001f;
            

        }


        // Once won, this block rewrites the key "l" plus the level number with 1 on every
        // following frame. For example, level 7 sets "l7". A level number outside 1–24 writes
        // nothing.
        if (completeGameCheck == true)
        {

            if (Level.levelCounter == 1)
            { 
                PlayerPrefs.SetInt("l1", 1);
            }

            if (Level.levelCounter == 2)
            {

                PlayerPrefs.SetInt("l2", 1);
            }

            if (Level.levelCounter == 3)
            {

                PlayerPrefs.SetInt("l3", 1);
            }

            if (Level.levelCounter == 4)
            {

                PlayerPrefs.SetInt("l4", 1);
            }

            if (Level.levelCounter == 5)
            {

                PlayerPrefs.SetInt("l5", 1);
            }

            if (Level.levelCounter == 6)
            {

                PlayerPrefs.SetInt("l6", 1);
            }

            if (Level.levelCounter == 7)
            {

                PlayerPrefs.SetInt("l7", 1);
            }

            if (Level.levelCounter == 8)
            {

                PlayerPrefs.SetInt("l8", 1);
            }

            if (Level.levelCounter == 9)
            {

                PlayerPrefs.SetInt("l9", 1);
            }


            if (Level.levelCounter == 10)
            {

                PlayerPrefs.SetInt("l10", 1);
            }

            if (Level.levelCounter == 11)
            {

                PlayerPrefs.SetInt("l11", 1);
            }

            if (Level.levelCounter == 12)
            {

                PlayerPrefs.SetInt("l12", 1);
            }

            if (Level.levelCounter == 13)
            {

                PlayerPrefs.SetInt("l13", 1);
            }

            if (Level.levelCounter == 14)
            {

                PlayerPrefs.SetInt("l14", 1);
            }

            if (Level.levelCounter == 15)
            {

                PlayerPrefs.SetInt("l15", 1);
            }

            if (Level.levelCounter == 16)
            {

                PlayerPrefs.SetInt("l16", 1);
            }

            if (Level.levelCounter == 17)
            {

                PlayerPrefs.SetInt("l17", 1);
            }

            if (Level.levelCounter == 18)
            {

                PlayerPrefs.SetInt("l18", 1);
            }

            if (Level.levelCounter == 19)
            {

                PlayerPrefs.SetInt("l19", 1);
            }

            if (Level.levelCounter == 20)
            {

                PlayerPrefs.SetInt("l20", 1);
            }

            if (Level.levelCounter == 21)
            {

                PlayerPrefs.SetInt("l21", 1);
            }

            if (Level.levelCounter == 22)
            {

                PlayerPrefs.SetInt("l22", 1);
            }

            if (Level.levelCounter == 23)
            {

                PlayerPrefs.SetInt("l23", 1);
            }

            if (Level.levelCounter == 24)
            {

                PlayerPrefs.SetInt("l24", 1);
            }

        }

        // Rewrites both texts from PlayerPrefs at the end of every frame. Any other change to the
        // texts is overwritten by the stored values, which keeps next frame's int.Parse in step
        // with storage.
        cashText.text = "" + PlayerPrefs.GetInt("Cash");
        heartText.text = "" + PlayerPrefs.GetInt("Heart");
    }


    /// <summary>
    /// Yields a two-second wait and does nothing else. As a coroutine, WaitForSeconds counts scaled
    /// time, so under the near-zero time scale the wait would barely advance.
    /// </summary>
    IEnumerator BonusCash()
    {
        yield return new WaitForSeconds(2);
    }
    
    /// <summary>
    /// Deactivating the player object stops it entirely while paused, and Resume reactivates it.
    /// Every HUD element hidden here is shown again by Resume.
    /// </summary>
    public void Pause()
    {
        player.SetActive(false);
        pausePanel.SetActive(true);
        remaininigEnemy.SetActive(false);
        controlFreakPrefab.SetActive(false);
        audioJungle.SetActive(false);
        cashDisplay.SetActive(false);
        thirdPersonCamera.enabled = false;


        // Shows three banners. Resume also hides the bottom-right large banner, which Pause does
        // not show.
        AdsManager.Instance.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.levelcomplete);
        AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
        AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
        AdsManager.Instance.ShowAdmobSmallBannerTopRight();
        
        Time.timeScale = 0.0000001f;

    }

    public void Resume()
    {
        // Time is restored before the player is reactivated, so the player resumes at normal
        // speed.
        Time.timeScale = 1f; 
          player.SetActive(true);     
        pausePanel.SetActive(false);
        remaininigEnemy.SetActive(true);
        controlFreakPrefab.SetActive(true);
        thirdPersonCamera.enabled = true;
        audioJungle.SetActive(true);
        cashDisplay.SetActive(true);


        AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
        AdsManager.Instance.HideAdmobLargeBannerAtBottomRight();
        AdsManager.Instance.HideAdmobSmallBannerAtTopLeft();
        AdsManager.Instance.HideAdmobSmallBannerAtTopRight();
    }

    /// <summary>
    /// Opens the game's store listing in an external app or browser; the scene stays loaded.
    /// </summary>
    public void Rateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.garrevo.callofspecialuscombatsecondarymission");
    }

    public void Home()
    {
        // Index 0 is the first scene in the build list. None of these three loaders reset the time
        // scale, so the next scene inherits the near-zero value unless its own setup resets it, as
        // Start here does on Replay.
        Application.LoadLevel(0);
    }

    public void Next()
    {
        // Loads a scene by name, so renaming that scene breaks this button.
        Application.LoadLevel("Scenes");
    }

    public void Replay()
    {
        // Reloads the current scene index. This resets every field here and rereads cash, hearts
        // and bonuses from PlayerPrefs.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void More()
    {
        // Opens an external store page listing more titles.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=GarreVo+Studio");
    }

    /// <summary>
    /// Opens the shop on its health page. Result panels left over from an earlier purchase are
    /// hidden so no old success or failure message shows. The player and HUD are switched off the
    /// same way Pause does it.
    /// </summary>
    public void PurchaseHealth()
    {
        Time.timeScale = 0.0000001f;
        purchasePanel.SetActive(true);
        healthPurchasePanel.SetActive(true);

        purchassedSuccessfulPanel.SetActive(false);
        purchasedFailPanel.SetActive(false);
        
        player.SetActive(false);
        
        remaininigEnemy.SetActive(false);
        controlFreakPrefab.SetActive(false);
        audioJungle.SetActive(false);
        
        thirdPersonCamera.enabled = false;

    }

    /// <summary>
    /// Also hides the pause panel, so leaving the shop always goes back to live play, even when the
    /// shop was opened from pause: the cash display comes back and the pause banners are cleared.
    /// Time scale is restored last.
    /// </summary>
    public void BackPurchaseHealth()
    {
        purchasePanel.SetActive(false);
        player.SetActive(true);
        pausePanel.SetActive(false);


        remaininigEnemy.SetActive(true);
        controlFreakPrefab.SetActive(true);
        thirdPersonCamera.enabled = true;
        audioJungle.SetActive(true);
        cashDisplay.SetActive(true);

        // Hides three banners; the bottom-right large banner is hidden only by Start and Resume.
        AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
        AdsManager.Instance.HideAdmobSmallBannerAtTopLeft();
        AdsManager.Instance.HideAdmobSmallBannerAtTopRight();

        Time.timeScale = 1f;

    }

    /// <summary>
    /// The price is 1 cash for 1 heart, and both counts are parsed from the on-screen texts. For
    /// example, cash "3" with hearts "0" becomes cash 2 and hearts 1, and the success panel
    /// replaces the health page. With cash "0", nothing is stored and the failure panel shows
    /// instead.
    /// </summary>
    public void Buy10()
    {
        tempCash = int.Parse(cashText.text);

        if (tempCash >= 1)
        {
            tempCash = tempCash - 1;
            PlayerPrefs.SetInt("Cash", tempCash);
            // Flushes PlayerPrefs to disk right after the cash write.
            PlayerPrefs.Save();
           cashText.text = "" + PlayerPrefs.GetInt("Cash");



            // After the heart count rises, Update's button check hides the buy-health button on
            // the next frame.
            heartCounter = int.Parse(heartText.text);
            heartCounter = heartCounter + 1;
            PlayerPrefs.SetInt("Heart", heartCounter);
            heartText.text = "" + PlayerPrefs.GetInt("Heart");

            purchassedSuccessfulPanel.SetActive(true);
            healthPurchasePanel.SetActive(false);
        }
        else
        {
            healthPurchasePanel.SetActive(false);
            purchasedFailPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Spends one heart to add 50 to current health only, leaving MaxHealth unchanged. It uses the
    /// CharacterHealth reference Update fetched this frame. With 0 hearts it does nothing.
    /// </summary>
    public void HealthRefill()
    {
        heartCounter = int.Parse(heartText.text);
        if (heartCounter >= 1)
        {
            heartCounter = heartCounter - 1;
            PlayerPrefs.SetInt("Heart", heartCounter);
            heartText.text = "" + PlayerPrefs.GetInt("Heart");
            characterHealth.Health = characterHealth.Health + 50;
        }
    }
}
