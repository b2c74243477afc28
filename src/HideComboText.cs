/*
 * Hides its own object 1.5 seconds, multiplied by Data.TimeScaleReal, after each enable; disabling
 * it first cancels the pending hide.
 */
using UnityEngine;
using System.Collections;

public class HideComboText : MonoBehaviour
{

	void OnEnable ()
	{
		StartCoroutine (HideText ());
	}

	void OnDisable ()
	{
		StopAllCoroutines ();
	}

	IEnumerator HideText ()
	{
		yield return new WaitForSeconds (1.5f * Data.TimeScaleReal);
		gameObject.SetActive (false);
	}
}
