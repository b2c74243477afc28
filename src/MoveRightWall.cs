/*
 * Slides its wall to the right each frame and hides it once no ball is left on the watched side of
 * it. The check runs in a coroutine every half real second, and deactivating the object also stops
 * its Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveRightWall : MonoBehaviour
{
    private bool isBallStaying;
    public float speed = 0.75f;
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
                    isBallRemaining = isBallRemaining || ball.transform.position.x < transform.position.x;
                }
                else
                {
                    isBallRemaining = isBallRemaining || ball.transform.position.x > transform.position.x;
                }
            }

            if (!isBallRemaining)
            {
                gameObject.SetActive(false);
                StopCoroutine("Start");
                break;
            }
            yield return new WaitForSeconds(0.5f* Data.TimeScaleReal);
        }
    }

    void Update()
    {
        if(!Data.Instance.Pause)
        if (transform.position.x > -9)
        {
            // Slow motion leaves the speed unchanged: halved deltaTime times a TimeScaleOur of 2
            // still gives 0.75 units per real second. The wall stays still while paused or once x
            // is -9 or less.
            transform.position += Vector3.right * speed * Time.deltaTime* Data.TimeScaleOur;
        }
    }
}
