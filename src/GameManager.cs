/*
 * Runs a fight scene. Start picks between the tutorial path and a per-theme intro check;
 * CheckPlayer then activates the chosen fighter and starts the Tutorial, Story, Survival or
 * TimerAttack setup from saved preferences. Pause, resume-with-life, level-complete and level-fail
 * handlers switch m_GameState and Time.timeScale, pay out coins and load scenes. Star count, kill
 * count and the LC coin amount are kept as fields so the end-of-level panels and the double-reward
 * button can read them after LC_Properties has run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so other scripts can reach this instance through the static field from their
	/// own Start onward.
	/// </summary>
	public static GameManager myScript;
    /// <summary>
    /// Indexed by fighter name in CheckPlayer: 0 NormalPlayer, 1 BlueGaint, 2 SpiderLady, 3
    /// RockMan.
    /// </summary>
    public GameObject[] FightingPlayers;
    public GameObject IntroCam;
    public GameObject GamePlayCam;
    public Image PlayerLifeBar;
    public Image PlayerLifeBarRed;
    public Image PlayerStaminaBar;
    public GameObject Text_Appre;
    public GameObject Loading;
    public GameObject Survival_Obj;
    public GameObject Levels;
	
	/// <summary>
	/// BtnAct_PauseIn reads this to refuse pausing in the Life and LevelComplete states. Call_LF
	/// reads it to decide whether the 5000-coin payout runs.
	/// </summary>
	public e_GameState m_GameState;

    public enum GameModes
    {
        None,
        Tutorial,
        Story,
        Survival,
        TimerAttack,
    }
    public GameModes GameMode;

    public enum e_GameState
    {
        None,
        GamePlay,
        Pause,
        LevelFail,
        LevelComplete,
        Life,
    }

    public GameObject mg_LeftPos;
    public GameObject mg_RightPos;

    public GameObject mg_PlayerHitFX;
    public GameObject mg_AIHitFX;
    
    public GameObject Page_Pause;
    public GameObject Page_Texts;
    public int iKilledCount;
    public Text Text_EnemyCount;
    public Text[] Text_Coins;
    public GameObject[] Btn_SuperPowers;
    /// <summary>
    /// Filled in CheckPlayer from the saved stamina upgrade, then turned into a bar fill by
    /// CheckPlayerStaminaBar.
    /// </summary>
    public float PStamina;
    public GameObject CountObj;
    public bool is_onlyonce;
    void Awake()
	{
		// Any later GameManager's Awake overwrites this reference.
		myScript = this;
	}
	// Use this for initialization
	void Start () {
        // With no IsNeedTut key the player goes straight into the fight, which CheckPlayer runs as
        // a tutorial. Otherwise the per-theme intro check decides.
        if (!PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            CheckPlayer();
        }
        else
        {
            CheckIntro();
        }


        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();
            // The one-second delay lets StopAllSounds take effect before the background track
            // chosen by unlocked level count starts.
            Invoke("Check_PlayBGSounds", 1f);
        }
    }
    public void OnBackToRampClick()
    {
        VehicleInst.IsPlayerInsideSuperHeroRoom = false;
        Loading.SetActive(true);
        SceneManager.LoadScene("City _PlayerCust");
    }
    /// <summary>
    /// On the first visit to each of the six theme scenes, this only stores a "ThemeN" key and does
    /// not call CheckPlayer, so the fight is not set up here on that visit. Later visits, and any
    /// scene not in the theme list, go straight to CheckPlayer.
    /// </summary>
    public void CheckIntro()
    {
        if (SceneManager.GetActiveScene().name == MyGamePrefs.Themes[0])
        {
            if (!PlayerPrefs.HasKey("Theme1"))
            {
                PlayerPrefs.SetString("Theme1", "true");
                
            }
            else
            {
                CheckPlayer();
            }
        }
        else if (SceneManager.GetActiveScene().name == MyGamePrefs.Themes[1])
        {
          
            if (!PlayerPrefs.HasKey("Theme2"))
            {
                PlayerPrefs.SetString("Theme2", "true");
            }
            else
            {
                CheckPlayer();
            }
        }
        else if (SceneManager.GetActiveScene().name == MyGamePrefs.Themes[2])
        {
            if (!PlayerPrefs.HasKey("Theme3"))
            {
                PlayerPrefs.SetString("Theme3", "true");
            }
            else
            {
                CheckPlayer();
            }
        }
        else if (SceneManager.GetActiveScene().name == MyGamePrefs.Themes[3])
        {
            if (!PlayerPrefs.HasKey("Theme4"))
            {
                PlayerPrefs.SetString("Theme4", "true");
            }
            else
            {
                // Only on repeat visits to the fourth theme: an object tagged Theme4Water is
                // hidden if one exists.
                GameObject theme4Water = GameObject.FindGameObjectWithTag("Theme4Water");
                if (theme4Water != null)
                {
                    theme4Water.SetActive(false);
                }
                CheckPlayer();
            }
        }
        else if (SceneManager.GetActiveScene().name == MyGamePrefs.Themes[4])
        {
            if (!PlayerPrefs.HasKey("Theme5"))
            {
                PlayerPrefs.SetString("Theme5", "true");
            }
            else
            {
                CheckPlayer();
            }
        }
        else if (SceneManager.GetActiveScene().name == MyGamePrefs.Themes[5])
        {
            if (!PlayerPrefs.HasKey("Theme6"))
            {
                PlayerPrefs.SetString("Theme6", "true");
            }
            else
            {
                CheckPlayer();
            }
        }
        else
        {
            CheckPlayer();
        }
    }
    /// <summary>
    /// Writes the current cash into every coin label, so all panels show the same value.
    /// </summary>
    public void SetCoinsText()
    {
        for (int i = 0; i < Text_Coins.Length; i++)
        {
            Text_Coins[i].text = "" + CostsManager.GetAvaliableCash();
        }

    }
    /// <summary>
    /// Adds to the stored cash and then refreshes the labels, so callers never need to call
    /// SetCoinsText themselves.
    /// </summary>
    public void SetCoins(int _Cash)
    {
        CostsManager.AddCash(_Cash);
        SetCoinsText();
    }
    public void CheckPlayer()
    {
        // The state is set to GamePlay before the mode setup, so pausing works as soon as the
        // fight starts.
        m_GameState = e_GameState.GamePlay;
        GamePlayCam.gameObject.SetActive(true);
        Debug.LogError(FightClubTriggerPlayer.FightClubPlayerName+"  _PlayerName");
        // A name matching none of the four cases activates no fighter and leaves
        // PlayArea_Controller's player unchanged. The mode setup below still runs.
        switch (FightClubTriggerPlayer.FightClubPlayerName)
		{
            case "NormalPlayer":
                {
                    FightingPlayers[0].SetActive(true);
                    PlayArea_Controller.myScript.MyPlayer = FightingPlayers[0];
                    PlayArea_Controller.myScript.MyAnimator = PlayArea_Controller.myScript.MyPlayer.GetComponent<Animator>();
                    PStamina = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaF);
                }
                break;
            case "BlueGaint":
                {
                    FightingPlayers[1].SetActive(true);
                    PlayArea_Controller.myScript.MyPlayer = FightingPlayers[1];
                    PlayArea_Controller.myScript.MyAnimator = PlayArea_Controller.myScript.MyPlayer.GetComponent<Animator>();
                    PStamina = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaF);
                }
                break;
            case "SpiderLady":
                {
                    FightingPlayers[2].SetActive(true);
                    PlayArea_Controller.myScript.MyPlayer = FightingPlayers[2];
                    PlayArea_Controller.myScript.MyAnimator = PlayArea_Controller.myScript.MyPlayer.GetComponent<Animator>();
                    PStamina = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaF);
                }
                break;
            case "RockMan":
                {
                    FightingPlayers[3].SetActive(true);
                    PlayArea_Controller.myScript.MyPlayer = FightingPlayers[3];
                    PlayArea_Controller.myScript.MyAnimator = PlayArea_Controller.myScript.MyPlayer.GetComponent<Animator>();
                    PStamina = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaF);
                }
                break;
        }


		// A missing IsNeedTut key forces the tutorial, which reuses the story setup.
		// SelectedGameMode 0, 1 and 2 map to Story, Survival and TimerAttack. Any other value
		// starts no mode.
		if (!PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut))		{
			GameMode = GameModes.Tutorial;
			GameMode_Story ();
		} else if (PlayerPrefs.GetInt (MyGamePrefs.SelectedGameMode) == 0) {
			GameMode = GameModes.Story;
			GameMode_Story ();
		} else if (PlayerPrefs.GetInt (MyGamePrefs.SelectedGameMode) == 1) {
			GameMode = GameModes.Survival;
			GameMode_Survival ();
		}  else if (PlayerPrefs.GetInt (MyGamePrefs.SelectedGameMode) == 2) {
			GameMode = GameModes.TimerAttack;
			GameMode_TimerAttack ();
		}


		Level_Manager.myScript.UpdateKillCount ();
		Check_SuperPowers ();
        CheckPlayerStaminaBar();
        if (Tween_PlayersIntro.myScript != null)
        {
            Tween_PlayersIntro.myScript.CheckForPlayerIntro();
        }

	}
	/// <summary>
	/// Unlock tiers rise with the selected level: level 5 or above gives 1, 9 or above gives 2, 13
	/// or above gives 3. For level 10 the checks set 1, then 2. Lower levels keep whatever tier was
	/// already saved, so buttons unlocked earlier stay visible.
	/// </summary>
	public void Check_SuperPowers()
	{
		if (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level) >= 5) 
			PlayerPrefs.SetInt(MyGamePrefs.UnlockedPowerUps, 1);
		if (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level) >= 9) 
			PlayerPrefs.SetInt(MyGamePrefs.UnlockedPowerUps, 2);
		if (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level) >= 13) 
			PlayerPrefs.SetInt(MyGamePrefs.UnlockedPowerUps, 3);
		
		if (PlayerPrefs.GetInt (MyGamePrefs.UnlockedPowerUps) >= 1)		Btn_SuperPowers [0].gameObject.SetActive (true);
		if (PlayerPrefs.GetInt (MyGamePrefs.UnlockedPowerUps) >= 2)		Btn_SuperPowers [1].gameObject.SetActive (true);
		if (PlayerPrefs.GetInt (MyGamePrefs.UnlockedPowerUps) >= 3)		Btn_SuperPowers [2].gameObject.SetActive (true);
	}

	/// <summary>
	/// The camera target must be set after CheckPlayer has assigned MyPlayer. The level object is
	/// picked by using the selected level number as an index into mg_Levels.
	/// </summary>
	public void GameMode_Story()
	{
		Tween_PlayArea.myScript.Tween_In ();
		Level_Manager.myScript.Enable_Level ();
		CameraSlideFollow.myScript.TargetObj = PlayArea_Controller.myScript.MyPlayer;
		AIChar_Generator.myScript.Set_AIPos ();
        Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)].GetComponent<Level_Info>().StartLevel();
	}
	/// <summary>
	/// Unlike story mode, no level object is enabled. Enemies come from SurvivalMode_Handler when
	/// one is present.
	/// </summary>
	public void GameMode_Survival()
	{
		Tween_PlayArea.myScript.Tween_In ();
		CameraSlideFollow.myScript.TargetObj = PlayArea_Controller.myScript.MyPlayer;
		AIChar_Generator.myScript.Set_AIPos ();

		if (SurvivalMode_Handler.myScript) {
			SurvivalMode_Handler.myScript.Instantiate_AI ();
		}
	}
	/// <summary>
	/// Same as survival, except that the timer panel is shown.
	/// </summary>
	public void GameMode_TimerAttack()
	{
		Tween_PlayArea.myScript.Tween_In ();
		PlayArea_Controller.myScript.Panel_Timer.gameObject.SetActive (true);
		CameraSlideFollow.myScript.TargetObj = PlayArea_Controller.myScript.MyPlayer;
		AIChar_Generator.myScript.Set_AIPos ();

		if (SurvivalMode_Handler.myScript) {
			SurvivalMode_Handler.myScript.Instantiate_AI ();
		}
	}
	/// <summary>
	/// Time.timeScale 0 freezes physics and scaled-time updates until BtnAct_PauseOut or a
	/// scene-loading button sets it back to 1.
	/// </summary>
	public void BtnAct_PauseIn()
	{
		if (m_GameState != e_GameState.Life && m_GameState != e_GameState.LevelComplete) {
			m_GameState = e_GameState.Pause;
			Page_Pause.gameObject.SetActive (true);
			Page_Texts.gameObject.SetActive (false);
			Time.timeScale = 0;
		}
	}
	public void BtnAct_PauseOut()
	{
		Time.timeScale = 1;
		m_GameState = e_GameState.GamePlay;
		Page_Pause.gameObject.SetActive (false);
		Page_Texts.gameObject.SetActive (true);
	}
	/// <summary>
	/// The time scale is reset before leaving because Time.timeScale persists across scene loads.
	/// </summary>
	public void BtnAct_Home()
	{
		Time.timeScale = 1;
		Loading.SetActive (true);
		VehicleInst.IsPlayerInsideSuperHeroRoom = false;
		VehicleInst.IsPlayerInsideTheFightClub = false;
        // The progress field is zeroed and saved before the menu scene loads.
        AdsManager._PlayerprogressRef.PlayerSaving = 0;
        AdsManager.SaveData();
        SceneManager.LoadScene ("menu");
	}
	public void BtnAct_Next()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}
	public void BtnAct_RetryLF()
	{
        Time.timeScale = 1;
		MyGamePrefs.CameFrom = "LF";
        SceneManager.LoadScene (SceneManager.GetActiveScene().name);
    }
    public void MoreGamesClick()
    {
        AdsManager.Instance.ShowMoreGames();
    }
	public void BtnAct_UpgradeLF()
	{
		Time.timeScale = 1;
		MyGamePrefs.CameFrom = "UpgradeLF";
		Application.LoadLevel ("Loading");
	}
	/// <summary>
	/// Only story mode records "LC" in CameFrom. Every mode then loads the Loading scene.
	/// </summary>
	public void BtnAct_RetryLC()
	{
		Time.timeScale = 1;
		if (GameMode == GameModes.Story) {
			MyGamePrefs.CameFrom = "LC";
		} else {
		}
			SceneManager.LoadScene("Loading");
	}
	public void BtnAct_TutDone()
	{
		Time.timeScale = 1;
		// The tutorial is done; later fights start the chosen mode.
		PlayerPrefs.SetInt(MyGamePrefs.IsNeedTut, 1);
		MyGamePrefs.CameFrom = "Tutorial";
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}
	public void BtnAct_RetryPause()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

    
    /// <summary>
    /// Revives the player after a life is granted: health at or below 0 gets 50 added, for example
    /// -10 becomes 40. A timer at or below 0 gets 30 seconds added. Health or time still above zero
    /// is left as it is.
    /// </summary>
    public void ResumeGame_Life () {
		Time.timeScale = 1;
        CountObj.gameObject.SetActive(true);
        Tween_GameResumeLife.myScript.Tween_Out ();
		FightPlayerController.myScript.PlayerState = FightPlayerController.PlayerAnimStates.Idle;
		FightPlayerController.myScript.SetInt_PlayerAnim (0);
		if (FightPlayerController.myScript.PlayerHealth <= 0) {
			FightPlayerController.myScript.PlayerHealth += 50;
		}
		CheckPlayerLifeBar ();
        if (TimerScript.myScript != null && TimerScript.myScript.TimeInSec <= 0) {
            TimerScript.myScript.TimeInSec += 30
                ;
        }
        Swipe_Controller.myScript.Is_Swipe = false;
    }
    public void CheckPlayerLifeBar()
    {
		// The cast to float keeps the division fractional: health 75 fills 0.75 of the bar.
		PlayerLifeBar.fillAmount = (float)FightPlayerController.myScript.PlayerHealth/100;

		// The red bar is handed its current fill and the new fraction to ValueTo, so it moves
		// toward the new value instead of jumping like the main bar.
		ValueTo.SetValueTo(PlayerLifeBarRed.gameObject, PlayerLifeBarRed.fillAmount, FightPlayerController.myScript.PlayerHealth / 100f, 0.5f, 0.25f, iTween.EaseType.linear);

    }
    public void CheckPlayerStaminaBar()
    {
        
        // Example: a stored stamina of 1 gives 0.2 + 0.01 × 20 = 0.4.
        PlayerStaminaBar.fillAmount = 0.2f + (PStamina / 100) * 20;

        ValueTo.SetValueTo(PlayerLifeBarRed.gameObject, PlayerLifeBarRed.fillAmount, FightPlayerController.myScript.PlayerHealth / 100f, 0.5f, 0.25f, iTween.EaseType.linear);

    }
    /// <summary>
    /// When the offered life is declined, story mode fails the level with type 100. Other modes end
    /// as a completion, with rewards given through LC_Properties.
    /// </summary>
    public void RejectedVideoLife()
	{
		Time.timeScale = 1;
		if (GameMode == GameModes.Story) {
			Tween_GameResumeLife.myScript.Tween_Out ();
			myScript.m_GameState = e_GameState.LevelFail;
			Call_LF (100);
			Tween_PlayArea.myScript.Tween_Out ();
		} else {
			Tween_GameResumeLife.myScript.Tween_Out ();
			LC_Properties ();
			Tween_PlayArea.myScript.Tween_Out ();
			Tween_LC.myScript.Invoke ("Tween_In", 0.2f);
		}
	}
	public void Call_LC()
	{
		if (GameMode == GameModes.Story) {
        }
        // The bonus needs level 0 and a missions count of exactly 5. The increment to 6 stops the
        // 3000 cash from being paid again.
        if(PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 0 && AdsManager._PlayerprogressRef.MissionsCount == 5)
        {
            AdsManager._PlayerprogressRef.MissionsCount++;
            AdsManager.SaveData();
            CostsManager.AddCash(3000);
            BigCodeLibHandler.Instance.ShowToast("Bonus Cash Added Successfully");
        }
        LC_Properties ();
		Tween_PlayArea.myScript.Tween_Out ();
		Tween_LC.myScript.Invoke ("Tween_In", 1f);
		PlayArea_Controller.myScript.SetSwipe (false);
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();
        }
    }
	/// <summary>
	/// Type 0 in story mode shows the fail panel after 1.5 s. Type 0 in other modes shows the
	/// completion flow instead. Type 100 shows the fail panel at once.
	/// </summary>
	public void Call_LF(int _typeoflf)
	{
		if (_typeoflf == 0) {
            if (GameMode == GameModes.Story) {
                Tween_PlayArea.myScript.Tween_Out();
				Tween_LF.myScript.Invoke("Tween_In", 1.5f);
				PlayArea_Controller.myScript.SetSwipe(false);
			} else {
				Tween_GameResumeLife.myScript.Tween_Out();
				LC_Properties();
				Tween_PlayArea.myScript.Tween_Out();
				Tween_LC.myScript.Invoke("Tween_In", 1f);
			}
		}
		if (_typeoflf == 100) {
			Tween_LF.myScript.Invoke("Tween_In", 0);
			PlayArea_Controller.myScript.SetSwipe (false);
		}



		// The 5000-coin payout and the fail-panel kill count run only when the state is not
		// LevelFail. RejectedVideoLife sets LevelFail first, so that path skips them.
		if (m_GameState != e_GameState.LevelFail) {
			SetCoins (5000);
			Text_KilledEnemiesLF.text = "" + iKilledCount;
		}

		SetCoinsText ();
	}


    public Text Text_Rewards;
    public Text Text_KilledEnemies;
    public Text Text_RewardsLF;
    public Text Text_KilledEnemiesLF;
    public int StarCount;
    public GameObject[] Stars;
    /// <summary>
    /// Stars: one is always added while the count is under 3, plus one more when health is 50 or
    /// higher. A fresh count of 0 with health 60 becomes 2. The count is never reset here, so
    /// repeat calls keep adding up to 3.
    /// </summary>
    public void LC_Properties()
	{
	    if (StarCount < 3)
	    {
	        StarCount++;
	    }
	    if (FightPlayerController.myScript.PlayerHealth >= 50 && StarCount < 3)
	    {
            StarCount++;
	    }
	   
		
		SetCoinsText ();
        if (GameMode == GameModes.Story)
        {
            // Story pays 200 per kill and other modes pay 100, so 4 kills give 800 or 400.
            // CurrentLCCoins keeps the amount for DoubleRewardSuccess.
            Text_Rewards.text = "" + iKilledCount * 200;
            SetCoins(iKilledCount * 200);
            CurrentLCCoins = iKilledCount * 200;
        }
        else
        {
            Text_Rewards.text = "" + iKilledCount * 100;
            SetCoins(iKilledCount * 100);
            CurrentLCCoins = iKilledCount * 100;

        }
        Text_KilledEnemies.text = "" + iKilledCount ;

        int tmp;
        tmp = PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels);
        // Once 30 levels are unlocked, nothing more is unlocked.
        if (tmp >= 30)
        {
            return;
        }
        // The next level is unlocked only when the finished level is the highest unlocked one.
        // Example: selected 4 and unlocked 5 becomes unlocked 6. Replaying level 2 changes
        // nothing.
        if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)+1 == PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) )
        {
            PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, tmp + 1);
        }

    }

    public void SetStars()
    {
        for (int i = 0; i < Stars.Length; i++)
        {
            if (i < StarCount)
            {
                // Only the first StarCount stars scale up. Delays of (i + 0.01) / 10 stagger them:
                // 0.001 s, 0.101 s, 0.201 s.
                iTween.ScaleTo(Stars[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", ((float)(i+0.01) / 10), "easeType", iTween.EaseType.linear, "islocal", true));
            }
        }
    }
    public GameObject BtnDoubleReward;
    /// <summary>
    /// Pays the stored LC amount a second time and hides the button, so the button cannot pay again
    /// in this scene.
    /// </summary>
    public void DoubleRewardSuccess()
    {
        SetCoins(CurrentLCCoins);
        BtnDoubleReward.gameObject.SetActive(false);
    }
    int CurrentLCCoins;
    
    /// <summary>
    /// Picks one of six tracks in bands of five unlocked levels: up to 5, 6–10, 11–15, 16–20,
    /// 21–25, 26–30. A count above 30 plays nothing.
    /// </summary>
    public void Check_PlayBGSounds()
    {
        if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 5)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.PlayBG1, true);
        }
        else if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) >= 6 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 10)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.PlayBG2, true);
        }
        else if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 10 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 15)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.PlayBG3, true);
        }
        else if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 15 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 20)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.PlayBG4, true);
        }
        else if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 20 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 25)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.PlayBG5, true);
        }
        else if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 25 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 30)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.PlayBG6, true);
        }
    }


    private void AllotRewardMobReward()
    {
        switch (StarCount)
        {
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
        }
    }

}
