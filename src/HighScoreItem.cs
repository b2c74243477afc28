/*
 * Shows one high score entry's date and score in two Text fields; MenuManager fills each row
 * through InitScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreItem : MonoBehaviour
{
	
	public Text dateTxt;
	public Text scoreTxt;

	Image backScoreLine;

	// Use this for initialization
	void Start ()
	{
		backScoreLine = gameObject.GetComponent<Image> ();
	}

	public void InitScore (HighScoreHelper.HighScore hs)
	{
		dateTxt.text = hs.date;
		scoreTxt.text = hs.score.ToString ();
	}
}
