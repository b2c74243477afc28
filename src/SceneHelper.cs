using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes after a delay and keeps the name of the scene now loaded. Build order: Loading 0,
/// Menu 1, Level1..Level25 2..26.
/// </summary>
public class SceneHelper : MonoBehaviour
{
    private static SceneHelper _instance;

    public static string CURRENT_LEVEL_NAME = string.Empty;

    public static SceneHelper Instance
    {
        get { return _instance; }
        set { _instance = value; }
    }

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// sceneLoaded comes before the new scene's Start, so every script reads the new name there.
    /// </summary>
    void OnEnable()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        CURRENT_LEVEL_NAME = scene.name;
    }

    public IEnumerator LoadLevelDellay(string name, float delay)
    {
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene(name);
    }

    public IEnumerator LoadNextLevelDellay(float delay)
    {
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
