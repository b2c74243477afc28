using UnityEngine;

/// <summary>
/// A door wall: it rests at speed 0 and moves up or down at speed units per second once a door
/// controller sets one.
/// </summary>
public class WallTopDown : MonoBehaviour
{
    public float speed;

    void Update()
    {
        // Frozen while paused, and scaled like MoveRightWall's slide.
        if (!Data.Instance.Pause)
        {
            transform.position += Vector3.up * speed * Time.deltaTime * Data.TimeScaleOur;
        }
    }
}
