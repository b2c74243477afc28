/*
 * Loading screen. A fill bar tracks game-scaled time up to 6.3 s and then loads the "Menu" scene.
 * Meanwhile the Start coroutine plays a short intro and switches on the listed character animators
 * one by one in random order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameLoading : MonoBehaviour
{
    public Image loadBarImg;

    private float loadTime = 6.3f;

    private float timer;

    public List<Animator> charactersAnimator;

    public Animator characterAnimator;

    private IEnumerator Start()
    {
        this.loadBarImg.fillAmount = 0f;
        // All listed animators start disabled and are woken later in the loop.
        this.charactersAnimator.ForEach(delegate (Animator x)
        {
            x.enabled = false;
        });
        yield return new WaitForSeconds(2.9f);
        this.characterAnimator.SetInteger("state", 1);
        yield return new WaitForSeconds(0.5f);
        while (true)
        {
            if (this.charactersAnimator.Count != 0)
            {
                // Each picked animator is removed from the list, so each is enabled exactly once,
                // 0.15 s apart, and the loop ends when the list is empty.
                int index = UnityEngine.Random.Range(0, this.charactersAnimator.Count);
                this.charactersAnimator[index].enabled = true;
                this.charactersAnimator[index].speed = 1.25f;
                this.charactersAnimator.RemoveAt(index);
                yield return new WaitForSeconds(0.15f);
            }
            else
            {
                break;
            }
        }
    }

    private void Update()
    {
        if (this.timer < this.loadTime)
        {
            this.timer += Time.deltaTime * Data.TimeScaleOur;
            // Example: after 3.15 scaled seconds the bar is half filled.
            this.loadBarImg.fillAmount = this.timer / this.loadTime;
            // Checked inside the outer branch, so the scene load is requested only on the frame
            // the timer crosses the limit.
            if (this.timer >= this.loadTime)
            {
                SceneManager.LoadScene("Menu");
            }
        }
    }
}
