/*
 * Toggles the global sound setting from a button. Each click flips Settings.Instanse.isSound,
 * saves it, swaps the icon and fires UPDATE_SOUND so listeners such as TorchController can follow.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicController : MonoBehaviour
{

	public Sprite enableSound;
	public Sprite disableSound;

	Image img;
	Button btn;

	void Start ()
	{
		img = GetComponent<Image> ();
		btn = GetComponent<Button> ();

		btn.onClick.AddListener (() => OnClickBtn ());

		UpdateSoundSprite ();
	}
    
	protected void OnClickBtn ()
	{
		Settings.Instanse.isSound = !Settings.Instanse.isSound;
		DataBaseHelper.Instance.SaveSettings (Settings.Instanse.isSound);
		UpdateSoundSprite ();

		// Fired after the save, so listeners read the new flag value.
		EventManager.instance.FireEvent (EventManager.UPDATE_SOUND);
	}

	void UpdateSoundSprite ()
	{
		if (Settings.Instanse.isSound)
			img.sprite = enableSound;
		else
			img.sprite = disableSound;
	}
}
