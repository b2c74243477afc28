/*
 * Plays game sound effects through one shared AudioSource and keeps its volume in step with the
 * sound setting. Instance is set in Awake, so the last AudioHelper to wake is the one other code
 * reaches. Start then applies the current setting, which must already be loaded into
 * Settings.Instanse.
 */
using UnityEngine;

public class AudioHelper : MonoBehaviour
{
    private static AudioHelper _instance;

    [Header("Game Play Music")]
    public AudioClip levelComplate;
    public AudioClip timeIsOver;
    public AudioClip shotInHero;
    public AudioClip simpleShootHero;
    public AudioClip springShootHero;
    public AudioClip ballBrocken_1;
    public AudioClip ballBrocken_2;
    public AudioClip shield_1;
    public AudioClip shield_2;
    public AudioClip turretShot;
    public AudioClip turretPaste;
    public AudioClip pricklWall;
    public AudioClip wallMove;

    [Header ("Game UI Music")]
    public AudioClip boomBubleInLoading;

    public AudioSource soundSource;

    public static AudioHelper Instance
    {
        get { return _instance; }
        set { _instance = value; }
    }
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        UpdateAudioStats();
    }

    #region Audio

    public void UpdateAudioStats()
    {
        // Volume is either full or silent. DataBaseHelper.SaveSettings calls this again after the
        // setting changes.
        soundSource.volume = Settings.Instanse.isSound ? 1 : 0;
    }

    public void PlaySound(AudioClip clip)
    {
        // PlayOneShot lets clips overlap on the source instead of replacing the one playing.
        if (Settings.Instanse.isSound)
            soundSource.PlayOneShot(clip);
    }
    #endregion
}

[System.Serializable]
public class AudioHolder
{
    public string name;
    public AudioClip clip;
}
