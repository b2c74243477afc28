/*
 * Keeps a plain text log in the app's persistent data folder. Start sets the path and resets or
 * creates the file, and LogComment and LogError then append prefixed lines to it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class AndroidLog : MonoBehaviour
{
    public static AndroidLog Instance;
    private string pathFile = string.Empty;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // LogComment and LogError use this path, so they need Start to have run first.
        pathFile = Application.persistentDataPath + "//log.txt";
        if (File.Exists(pathFile))
        {
            // Overwrites any file left by an earlier run, so each run's log starts fresh.
            File.WriteAllText(pathFile, "dfgh");
        }
        else
        {
            File.Create(pathFile).Dispose();
        }
    }

    public void LogComment(string str)
    {
        // The newline comes before each entry, so the file never ends with a blank line.
        File.AppendAllText(pathFile, "\nLOG: " + str);
    }
    public void LogError(string str)
    {
        File.AppendAllText(pathFile, "\nERROR: " + str);
    }
}
