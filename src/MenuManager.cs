/*
 * Drives the main menu. Start resets life to 5 and both scores to zero, then fills the high score
 * rows from HighScoreHelper. The play and exit buttons set the player and wall animator states and
 * play the wall sound. The level load is handed a 2.0 delay, and Application.Quit runs only after
 * two scaled waits, so the animations play first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

[SerializeField]
public enum MenuState
{		
		Menu,
		Results,
		Shop,
		LoadGame,
		Gold,
		ShopMaps,
		ShopBoats,
		ShopOars,
		Setings,
		Levels,
		Push_1,
		Sales,
		LoadMap,
		EveryDayBonus,
		ShopPackage,
		Merch

}

public class MenuManager : MonoBehaviour
{
		public Animator animPlayer;
		public Animator anim;
		public GameObject WindowLevelPlay;

		public List<HighScoreItem> hsList;
		public GameObject panelScore;
		
		public UnityEngine.UI.Button btnHighScore;

		void Awake ()
		{
				ClickCancelWindowLevelPlay ();
		}

		void Start ()
		{
		
				AudioHelper.Instance.PlaySound (AudioHelper.Instance.wallMove);
				SetaActivePlayer ();

				// Entering the menu begins a fresh run; GameUI.Start later folds TempScore into
				// TotalScore.
				Data.Instance.PlayerLife = 5;
				Data.Instance.TempScore = 0;
				Data.Instance.TotalScore = 0;

				InitScoreList ();
		}

		public void ClickCancelWindowLevelPlay ()
		{
		
				WindowLevelPlay.SetActive (false);
		}

		public void ClickLevelPlayButton (string nameLevel)
		{

				WindowLevelPlay.SetActive (false);
				animPlayer.SetInteger ("state", 1);
				// CloseWalls runs after 1 second, while LoadLevelDellay is given 2.0, so the walls
				// begin closing before that delay ends.
				Invoke ("CloseWalls", 1.0f);
				StartCoroutine (SceneHelper.Instance.LoadLevelDellay (nameLevel, 2.0f));
		}

		public void ClickPlayButton ()
		{
				ClickLevelPlayButton ("Level1");
		}

		public void ClickExitButton ()
		{

				animPlayer.SetInteger ("state", 2);
				StartCoroutine (AppQuit ());
		}

		IEnumerator AppQuit ()
		{

				yield return new WaitForSeconds (1.8f * Data.TimeScaleReal);
				anim.SetInteger ("state", 1);
				AudioHelper.Instance.PlaySound (AudioHelper.Instance.wallMove);
				yield return new WaitForSeconds (1.0f * Data.TimeScaleReal);
				Application.Quit ();
		}

		void InitScoreList ()
		{
		
				// hsList is indexed with the same index as the saved scores, so it needs at least
				// as many rows as there are scores, or the lookup throws.
				for (int i = HighScoreHelper.Instance.highScore.Count - 1; i >= 0; i--) {
			
						hsList [i].InitScore (HighScoreHelper.Instance.highScore [i]);
				}
		}

		public void OnClickRightArrow ()
		{
		}

		public void OnClickLeftArrow ()
		{
		}

		void SetaActivePlayer ()
		{
		}

		#region Anim
	
		void CloseWalls ()
		{
				anim.SetInteger ("state", 1);
				AudioHelper.Instance.PlaySound (AudioHelper.Instance.wallMove);
		}

		#endregion
}
