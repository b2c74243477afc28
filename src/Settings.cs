/*
 * Holds the sound toggle in a static instance, stored as JSON by DataBaseHelper.
 */
using UnityEngine;

public class Settings{

    public static Settings Instanse;

    public bool isSound;

    public Settings(bool sound)
    {
        isSound = sound;
    }
}
