/*
 * Saves and loads the player's score, last level and sound setting through PlayerPrefs under fixed
 * string keys. Settings are loaded in Awake so that Settings.Instanse is set before Start methods
 * such as AudioHelper's read it. The total score is written again when the application quits.
 */
using System.Text;
using UnityEngine;

public class DataBaseHelper : MonoBehaviour
{
    private static DataBaseHelper _instance;

    string SETTINGS_KEY = "SETTINGS_KEY";
    string SCORE_KEY = "SCORE_KEY";
    string LAST_LEVEL_KEY = "LAST_LEVEL_KEY";

    public static DataBaseHelper Instance
    {
        get { return _instance; }
        set { _instance = value; }
    }

    void Awake()
    {
        Instance = this;
        GetSettings();
    }

    void Start()
    {

    }

    void OnApplicationQuit()
    {
        SaveScore();
    }

    #region save/get methods
    public void SaveScore()
    {
        PlayerPrefs.SetInt(SCORE_KEY, Data.Instance.TotalScore);
        print("SAVED SCORE " + Data.Instance.TotalScore);
    }

    public void SaveLastLevel(int id)
    {
        PlayerPrefs.SetInt(LAST_LEVEL_KEY, id);
    }

    public void SaveSettings(bool _isSound)
    {
        // The setting is replaced, stored as JSON, then pushed to the audio volume, so the change
        // is heard at once.
        Settings.Instanse = new Settings(_isSound);
        PlayerPrefs.SetString(SETTINGS_KEY, JsonUtility.ToJson(Settings.Instanse));
        AudioHelper.Instance.UpdateAudioStats();
    }

    public void GetScore()
    {
        Data.Instance.TotalScore = PlayerPrefs.GetInt(SCORE_KEY, 0);
    }

    public void GetSettings()
    {
        string settings = PlayerPrefs.GetString(SETTINGS_KEY, string.Empty);
        if (settings != string.Empty)
        {
            Settings.Instanse = JsonUtility.FromJson<Settings>(settings);
        }
        else
        {
            Settings.Instanse = new Settings(true);
        }
    }

    public int GetLastLevel()
    {
        // With nothing saved yet, the level defaults to 2.
        return PlayerPrefs.GetInt(LAST_LEVEL_KEY, 2);
    }

    #endregion


}
