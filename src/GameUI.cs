/*
 * Runs the in-level HUD. While enabled it listens for score, life and game-over events, and each
 * frame it sets the time bar from ManagerGame.instance.timeCoeff. Start folds TempScore into
 * TotalScore, then a 3-2-1 countdown runs with the game paused. Every score label shows TotalScore
 * plus TempScore. Each game-over cause leads to a restart, a lose panel or a time-out reload.
 * AddLeastScore turns the remaining time into score before it loads the next level or, on Level25,
 * shows the win panel. The quit buttons pause and resume through Data.Instance.Pause.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class GameUI : MonoBehaviour
{
	/// <summary>
	/// Single static reference assigned in Awake, so the last GameUI to wake is the one returned.
	/// </summary>
	private static GameUI _instance;
	public Animator wallsAnimator;
	public GameObject gameOverWindow;
	public GameObject gameWinWindow;
	public GameObject startWindow;
	public GameObject timeIsOverWindow;
	public GameObject QuitWindow;

	//Combo
	public GameObject ComboText;

	// Life UI
	public List<Life> lifeList;

	// ProgressBar
	public Image timeProgressBar;

	// Score UI
	public Text winScoreTxt;
	public Text loseScoreTxt;
	public Text scoreTxt;
	public Text levelTxt;

	// iDellay start
	public Text startDellayTxt;

	/// <summary>
	/// Loop flag for AddLeastScore; it is cleared once timeCoeff drops to zero or below.
	/// </summary>
	private Boolean _isAddLeastScore = false;

	//player
	Player player;

	EventManager.EventWrapper updateScoreEvent;
	EventManager.EventWrapper updateLifeEvent;
	EventManager.EventWrapper gameOverEvent;
	
	public static GameUI Instance
	{
		get { return _instance; }
		set { _instance = value; }
	}

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		// The wrappers are kept in fields so OnDisable can hand the same instances to
		// DestroyListener.
		updateScoreEvent = new EventManager.EventWrapper (delegate(MyEvent myEvent) {
			UpdateScoreUI();
		});
		EventManager.instance.Listen (EventManager.UPDATE_SCORE, updateScoreEvent);

		updateLifeEvent = new EventManager.EventWrapper (delegate(MyEvent myEvent) {
			UpdateLife();
		});
		EventManager.instance.Listen (EventManager.UPDATE_LIFE, updateLifeEvent);

		gameOverEvent = new EventManager.EventWrapper (delegate(MyEvent myEvent) {
			// The event parameter must hold a GameOverType value for this cast to succeed.
			GameOverEvent((Enums.GameOverType)myEvent.parameter);
		});
		EventManager.instance.Listen (EventManager.GAME_OVER, gameOverEvent);
	}

	void OnDisable()
	{
		EventManager.instance.DestroyListener (EventManager.UPDATE_SCORE, updateScoreEvent);
		EventManager.instance.DestroyListener (EventManager.UPDATE_LIFE, updateLifeEvent);
		EventManager.instance.DestroyListener (EventManager.GAME_OVER, gameOverEvent);
	}

	// Use this for initialization
	void Start ()
	{
		gameOverWindow.SetActive (false);
		gameWinWindow.SetActive (false);
		startWindow.SetActive (false);
		timeIsOverWindow.SetActive (false);

		player = GameObject.FindGameObjectWithTag (Tags.PLAYER).GetComponent<Player> ();

		StartCoroutine(SetStartUI());

		// Folds any pending TempScore into TotalScore and clears it, so the displayed sum is
		// unchanged while TempScore starts again from zero.
		Data.Instance.TotalScore += Data.Instance.TempScore;
		Data.Instance.TempScore = 0;
		UpdateScoreUI();
		UpdateLife();
	}
	
	// Update is called once per frame
	void Update ()
	{	
		UpdateProgressBar ();
	}

	/// <summary>
	/// Keeps the game paused through waits of 1.15, 1.0 and 0.9, each multiplied by
	/// Data.TimeScaleReal, then hides the start window and unpauses.
	/// </summary>
	IEnumerator SetStartUI()
	{
		Data.Instance.Pause = true;
		
		wallsAnimator.SetInteger ("state", 0);
		AudioHelper.Instance.PlaySound (AudioHelper.Instance.wallMove);

		startWindow.SetActive (true);

		// The shown level number is the loaded scene index minus one; for example, index 3 shows
		// 2.
		levelTxt.text = (Application.loadedLevel - 1).ToString ();
		startDellayTxt.text = "3";
		yield return new WaitForSeconds (1.15f * Data.TimeScaleReal);

		startDellayTxt.text = "2";
		yield return new WaitForSeconds (1.0f * Data.TimeScaleReal);
		
		startDellayTxt.text = "1";
		yield return new WaitForSeconds (0.9f * Data.TimeScaleReal);	

		startWindow.SetActive (false);

		Data.Instance.Pause = false;

		StopCoroutine (SetStartUI ());
	}

	void UpdateLife ()
	{
		for (int i = 0; i < lifeList.Count; i++) {
			// Lights the first PlayerLife icons; for example, PlayerLife 3 with five icons
			// activates indices 0 to 2 and dims the rest.
			bool isActive = i < Data.Instance.PlayerLife ? true : false;

			lifeList [i].SetLifeSprite (isActive);
		}
	}

	// Game Over 
	void GameOverEvent (Enums.GameOverType type)
	{
		// Pauses for every cause; ballCollision reloads after 2 seconds, healthIsOver saves the
		// score and shows the lose panel after 2 seconds, and timeIsOver runs the time-out panel.
		Data.Instance.Pause = true;
		
		switch (type) {
		case Enums.GameOverType.ballCollision:
			// Invoke finds the method by its name string, so renaming RestartLevel or
			// ShowLoseGamePanel breaks these calls without a compile error.
			Invoke("RestartLevel", 2f);
			break;
		case Enums.GameOverType.healthIsOver:
			SaveScore();
			Invoke("ShowLoseGamePanel", 2f);
			break;
		
		case Enums.GameOverType.timeIsOver:
			StartCoroutine(ShowTimeIsOverPanel());
			break;
		}
	}

	void UpdateProgressBar ()
	{
		timeProgressBar.fillAmount = ManagerGame.instance.timeCoeff;
	}
	
	void UpdateScoreUI ()
	{
		winScoreTxt.text = (Data.Instance.TotalScore + Data.Instance.TempScore).ToString();
		loseScoreTxt.text = (Data.Instance.TotalScore + Data.Instance.TempScore).ToString();
		scoreTxt.text = (Data.Instance.TotalScore + Data.Instance.TempScore).ToString();
	}

	void RestartLevel ()
	{
		wallsAnimator.SetInteger ("state", 1);
		AudioHelper.Instance.PlaySound (AudioHelper.Instance.wallMove);
		StartCoroutine (SceneHelper.Instance.LoadLevelDellay (SceneHelper.CURRENT_LEVEL_NAME, 1.0F));
	}


	public void ShowComboText()
	{
		ComboText.SetActive(true);
	}



	public void ShowWinGamePanel (bool value)
	{
		gameWinWindow.SetActive (value);

		if (value) {
			AudioHelper.Instance.PlaySound (AudioHelper.Instance.levelComplate);
		}
	}

	public void ShowLoseGamePanel ()
	{
		gameOverWindow.SetActive (true);
	}

	public IEnumerator ShowTimeIsOverPanel ()
	{
		timeIsOverWindow.SetActive (true);
		AudioHelper.Instance.PlaySound (AudioHelper.Instance.timeIsOver);

		// Unlike the countdown, this wait is not multiplied by Data.TimeScaleReal.
		yield return new WaitForSeconds (1.5f);

		wallsAnimator.SetInteger ("state", 1);
		AudioHelper.Instance.PlaySound (AudioHelper.Instance.wallMove);

		StartCoroutine (SceneHelper.Instance.LoadLevelDellay (SceneHelper.CURRENT_LEVEL_NAME, 1.0f));
	}

	public void ShowQuitPanel (bool value)
	{
		QuitWindow.SetActive (value);
	}

	public IEnumerator AddLeastScore (int addScore)
	{
		AudioHelper.Instance.PlaySound (AudioHelper.Instance.levelComplate);

		player.SetIdle ();
		Data.Instance.Pause = true;

		this._isAddLeastScore = true;

		// Sizes each step so the whole remaining time pays out about addScore: each step removes
		// 0.01 of timeCoeff. With addScore 500 and timeCoeff 0.5, coefScore is 10 over about 50
		// steps, about 500 points. If timeCoeff is 0, the division gives infinity and
		// Convert.ToInt32 throws.
		int coefScore = Convert.ToInt32 (addScore * 0.01f / ManagerGame.instance.timeCoeff);

		// The body runs at least once, because the zero check comes after the first step.
		while (_isAddLeastScore) {

			ManagerGame.instance.timeCoeff -= 0.01f;
			Data.Instance.TotalScore += coefScore;

			yield return new WaitForSeconds (0.01f * Data.TimeScaleReal);

			if (ManagerGame.instance.timeCoeff <= 0)
				this._isAddLeastScore = false;
		}

		

		// Level25 ends the run with the win panel; every other level closes the walls and loads
		// the next level.
		if (SceneHelper.CURRENT_LEVEL_NAME == "Level25") {
			ShowWinGamePanel (true);
		} else {
			wallsAnimator.SetInteger ("state", 1);
			AudioHelper.Instance.PlaySound (AudioHelper.Instance.wallMove);
			StartCoroutine (SceneHelper.Instance.LoadNextLevelDellay (1.0f));
		}

		StopCoroutine (AddLeastScore (addScore));
	}

	public void SaveScore ()
	{
		// Submits the full shown score, TotalScore plus TempScore, to the high score check.
		HighScoreHelper.Instance.CheckNewHighScore(Data.Instance.TotalScore + Data.Instance.TempScore);
	}

	#region onClick



	public void OnClickQuit ()
	{
		if (!player.Death) {
			ShowQuitPanel (true);
			Data.Instance.Pause = true;
		}

	}

	public void OnClickYesQuit ()
	{
		ShowQuitPanel (false);
		wallsAnimator.SetInteger ("state", 1);
		AudioHelper.Instance.PlaySound (AudioHelper.Instance.wallMove);
		// Saves the score before leaving, so a quit run still reaches the high score check.
		SaveScore();
		StartCoroutine (SceneHelper.Instance.LoadLevelDellay ("Menu", 1.0f));
	}

	public void OnClickNoQuit ()
	{
		ShowQuitPanel (false);
		// If the player died while the panel was open, the game-over pause is left in place.
		if (!player.Death)
			Data.Instance.Pause = false;
	}
	#endregion
}
