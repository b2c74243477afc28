/*
 * Picks the background sprite for the current level when the scene starts. It reads
 * SceneHelper.CURRENT_LEVEL_NAME and assigns one entry of listBackSpr to backImg.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BackGroundController : MonoBehaviour {

    public Image backImg;
    /// <summary>
    /// Filled in the Inspector, and it must hold at least 16 sprites because the highest index read
    /// is 15.
    /// </summary>
    public List<Sprite> listBackSpr;

    private void Start()
    {
        // The match is on the exact string, so a name not listed here, such as one with different
        // case, leaves the image's current sprite in place.
        switch (SceneHelper.CURRENT_LEVEL_NAME)
        {
            // Several levels share a background: Level1, Level2 and Level5 use index 0, and
            // Level13 and Level25 use index 5.
            case "Level1":
            case "Level2":
                backImg.sprite = listBackSpr[0];
                break;
            case "Level3":
            case "Level4":
                backImg.sprite = listBackSpr[2];
                break;
            case "Level5":
                backImg.sprite = listBackSpr[0];
                break;
            case "Level6":
                backImg.sprite = listBackSpr[3];
                break;
            case "Level7":
            case "Level8":
                // Indexes are not in level order, so moving a sprite in the list changes the
                // background of every level that uses it.
                backImg.sprite = listBackSpr[11];
                break;
            case "Level9":
            case "Level10":
                backImg.sprite = listBackSpr[13];
                break;
            case "Level11":
            case "Level12":
                backImg.sprite = listBackSpr[14];
                break;
            case "Level13":
                backImg.sprite = listBackSpr[5];
                break;
            case "Level14":
            case "Level15":
                backImg.sprite = listBackSpr[6];
                break;
            case "Level16":
                backImg.sprite = listBackSpr[12];
                break;
            case "Level17":
                backImg.sprite = listBackSpr[10];
                break;
            case "Level18":
            case "Level19":
                backImg.sprite = listBackSpr[4];
                break;
            case "Level20":
            case "Level21":
                backImg.sprite = listBackSpr[15];
                break;
            case "Level22":
            case "Level23":
                backImg.sprite = listBackSpr[9];
                break;
            case "Level24":
                backImg.sprite = listBackSpr[8];
                break;
            case "Level25":
                backImg.sprite = listBackSpr[5];
                break;

             }
    }
}
