/*
 * Runs a turret that shoots a bullet on each TURRET_FIRE event unless the player is inside its
 * trigger; in that case it fires CATCH_TURRET and removes itself instead. Trigger enter and exit
 * keep the player flag current. The turret also removes itself once the current bonus is one of
 * three kinds.
 */
using UnityEngine;

public class TurretController : MonoBehaviour
{
    public GameObject turretBullet;

    public Transform spawnPosition;

    private bool isTriggeredPlayer;

    /// <summary>
    /// Kept in a field so OnDisable unregisters the same delegate.
    /// </summary>
    private EventManager.EventWrapper turretFireEvent;

    private void OnEnable()
    {
        turretFireEvent = new EventManager.EventWrapper((MyEvent myEvent) =>
        {
            Fire();
        });
        EventManager.instance.Listen(EventManager.TURRET_FIRE, turretFireEvent);
    }

    void OnDisable()
    {
        EventManager.instance.DestroyListener(EventManager.TURRET_FIRE, turretFireEvent);
    }
    void Start ()
    {
        isTriggeredPlayer = false;
    }
	
	void Update ()
    {
		// Checked every frame, so the turret is gone within a frame of one of these bonuses
		// becoming current.
		if(ManagerGame.instance.currentBonus == Bonuses.ConventionalBoom 
            || ManagerGame.instance.currentBonus == Bonuses.Spring 
            || ManagerGame.instance.currentBonus == Bonuses.BoomWithSpikes)
        {
            Destroy(gameObject);
        }
	}

    #region Collision
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == Tags.PLAYER)
        {
            isTriggeredPlayer = true;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == Tags.PLAYER)
        {
            isTriggeredPlayer = false;
        }
    }
    #endregion
    private void Fire()
    {
        if (!isTriggeredPlayer)
        {
           Instantiate(turretBullet, spawnPosition.position, Quaternion.identity);
        }
        else
        {
            EventManager.instance.FireEvent(EventManager.CATCH_TURRET);
            Destroy(gameObject);
        }
    }
}
