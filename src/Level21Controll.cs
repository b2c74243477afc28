/*
 * Spawner for a level where balls keep arriving. After 3.5 s, and every 5 s after that (both
 * multiplied by Data.TimeScaleReal), it drops a random ball prefab at the left or right spawn
 * point, up to four balls in total.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level21Controll : MonoBehaviour
{
    public Transform spawnLeftTrs;

    public Transform spawnRightTrs;

    public List<GameObject> ballPrefab;

    private int ballsToSpawn = 4;

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(3.5f * Data.TimeScaleReal);
        while (true)
        {
            this.SpawnBall();
            yield return new WaitForSeconds(5f * Data.TimeScaleReal);
        }
    }

    public void SpawnBall()
    {
        // After the fourth spawn the coroutine keeps ticking but returns here each time.
        if (this.ballsToSpawn <= 0)
        {
            return;
        }
        this.ballsToSpawn--;
        int index = UnityEngine.Random.Range(0, this.ballPrefab.Count);
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            UnityEngine.Object.Instantiate<GameObject>(this.ballPrefab[index], this.spawnLeftTrs.position, Quaternion.identity);
        }
        else
        {
            GameObject ball = UnityEngine.Object.Instantiate<GameObject>(this.ballPrefab[index], this.spawnRightTrs.position, Quaternion.identity);
            // Negated on the new instance before its Start runs, so a right-side ball launches and
            // bounces with the opposite horizontal sign from its prefab.
            ball.GetComponent<Ball>().startVelocityX *= -1f;
            ball.GetComponent<Ball>().velocityX *= -1f;
        }
    }
}
