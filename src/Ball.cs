/*
 * Drives one bouncing ball. Start launches it with a horizontal sign that the Coef setter can
 * change first. OnCollisionEnter2D relaunches it off the bottom wall and tracks which way it
 * should head next. A bullet trigger, a top-wall hit or the Q key runs BulletCollision, which may
 * drop a bonus before Split replaces the ball with child balls. Listeners registered in OnEnable
 * and removed in OnDisable freeze the ball with the global pause and hide it when a different ball
 * hits the player.
 */
using System;
using UnityEngine;

public class Ball : MonoBehaviour
{
    /// <summary>
    /// Horizontal sign (+1, -1 or 0) applied only when relaunching off the bottom wall; side
    /// contacts flip it.
    /// </summary>
    [SerializeField]
    private int direction = 1;

    /// <summary>
    /// Added to Data.Instance.TempScore whenever this ball breaks, whether or not it splits.
    /// </summary>
    public int ScoreBall;

    /// <summary>
    /// Prefab for the smaller balls Split spawns; when null this ball breaks without splitting and
    /// SpawmBonus never drops anything for it.
    /// </summary>
    public GameObject childBall;

    private Rigidbody2D _rigidbody2DBall;

    public float velocityX;

    public float velocityY;

    public float startVelocityX;

    public float startVelocityY;

    [SerializeField]
    private int _coefX = 1;

    public GameObject destroyedGO;

    private Vector3 _pos;

    private EventManager.EventWrapper updatePauseEvent;

    private EventManager.EventWrapper hideAllBallEvent;

    private EventManager.EventWrapper decelerateEvent;

    /// <summary>
    /// Split spawns two children when this is at most 3, adds a third middle child when it is
    /// exactly 3, and spawns none above 3.
    /// </summary>
    public int _countCreateNextBall = 2;

    [SerializeField]
    public int Coef
    {
        // Sets both the launch sign and the bounce sign; Split assigns it right after Instantiate,
        // before the child's Start, so StartBall already uses the new value.
        set
        {
            this._coefX = value;
            this.direction = value;
        }
    }

    private void OnEnable()
    {
        this.updatePauseEvent = new EventManager.EventWrapper(delegate(MyEvent myEvent)
        {
            this.PauseBall();
        });
        EventManager.instance.Listen(EventManager.UPDATE_PAUSE, this.updatePauseEvent);

        // Every ball except the one passed as the parameter stops simulating, loses its collider
        // and stops rendering, so only the ball that hit the player stays visible.
        this.hideAllBallEvent = new EventManager.EventWrapper(delegate(MyEvent myEvent)
        {
            GameObject b = (GameObject)myEvent.parameter;
            if (base.gameObject != b)
            {
                this._rigidbody2DBall.simulated = false;
                base.gameObject.GetComponent<Collider2D>().enabled = false;
                base.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        });
        EventManager.instance.Listen(EventManager.HIDE_ALL_BALLS, this.hideAllBallEvent);

        this.decelerateEvent = new EventManager.EventWrapper(delegate(MyEvent myEvent)
        {
        });
        EventManager.instance.Listen(EventManager.BALL_DESELERATE, this.decelerateEvent);
    }

    private void OnDisable()
    {
        EventManager.instance.DestroyListener(EventManager.UPDATE_PAUSE, this.updatePauseEvent);
        EventManager.instance.DestroyListener(EventManager.HIDE_ALL_BALLS, this.hideAllBallEvent);
        EventManager.instance.DestroyListener(EventManager.BALL_DESELERATE, this.decelerateEvent);
    }

    private void Awake()
    {
        this._rigidbody2DBall = base.GetComponent<Rigidbody2D>();
    }

    private void Start()
    {
        this.StartBall();
    }

    private void Update()
    {
        // Each ball checks this every frame, so one Q press breaks all current balls as bullet
        // hits would.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            this.BulletCollision();
        }
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == Tags.WALL_COLLIDER_TOP)
        {
            // Velocity is cleared before breaking; the combo text is shown for top-wall hits.
            this._rigidbody2DBall.velocity = Vector2.zero;
            this.BulletCollision();
            GameUI.Instance.ShowComboText();
        }
        // Bottom-wall hits override the physics bounce with a fixed velocity, so each bounce
        // leaves with velocityX signed by direction and velocityY.
        if (col.gameObject.tag == Tags.WALL_COLLIDER_BOTTOM)
        {
            this._rigidbody2DBall.velocity = Vector2.zero;
            this._rigidbody2DBall.velocity = new Vector2(this.direction * this.velocityX, this.velocityY);
        }
        else if (SceneHelper.CURRENT_LEVEL_NAME == "Level17" || SceneHelper.CURRENT_LEVEL_NAME == "Level21")
        {
            // In these two levels any other contact flips direction, wherever the other collider
            // sits.
            this.direction *= -1;
        }
        else
        {
            // Direction flips only when the other collider's centre is on the side the ball heads
            // toward: a ball at x=0 with direction +1 touching something at x=5 turns to -1, while
            // touching something at x=-5 keeps +1.
            if (col.transform.position.x > base.transform.position.x && this.direction > 0)
            {
                this.direction *= -1;
            }
            if (col.transform.position.x < base.transform.position.x && this.direction < 0)
            {
                this.direction *= -1;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == Tags.BULLET)
        {
            this.BulletCollision();
        }
    }

    private void PauseBall()
    {
        // Called from StartBall as well, so a ball spawned during a pause starts frozen.
        this._rigidbody2DBall.simulated = !Data.Instance.Pause;
    }

    private void StartBall()
    {
        this.PauseBall();
        // Example: _coefX -1 with startVelocityX 2 launches at x = -2.
        this._rigidbody2DBall.velocity = new Vector2(this._coefX * this.startVelocityX, this.startVelocityY);
    }

    private void BulletCollision()
    {
        this.SpawmBonus();
        this.Split();
    }

    public void Split()
    {
        if (this.childBall != null)
        {
            this._pos = base.gameObject.transform.position;
            if (this._countCreateNextBall <= 3)
            {
                // The left child keeps its prefab's serialized coefficient; the right child gets
                // -1 so the pair starts moving apart. They are offset 0.1 to either side.
                UnityEngine.Object.Instantiate<GameObject>(this.childBall, new Vector3(this._pos.x - 0.1f, this._pos.y, this._pos.z), Quaternion.identity);
                GameObject rightBall = UnityEngine.Object.Instantiate<GameObject>(this.childBall, new Vector3(this._pos.x + 0.1f, this._pos.y, this._pos.z), Quaternion.identity);
                AudioHelper.Instance.PlaySound(AudioHelper.Instance.ballBrocken_2);
                rightBall.GetComponent<Ball>().Coef = -1;
                if (this._countCreateNextBall == 3)
                {
                    GameObject middleBall = UnityEngine.Object.Instantiate<GameObject>(this.childBall, this._pos, Quaternion.identity);
                    // Coef 0 gives the middle child zero horizontal launch and bounce speed.
                    middleBall.GetComponent<Ball>().Coef = 0;
                }
            }
        }
        else
        {
            AudioHelper.Instance.PlaySound(AudioHelper.Instance.ballBrocken_1);
        }
        // Score, break effect and destruction happen on every break, including when no children
        // spawn.
        Data.Instance.TempScore += this.ScoreBall;
        UnityEngine.Object.Instantiate<GameObject>(this.destroyedGO, base.transform.position, base.transform.rotation);
        UnityEngine.Object.Destroy(base.gameObject);
    }

    private void SpawmBonus()
    {
        // Range on ints excludes the upper bound, so rolls run 0 to 100; with bonusDropPercents
        // 50, a drop happens on 51 of the 101 rolls.
        if (UnityEngine.Random.Range(0, 101) > ManagerGame.instance.bonusDropPercents)
        {
            return;
        }
        if (ManagerGame.instance.level != null && ManagerGame.instance.level.bonus.Count > 0 && this.childBall != null)
        {
            // Picks uniformly from the level's bonus list.
            int index = UnityEngine.Random.Range(0, ManagerGame.instance.level.bonus.Count);
            GameObject bonus = Data.Instance.GetBonus(ManagerGame.instance.level.bonus[index]);
            UnityEngine.Object.Instantiate<GameObject>(bonus, base.transform.position, Quaternion.identity);
        }
    }
}
