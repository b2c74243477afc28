/*
 * Player projectile that rises at speed until it meets the top wall or a ball. The Bonuses value
 * passed to Init chooses the outcome. Most endings fire PLAYER_FIRE_AVALIABLE so the hero can
 * shoot again; a spiked shot hitting the top wall instead places the prickle, which restores
 * firing later.
 */
using System;
using UnityEngine;

public class Chain : MonoBehaviour
{
    private bool _isMove;

    private BoxCollider2D _col2D;

    public Bonuses currentBonus;

    public float speed = 2f;

    private void Start()
    {
        this._col2D = base.GetComponent<BoxCollider2D>();
        this._col2D.enabled = true;
        this._isMove = true;
    }

    /// <summary>
    /// Player calls this right after Instantiate, before Start runs.
    /// </summary>
    public void Init(Bonuses b)
    {
        this.currentBonus = b;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Compares the other object's name, not its tag.
        if (col.gameObject.name == Tags.WALL_COLLIDER_TOP)
        {
            if (this.currentBonus == Bonuses.BoomWithSpikes)
            {
                ManagerGame.instance.SetUpPricle(true, base.transform.position);
                UnityEngine.Object.Destroy(base.gameObject);
            }
            else
            {
                EventManager.instance.FireEvent(EventManager.PLAYER_FIRE_AVALIABLE, true);
                this._isMove = false;
                // Stops moving but lingers 0.12 s before removal.
                UnityEngine.Object.Destroy(base.gameObject, 0.12f);
            }
        }
        if (col.gameObject.tag == Tags.BALL)
        {
            if (this.currentBonus == Bonuses.ConventionalBoom)
            {
                this._isMove = false;
                // The collider is turned off at once so this chain cannot trigger again during its
                // 0.06 s removal delay.
                this._col2D.enabled = false;
                UnityEngine.Object.Destroy(base.gameObject, 0.06f);
            }
            if (this.currentBonus == Bonuses.BoomWithSpikes)
            {
                ManagerGame.instance.SetUpPricle(false, base.transform.position);
                UnityEngine.Object.Destroy(base.gameObject);
            }
            EventManager.instance.FireEvent(EventManager.PLAYER_FIRE_AVALIABLE, true);
        }
    }

    private void Update()
    {
        if (this._isMove)
        {
            base.transform.localPosition += Vector3.up * Time.deltaTime * Data.TimeScaleOur * this.speed;
        }
    }
}
