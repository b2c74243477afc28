/*
 * Sets four walls moving, at alternating speeds of -3 and 3, once no ball is left strictly between
 * x = -6 and 6. It checks once per real second and needs at least four walls in the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorController15Lvl : MonoBehaviour
{
    public List<WallTopDown> walls;

    IEnumerator Start()
    {
        while (true)
        {
            GameObject[] balls = GameObject.FindGameObjectsWithTag(Tags.BALL);
            bool isBallRemaining = false;
            foreach (var ball in balls)
            {
                isBallRemaining = isBallRemaining || (ball.transform.position.x < 6 && ball.transform.position.x>-6);
            }

            if (!isBallRemaining)
            {
                walls[0].speed = -3;
                walls[1].speed = 3;
                walls[2].speed = -3;
                walls[3].speed = 3;
                StopCoroutine("Start");
                break;
            }
            yield return new WaitForSeconds(1 * Data.TimeScaleReal);
        }
    }
}
