/*
 * Tracks games played and best scores in PlayerPrefs and unlocks characters and Play Games
 * achievements once thresholds are met. RestartButtonClick counts each game, shows a video ad on a
 * fixed cadence and reloads the scene. The Shop survives that reload until the new scene's Shop
 * replaces it. Update reads the saved bests that other code writes, so unlocks follow PlayerPrefs
 * rather than this object's own fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Shop: MonoBehaviour
{

    Dice dice;
    static Shop kept;
    public int hardscore;
    public int score;


    public Button btN_hahmo1;
    public GameObject g_hahmo1;

    public Button btN_hahmo2;
    public GameObject g_hahmo2;

    public Button btN_hahmo3;
    public GameObject g_hahmo3;

    public Button btN_hahmo4;
    public GameObject g_hahmo4;

    public Button btN_hahmo5;
    public GameObject g_hahmo5;

    public Button btN_hahmo6;
    public GameObject g_hahmo6;

    public Button btN_hahmo7;
    public GameObject g_hahmo7;

    public Button btN_hahmo8;
    public GameObject g_hahmo8;


    /// <summary>
    /// Number of games played, persisted under timesPlayed. RestartButtonClick increments it and
    /// saves it.
    /// </summary>
    public int counter;

    // Use this for initialization
    void Start()
    {


        if (PlayerPrefs.HasKey("timesPlayed"))
        {
            counter = PlayerPrefs.GetInt("timesPlayed");
        }
        else
        {
            // On first run the key is created with 0, and counter keeps its default of 0.
            PlayerPrefs.SetInt("timesPlayed", 0);
        }
        // Both scores are seeded from the Dice component on this same GameObject. They are then
        // replaced by the saved bests when those keys exist.
        hardscore = GetComponent<Dice>().score;
        score = GetComponent<Dice>().score;
        if (PlayerPrefs.HasKey("Best"))
        {
            score = PlayerPrefs.GetInt("Best");
        }
        if (PlayerPrefs.HasKey("Best_Hard"))
        {
            hardscore = PlayerPrefs.GetInt("Best_Hard");
        }


        // Keeps this object across the scene reloads that RestartButtonClick starts, until the
        // reloaded scene's Shop takes its place.
        if (kept)
        {
            Destroy(kept.gameObject);
        }
        kept = this;
        DontDestroyOnLoad(this);

    }
    /// <summary>
    /// Runs every frame. It rereads the bests (0 when a key is missing), and for each threshold met
    /// it enables that character's button, hides its g_hahmo object, and reports its achievement
    /// plus ACHIEVEMENT_ID_2, which every branch reports. Nothing latches, so conditions that are
    /// met repeat these calls on every frame.
    /// </summary>
    void Update()
    {
        score = PlayerPrefs.GetInt("Best");
        hardscore = PlayerPrefs.GetInt("Best_Hard");

        if (score >= 10)
        {
            Debug.Log("10 scorea saatu.");
            btN_hahmo1.interactable = true;
            g_hahmo1.SetActive(false);
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_1");
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_2");
        }
        if (counter >= 40)
        {
            Debug.Log("40 Peliä pelattu");
            btN_hahmo2.interactable = true;
            g_hahmo2.SetActive(false);
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_3");
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_2");
        }

        if (score >= 50)
        {
            Debug.Log("50 pistettä");
            btN_hahmo3.interactable = true;
            g_hahmo3.SetActive(false);
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_4");
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_2");
        }
        if (counter >= 80)
        {
            Debug.Log("80 Peliä pelattu");
            btN_hahmo4.interactable = true;
            g_hahmo4.SetActive(false);
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_5");
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_2");
        }
        if (counter >= 160)
        {
            Debug.Log("160 Peliä pelattu");
            btN_hahmo5.interactable = true;
            g_hahmo5.SetActive(false);
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_6");
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_2");
        }
        if (score >= 100)
        {
            Debug.Log("80 pistettä");
            btN_hahmo6.interactable = true;
            g_hahmo6.SetActive(false);
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_7");
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_2");
        }
        if (hardscore >= 100)
        {
            btN_hahmo7.interactable = true;
            g_hahmo7.SetActive(false);
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_8");
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_2");
        }
        // Needs all three top thresholds at once. For example, score 120, hardscore 100 and
        // counter 160 pass, while counter 159 fails.
        if (hardscore >= 100 && score >= 100 && counter >= 160)
        {
            btN_hahmo8.interactable = true;
            g_hahmo8.SetActive(false);
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_9");
            PlayGamesScript.UnlockAchievement("ACHIEVEMENT_ID_2");
        }
    }

    public void RestartButtonClick()
    {

        // The count is saved before the scene reload, so the incoming Shop's Start reads the new
        // total.
        counter = counter + 1;
        PlayerPrefs.SetInt("timesPlayed", counter);

        // From a fresh 0, clicks 1 to 5 raise showNumber to 5. The 6th click shows the ad, resets
        // the value to 0 and then increments it to 1. After that an ad comes every 5th click (the
        // 11th, the 16th).
        if (showNumber == 5)
        {
            ShowAd();
            showNumber = 0;
        }
        showNumber += 1;

        // Reloads the active scene by name, with a white fade over 3 seconds.
        Initiate.Fade(Application.loadedLevelName, Color.white, 3.0f);
    }
    /// <summary>
    /// Only logs the outcome. No reward is granted here.
    /// </summary>
    void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("player rewarded with 10 coins");
                break;
            case ShowResult.Skipped:
                Debug.Log("Player did not watch fully the ad");
                break;
            case ShowResult.Failed:
                Debug.Log("Player Failed to launch the ad ?internet?");
                break;
        }
    }
    public void ShowAd()
    {
        // When no ad is ready, nothing is shown and the callback never runs. The caller still
        // resets showNumber.
        if (Advertisement.IsReady())
        {
            ShowOptions option = new ShowOptions();
            option.resultCallback = HandleAdResult;
            Advertisement.Show("video", option);

        }
    }
    /// <summary>
    /// Backed by PlayerPrefs, so the ad cadence carries over scene reloads and app restarts. GetInt
    /// yields 0 before the first save.
    /// </summary>
    private int showNumber{
		get{
			return PlayerPrefs.GetInt("showNumber");
		}
		set{
			PlayerPrefs.SetInt("showNumber",value);
		}
	}
    private static int loadCount = 0;
}
