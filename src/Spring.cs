/*
 * Moves a spring shot upward while it grows, until it touches the top wall collider (found by
 * name) or a ball. Either hit stops it and disables its collider so it cannot trigger again. It is
 * then destroyed after 0.1 s, and PLAYER_FIRE_AVALIABLE is fired with true.
 */
using UnityEngine;

public class Spring : MonoBehaviour
{
    private bool _isMove;
    private CapsuleCollider2D _col2D;

    public float speed = 2;
    public float scaleFactorX = 1.2f;
    public float scaleFactorY = 0.6f;

    void Start ()
    {
        _col2D = GetComponent<CapsuleCollider2D>();
        _col2D.enabled = true;
        _isMove = true;
    }
	
	void Update ()
    {
        if(_isMove)
        {
            // At speed 2 it rises 2 units per real second whether slowed or not, since
            // TimeScaleOur offsets a halved deltaTime.
            transform.localPosition += Vector3.up * Time.deltaTime*Data.TimeScaleOur * speed;
            // Scale grows per second, scaled like the movement, so it keeps pace at any frame rate.
            transform.localScale += new Vector3(scaleFactorX, scaleFactorY, 0) * Time.deltaTime*Data.TimeScaleOur;
        }
	}

    #region Collision
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.name == Tags.WALL_COLLIDER_TOP)
        {
            EventManager.instance.FireEvent(EventManager.PLAYER_FIRE_AVALIABLE, true);
            _isMove = false;
            _col2D.enabled = false;
            Destroy(gameObject, 0.1f);
        }

        if (col.gameObject.tag == Tags.BALL)
        {
            _isMove = false;
            _col2D.enabled = false;
            Destroy(gameObject, 0.1f);
            EventManager.instance.FireEvent(EventManager.PLAYER_FIRE_AVALIABLE, true);
        }
    }
    #endregion
}
