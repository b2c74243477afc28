/*
 * Removes its GameObject after timeToDestroy seconds, or never by timer when that is zero;
 * DestoryByAnim removes it immediately.
 */
using System;
using UnityEngine;

public class SelfDestroy : MonoBehaviour
{
    public float timeToDestroy;

    private void Start()
    {
        if (this.timeToDestroy != 0f)
        {
            UnityEngine.Object.Destroy(base.gameObject, this.timeToDestroy);
        }
    }

    public void DestoryByAnim()
    {
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
