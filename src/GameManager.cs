/*
 * Serializable data types that describe a level in the Inspector: ball spawn settings, wall start
 * and move positions with a speed, and the level's time and bonuses.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BallLevel
{
    public GameObject ballPrefab;
    public Vector3 pos;
    public Vector2 velocityStart;
    public int direction;
    public bool isNullXVelocity;
}

[System.Serializable]
public class WallLevel
{
    public bool isMove;
    public Vector3 posStart;
    public Vector3 posMove;
    public float speed;
}

[System.Serializable]
public class Level
{
    public float time;
    public List<Bonuses> bonus;
}
