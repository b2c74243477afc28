/*
 * Opens one or two walls once no ball is left on the watched side of the first wall. A coroutine
 * started from Start polls every ball by tag every half real second; when none remains, it sets
 * the wall speeds and ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorController : MonoBehaviour
{
    public List<WallTopDown> walls;
    private bool isBallStaying;
    public bool IsLeftCheck = true;

    IEnumerator Start()
    {
        while (true)
        {
            GameObject[] balls = GameObject.FindGameObjectsWithTag(Tags.BALL);
            bool isBallRemaining = false;
            foreach (var ball in balls)
            {
                if (IsLeftCheck)
                {
                    isBallRemaining = isBallRemaining || ball.transform.position.x < walls[0].transform.position.x;
                }
                else
                {
                    isBallRemaining = isBallRemaining || ball.transform.position.x > walls[0].transform.position.x;
                }
            }

            if (!isBallRemaining)
            {
                // Only a list of one or two walls gets speeds. With no balls at all in the scene,
                // the door opens on the first check.
                if (walls.Count == 1)
                {
                    walls[0].speed = -5;
                }
                if (walls.Count == 2)
                {
                    walls[0].speed = -5;
                    walls[1].speed = 5;
                }
                StopCoroutine("Start");
                break;
            }
            yield return new WaitForSeconds(0.5f * Data.TimeScaleReal);
        }
    }
}
