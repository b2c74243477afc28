/*
 * Plays its clip through AudioHelper whenever the Button on the same object is clicked; the
 * listener is added in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonClickPlaySound : MonoBehaviour
{
    private Button thisButton;
    public AudioClip clip;

    void Start ()
    {
        thisButton = GetComponent<Button>();
        thisButton.onClick.AddListener(() =>
        {
            onButtonClick();
        });
	}

    void onButtonClick()
    {
        AudioHelper.Instance.PlaySound(clip);
    }
}
