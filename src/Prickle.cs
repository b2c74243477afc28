/*
 * Spiked object that ManagerGame activates at a chain's position. Each enable restores a 2 s life.
 * A ball touching it, or the life running out, lets the hero shoot again and deactivates the
 * object through SetUpPricle(false).
 */
using UnityEngine;

public class Prickle : MonoBehaviour
{
    public bool isCollided;

    public float timeLife = 2f;

    private void OnEnable()
    {
        this.timeLife = 2f;
        this.isCollided = false;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == Tags.BALL)
        {
            this.isCollided = true;
            this.PlayerCanFire();
        }
    }

    private void Update()
    {
        if (this.timeLife > 0f)
        {
            this.timeLife -= Time.deltaTime * Data.TimeScaleOur;
        }
        else
        {
            this.PlayerCanFire();
        }
    }

    private void PlayerCanFire()
    {
        EventManager.instance.FireEvent(EventManager.PLAYER_FIRE_AVALIABLE, true);
        // Moves the prickle to its own position, then deactivates it, which stops Update until the
        // next enable.
        ManagerGame.instance.SetUpPricle(false, base.transform.position);
    }
}
