/*
 * Hero shield. SetOnSchield shows it at full opacity and sets isSchield, which Player checks to
 * absorb a ball hit. SetOffSchield starts a fade during which the sprite flickers. isSchield stays
 * true until schieldLastTime scaled seconds have passed.
 */
using UnityEngine;

public class PlayerSchield : MonoBehaviour
{
    public bool isSchield;

    public GameObject schieldGO;

    public SpriteRenderer schieldSpriteRenderer;

    public float schieldLastTime = 3f;

    private float _timer;

    private bool _isSetOff;

    private void Start()
    {
        this._isSetOff = false;
    }

    private void Update()
    {
        if (this._isSetOff)
        {
            this._timer += Time.deltaTime * Data.TimeScaleOur;
            // Alpha drops by 1 per scaled second and snaps back to 0.95 at 0.4, giving a flicker:
            // 0.9 reaches 0.4 in 0.5 s.
            this.schieldSpriteRenderer.color = new Color(this.schieldSpriteRenderer.color.r, this.schieldSpriteRenderer.color.g, this.schieldSpriteRenderer.color.b, this.schieldSpriteRenderer.color.a - Time.deltaTime * Data.TimeScaleOur);
            if (this.schieldSpriteRenderer.color.a <= 0.4f)
            {
                this.schieldSpriteRenderer.color = new Color(this.schieldSpriteRenderer.color.r, this.schieldSpriteRenderer.color.g, this.schieldSpriteRenderer.color.b, 0.95f);
            }
            if (this._timer > this.schieldLastTime)
            {
                this.isSchield = false;
                this.schieldGO.SetActive(false);
                this._isSetOff = false;
            }
        }
    }

    public void SetOnSchield()
    {
        AudioHelper.Instance.PlaySound(AudioHelper.Instance.shield_1);
        this.schieldSpriteRenderer.color = new Color(this.schieldSpriteRenderer.color.r, this.schieldSpriteRenderer.color.g, this.schieldSpriteRenderer.color.b, 1f);
        // A new shield picked up mid-fade cancels the fade and restarts the timer.
        this._isSetOff = false;
        this._timer = 0f;
        this.schieldGO.SetActive(true);
        this.isSchield = true;
    }

    public void SetOffSchield()
    {
        // Only a hit on a fully opaque shield plays the sound; later hits during the fade neither
        // replay it nor reset the timer.
        if (this.schieldSpriteRenderer.color.a >= 1f)
        {
            AudioHelper.Instance.PlaySound(AudioHelper.Instance.shield_2);
            this.schieldSpriteRenderer.color = new Color(this.schieldSpriteRenderer.color.r, this.schieldSpriteRenderer.color.g, this.schieldSpriteRenderer.color.b, 0.9f);
        }
        this._isSetOff = true;
    }
}
