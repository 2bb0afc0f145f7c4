/*
 * Runs the level's HUD, timer, pause and end screens. Start reads the mode and level from
 * PlayerPrefs and sets the countdown, and Update runs the timer down while GameStart is set and
 * GameComplete is not. Either ending sets GameComplete so it fires once. Each end screen then
 * opens in steps: the banner text first, an interstitial after a delay, and the dialog one second
 * after that. Completing a level also awards cash, may unlock the next level and may show the
 * rating prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayScript : MonoBehaviour 
{
    public static bool GameStart;
    public static bool GameComplete;
    public GameObject Controls;
	public Text TimeText;
	public Text levelText;
	public float LevelTime;
    public static float currentTime;
    public GameObject PauseDialouge;
    public GameObject RateDialouge;
    public GameObject CompleteDialog;
    public GameObject FailDialog;
    public Text completeImg;
    public Text failedImg;
    GameObject environment;
    public Text CashText;
    VehicleNitro nitroObj;
    public GameObject FailedPOS;

    public void LikeClicked()
    {
        Application.OpenURL("market://details?q=com.example.app");

        // Records the rating, so ShowGameComplete stops showing the prompt.
        PlayerPrefs.SetInt("AlreadyRated", 1);
        RateDialouge.SetActive(false);
    }
	void Awake ()
    {
        Time.timeScale = 1f;
	}
    public void LaterClicked()
    {
        RateDialouge.SetActive(false);
    }
    void Start()
    {

		int gameMode = PlayerPrefs.GetInt ("ModeSelection");    
		// Mode 0 shows the timer panel and mode 1 hides it; mode 1 also never times out in Update.
		if(gameMode == 0)
        {
			TimeText.gameObject.transform.parent.gameObject.SetActive(true);
        }
		else if(gameMode == 1)
        {
			TimeText.gameObject.transform.parent.gameObject.SetActive(false);
        }
        GameStart = true;
        GameComplete = false;
		int level = PlayerPrefs.GetInt("C_Level");
		levelText.text = "Level" + level;
        nitroObj = VehicleManager.SelectedCar.GetComponent<VehicleNitro>();
		// Levels 11 to 13 get 10 extra seconds and 14 to 20 get 20, so a LevelTime of 60 at level
		// 12 becomes 70.
		if(level == 11 || level == 12 || level == 13)
        {
            LevelTime = LevelTime + 10;
        }
		if(level ==14 || level == 15 || level == 16 || level == 17 || level == 18 || level == 19 || level == 20)
        {
            LevelTime = LevelTime + 20;
        }
        currentTime = LevelTime;
    }
	// Update is called once per frame
	void Update () 
    {
        if (GameStart && !GameComplete && currentTime>0)
        {
            currentTime -= Time.deltaTime;
            TimeText.text = ToMinuteSeconds(currentTime);
        }
        else if (GameStart && !GameComplete && currentTime <= 0 && PlayerPrefs.GetInt("ModeSelection") != 1)
        {
            ShowGameOver();
            GameComplete = true;
        }
	}
    public void OK_Click()
    {
        pointScript.over = true;
    }
    /// <summary>
    /// After 2 s the interstitial is requested, then 1 s later the fail dialog opens and the car is
    /// hidden.
    /// </summary>
    public void ShowGameOver()
    {
        failedImg.enabled = true;
        GameComplete = true;
        Controls.SetActive(false);
        Invoke("ShowAdGameOver", 2f);
        
    }

    void ShowAdGameOver()
    {
        ISMediationManager.instance.ShowInterstitial();
        Invoke("GameOverFun", 1f);
    }
    void GameOverFun()
    {
        failedImg.enabled = false;
        FailDialog.SetActive(true);
        VehicleManager.SelectedCar.gameObject.SetActive(false);
    }
    public void ShowGameComplete()
    { 
        Controls.SetActive(false);
		print ("Show Game Complete fun Call "); 
        completeImg.enabled = true;
       
        // T_Levels defaults to 1 when missing, meaning only level 1 is unlocked.
        int unlockedLevels = PlayerPrefs.GetInt("T_Levels", 1);
        int level = PlayerPrefs.GetInt("C_Level");
        int cash = PlayerPrefs.GetInt("Cash");
		// 500 cash is added on every completion, in any mode.
		cash += 500;
		CashText.text = 500 + string.Empty;
        PlayerPrefs.SetInt("Cash", cash);
        if (PlayerPrefs.GetInt("ModeSelection") == 0 )
        {
            // Only finishing the highest unlocked level in mode 0 unlocks the next one.
            if (level == unlockedLevels)
            {
                unlockedLevels++;
				print ("NEXT LEVEL");
                PlayerPrefs.SetInt("T_Levels", unlockedLevels);
            }
        }
        int ratePerf = PlayerPrefs.GetInt("AlreadyRated",0);
        int val = PlayerPrefs.GetInt("RateCont",0);

        // RateCont starts at 0, so the prompt shows on the 1st, 3rd and 5th completion and so on,
        // until AlreadyRated is set.
        if(val%2==0 && ratePerf==0)
        {
            RateDialouge.SetActive(true);
        }
        else
        {
            RateDialouge.SetActive(false);
        }
        val++;
        PlayerPrefs.SetInt("RateCont", val);
        GameComplete = true;
        Invoke("ShowAdGameComplete", 1f);
    }
   
    void ShowAdGameComplete()
    {
        ISMediationManager.instance.ShowInterstitial();
        Invoke("GameCompleteFun", 1f);
    }
    void GameCompleteFun()
    {
        CompleteDialog.SetActive(true);
        completeImg.enabled = false;
    }
  	string ToMinuteSeconds(float time)
    {
        // For 125.7 seconds, minutes is 2 and seconds is 5, giving "2 : 05".
        int minutes = (int)(time / 60);
        int seconds = (int)(time % 60);
        if (seconds < 10)
            return minutes + " : 0" + seconds;
        else
            return minutes + " : " + seconds;

    }
    public void pausebuttonclicked()
    {
        GameObject.Find("PauseMenuSound").GetComponent<AudioSource>().Play();
        // A time scale of 0 freezes physics and the deltaTime-based countdown while the pause
        // dialog is open.
        Time.timeScale = 0f;

		print ("Show unity Ad");
        PauseDialouge.SetActive(true);

		ISMediationManager.instance.ShowInterstitial ();

    }
}
