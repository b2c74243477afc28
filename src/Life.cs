/*
 * Displays one life slot by swapping its UI Image sprite between two assigned sprites according to
 * a flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Life : MonoBehaviour
{
    Image image;
    public Sprite notLife;
    public Sprite yesLife;

    public int ID;
    public bool isLife = true;

    void Awake()
    {
        // Needs an Image on the same GameObject, because SetLifeSprite writes through this cached
        // reference.
        image = GetComponent<Image>();
    }

    public void SetLifeSprite(bool value)
    {
        isLife = value;
        if (isLife)
        {
            image.sprite = yesLife;
        }
        else
        {
            image.sprite = notLife;
        }
    }

}
