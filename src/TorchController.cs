/*
 * Makes one audio source follow the sound setting. The volume is applied once at Start and again
 * on each UPDATE_SOUND event while the object is enabled.
 */
using UnityEngine;

public class TorchController : MonoBehaviour
{

	public AudioSource soundSource;

	EventManager.EventWrapper updateSound;
	
	void OnEnable ()
	{
		updateSound = new EventManager.EventWrapper (delegate(MyEvent myEvent) {
			UpdateAudioStats ();
		});
		EventManager.instance.Listen (EventManager.UPDATE_SOUND, updateSound);
	}

	void OnDisable ()
	{
		EventManager.instance.DestroyListener (EventManager.UPDATE_SOUND, updateSound);
	}

	// Use this for initialization
	void Start ()
	{
		UpdateAudioStats ();

	}
		
	public void UpdateAudioStats ()
	{
		// Volume is either full or silent, with no levels in between.
		soundSource.volume = Settings.Instanse.isSound ? 1 : 0;
	}
}
