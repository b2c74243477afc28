/*
 * Pickup that destroys itself after timeLife seconds of unpaused, game-scaled time; Player reads
 * typeBonus when collecting it.
 */
using System;
using UnityEngine;

public class Bonus : MonoBehaviour
{
    public Bonuses typeBonus;

    [SerializeField]
    private float timeLife = 5f;

    private void Update()
    {
        if (Data.Instance.Pause)
        {
            return;
        }
        this.timeLife -= Time.deltaTime * Data.TimeScaleOur;
        if (this.timeLife <= 0f)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
