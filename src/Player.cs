/*
 * Controls the hero. OnClickDown and OnClickUp set a signed movement that FixedUpdate applies.
 * OnClickFire and FireEvent spawn a shot or work the turret, and collisions collect bonuses or
 * kill the hero. Firing is gated by isAttackAvaliable: a shot clears it, and PLAYER_FIRE_AVALIABLE
 * (fired by Chain and Prickle) or CATCH_TURRET sets it again. SetAnimValue records a pending
 * animator state that SetAnim pushes every Update: 0 still, 1 firing, 2 moving right, 3 moving
 * left, 4 dead.
 */
using System;
using UnityEngine;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Becomes true on a fatal ball hit or top-wall hit and is never cleared here.
    /// </summary>
    public bool Death
    {
        get
        {
            return this.isDeath;
        }
    }

    private void OnEnable()
    {
        this.playerFireAvaliable = new EventManager.EventWrapper(delegate(MyEvent myEvent)
        {
            // The parameter must be a bool; Chain and Prickle send true.
            this.isAttackAvaliable = (bool)myEvent.parameter;
        });
        EventManager.instance.Listen(EventManager.PLAYER_FIRE_AVALIABLE, this.playerFireAvaliable);

        this.catchTurretEvent = new EventManager.EventWrapper(delegate(MyEvent myEvent)
        {
            // A returned turret is back in hand and can be placed again.
            this.isTurretInHands = true;
            this.isAttackAvaliable = true;
        });
        EventManager.instance.Listen(EventManager.CATCH_TURRET, this.catchTurretEvent);
    }

    private void OnDisable()
    {
        EventManager.instance.DestroyListener(EventManager.PLAYER_FIRE_AVALIABLE, this.playerFireAvaliable);
        EventManager.instance.DestroyListener(EventManager.CATCH_TURRET, this.catchTurretEvent);
    }

    private void Start()
    {
        this.isTurretInHands = false;
        this.rigidbody2Dplayer = base.GetComponent<Rigidbody2D>();
        this.col2D = base.GetComponent<Collider2D>();
        this.animator = base.GetComponent<Animator>();
        this.halloBlackSprite.SetActive(false);
        this.playerSchield = base.GetComponent<PlayerSchield>();
        // The ignore applies to the whole physics world, not just this object.
        Physics2D.IgnoreLayerCollision(8, 12);
        if (ManagerGame.instance.currentBonus == Bonuses.ConventionalBoom)
        {
            // Picks the arrow prefab when the level starts with the plain shot.
            this.currentBullet = this.arrowBullet;
        }
    }

    private void Update()
    {
        this.DelerateTimer();
        this.SetAnim();
    }

    private void FixedUpdate()
    {
        if (!Data.Instance.Pause)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so each physics tick
            // moves movement × step × TimeScaleOur; a paused hero stays put.
            this.rigidbody2Dplayer.MovePosition(this.rigidbody2Dplayer.position + new Vector2(this.movement * Time.deltaTime * Data.TimeScaleOur, 0f));
        }
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == Tags.BONUS)
        {
            // Each pickup applies its effect and is destroyed after the switch, including turret
            // pickups that are ignored.
            switch (col.gameObject.GetComponent<Bonus>().typeBonus)
            {
                case Bonuses.OneCoin:
                    Data.Instance.TempScore += 300;
                    break;
                case Bonuses.ThreeCoins:
                    Data.Instance.TempScore += 600;
                    break;
                // Weapon bonuses switch the shared currentBonus, swap the bullet prefab and drop
                // any turret in hand.
                case Bonuses.ConventionalBoom:
                    ManagerGame.instance.currentBonus = Bonuses.ConventionalBoom;
                    this.currentBullet = this.arrowBullet;
                    this.isTurretInHands = false;
                    break;
                case Bonuses.BoomWithSpikes:
                    ManagerGame.instance.currentBonus = Bonuses.BoomWithSpikes;
                    this.currentBullet = this.arrowBullet;
                    this.isTurretInHands = false;
                    break;
                case Bonuses.AlarmClock:
                    ManagerGame.instance.SetTimeBonus(5f);
                    break;
                case Bonuses.Dollar:
                    this.DollarCollition();
                    break;
                case Bonuses.HandHeldTurret:
                    // A turret pickup does nothing while one is held or a placed TurretController
                    // exists.
                    if (this.isTurretInHands)
                    {
                        break;
                    }
                    if (UnityEngine.Object.FindObjectsOfType<TurretController>().Length != 0)
                    {
                        break;
                    }
                    this.isAttackAvaliable = true;
                    ManagerGame.instance.currentBonus = Bonuses.HandHeldTurret;
                    this.isTurretInHands = true;
                    break;
                case Bonuses.MDeceleration:
                    // Five seconds of slowdown, counted down by DelerateTimer; the same event
                    // marks both its start and its end.
                    this.decelerateTime = 5f;
                    Data.Instance.Deceleration = true;
                    EventManager.instance.FireEvent(EventManager.BALL_DESELERATE);
                    break;
                case Bonuses.ProtectiveShield:
                    this.playerSchield.SetOnSchield();
                    break;
                case Bonuses.Spring:
                    ManagerGame.instance.currentBonus = Bonuses.Spring;
                    this.currentBullet = this.springBullet;
                    this.isTurretInHands = false;
                    break;
            }
            UnityEngine.Object.Destroy(col.gameObject);
        }
        if (col.gameObject.tag == Tags.BALL)
        {
            // Ball contacts are ignored while paused, for example after a death.
            if (Data.Instance.Pause)
            {
                return;
            }
            // The shield absorbs the hit and only starts fading; isSchield stays true during the
            // fade, so further hits are absorbed too.
            if (this.playerSchield.isSchield)
            {
                this.playerSchield.SetOffSchield();
                return;
            }
            Data.Instance.Deceleration = false;
            this.SetAnimValue(4);
            this.isDeath = true;
            AudioHelper.Instance.PlaySound(AudioHelper.Instance.shotInHero);
            if (col.gameObject.GetComponent<Rigidbody2D>() != null)
            {
                // The ball that hit is frozen and the halo sprite is shown.
                col.gameObject.GetComponent<Rigidbody2D>().simulated = false;
                this.halloBlackSprite.SetActive(true);
            }
            this.rigidbody2Dplayer.simulated = false;
            this.col2D.enabled = false;
            // Passes the hitting ball so it alone stays visible.
            EventManager.instance.FireEvent(EventManager.HIDE_ALL_BALLS, col.gameObject);
            // GAME_OVER with ballCollision fires only while more than one life remains; the life
            // is decremented and the game paused either way.
            if (Data.Instance.PlayerLife > 1)
            {
                EventManager.instance.FireEvent(EventManager.GAME_OVER, Enums.GameOverType.ballCollision);
            }
            Data.Instance.PlayerLife--;
            Data.Instance.Pause = true;
        }
        if (col.gameObject.tag == Tags.WALL_COLLIDER_TOP)
        {
            this.SetAnimValue(4);
            this.isDeath = true;
            AudioHelper.Instance.PlaySound(AudioHelper.Instance.shotInHero);
            col.gameObject.GetComponent<Rigidbody2D>().simulated = false;
        }
    }

    public void SetIdle()
    {
        this.animator.SetInteger("state", 0);
    }

    private void DelerateTimer()
    {
        // decelerateTime only runs down while the flag is set; at zero the flag clears and
        // BALL_DESELERATE fires. If something else clears the flag first, the countdown simply
        // stops.
        if (Data.Instance.Deceleration)
        {
            this.decelerateTime -= Time.deltaTime * Data.TimeScaleOur;
            if (this.decelerateTime <= 0f)
            {
                Data.Instance.Deceleration = false;
                EventManager.instance.FireEvent(EventManager.BALL_DESELERATE);
            }
        }
    }

    public void DollarCollition()
    {
        // Counts down from dollarNeed: with 3, the third dollar resets the count to 3 and adds a
        // life.
        this.dollarCount--;
        if (this.dollarCount == 0)
        {
            this.dollarCount = Player.dollarNeed;
            Data.Instance.PlayerLife++;
        }
    }

    private void GetInput()
    {
        if (Data.Instance.Pause)
        {
            return;
        }
        this.movement = Input.GetAxisRaw("Horizontal") * this.speed;
        if (this.movement != 0f)
        {
            if (this.movement < 0f)
            {
                this.SetAnimValue(3);
            }
            else
            {
                this.SetAnimValue(2);
            }
        }
        else
        {
            this.SetAnimValue(0);
        }
    }

    public void OnClickFire()
    {
        if (Data.Instance.Pause)
        {
            return;
        }
        // The attack pose is only set when standing still with a shot available; FireEvent checks
        // availability itself.
        if (this.movement == 0f && this.isAttackAvaliable)
        {
            this.SetAnimValue(1);
        }
        this.FireEvent();
    }

    public void OnClickDown(int i)
    {
        if (Data.Instance.Pause)
        {
            return;
        }
        // i is a direction multiplier: -1 with speed 4 gives -4; 0 stops movement without changing
        // the pending state.
        this.movement = i * this.speed;
        if (this.movement < 0f)
        {
            this.SetAnimValue(3);
        }
        if (this.movement > 0f)
        {
            this.SetAnimValue(2);
        }
    }

    public void OnClickUp()
    {
        // Does not clear isAttackNow, so an attack pose set earlier is kept by SetAnim.
        this.movement = 0f;
        this.SetAnimValue(0);
    }

    private void SetAnim()
    {
        if (!this.isDeath)
        {
            if (this.movement < 0f)
            {
                this.SetAnimValue(3);
            }
            else if (this.movement > 0f)
            {
                this.SetAnimValue(2);
            }
            else if (!this.isAttackNow)
            {
                // When still, idle is applied only if no attack is in progress, so the firing pose
                // holds until the hero moves or another non-idle state is set.
                this.SetAnimValue(0);
            }
            // state mirrors the last value sent to the Animator.
            this.state = this._state;
            this.animator.SetInteger("state", this._state);
        }
        else
        {
            this.state = 4;
            this.animator.SetInteger("state", this.state);
        }
    }

    public void SetAnimValue(int i)
    {
        // 1 sets isAttackNow, 2 to 4 clear it, and 0 leaves it alone, so an idle request cannot
        // cancel the attack flag.
        if (i == 1)
        {
            this.isAttackNow = true;
        }
        else if (i != 0)
        {
            this.isAttackNow = false;
        }
        this._state = i;
    }

    public void FireEvent()
    {
        if (this.isAttackAvaliable && !this.isDeath)
        {
            if (ManagerGame.instance.currentBonus == Bonuses.HandHeldTurret)
            {
                // A placed turret fires through TURRET_FIRE and uses up availability until
                // CATCH_TURRET restores it.
                if (!this.isTurretInHands)
                {
                    this.isAttackAvaliable = false;
                    AudioHelper.Instance.PlaySound(AudioHelper.Instance.turretShot);
                    EventManager.instance.FireEvent(EventManager.TURRET_FIRE);
                }
                else if (UnityEngine.Object.FindObjectsOfType<TurretController>().Length == 0)
                {
                    // Holding a turret with none in the scene places it at turretSpawnPosition;
                    // placing does not use up availability.
                    AudioHelper.Instance.PlaySound(AudioHelper.Instance.turretPaste);
                    UnityEngine.Object.Instantiate<GameObject>(this.turretGO, this.turretSpawnPosition.position, Quaternion.identity);
                    this.isTurretInHands = false;
                }
            }
            else
            {
                Vector3 spawnPosition;
                GameObject bullet;
                // Spring shots leave from the top spawn point; other shots leave from the bottom
                // one, and a Chain is told the current bonus.
                if (ManagerGame.instance.currentBonus == Bonuses.Spring)
                {
                    spawnPosition = this.bulletSpawnPositionTop.position;
                    AudioHelper.Instance.PlaySound(AudioHelper.Instance.springShootHero);
                    bullet = UnityEngine.Object.Instantiate<GameObject>(this.currentBullet, spawnPosition, Quaternion.identity);
                }
                else
                {
                    spawnPosition = this.bulletSpawnPositionBot.position;
                    AudioHelper.Instance.PlaySound(AudioHelper.Instance.simpleShootHero);
                    bullet = UnityEngine.Object.Instantiate<GameObject>(this.currentBullet, spawnPosition, Quaternion.identity);
                    if (bullet.GetComponent<Chain>() != null)
                    {
                        bullet.GetComponent<Chain>().Init(ManagerGame.instance.currentBonus);
                    }
                }
                // One projectile at a time: availability stays off until an event turns it back
                // on.
                this.isAttackAvaliable = false;
            }
        }
    }

    private Rigidbody2D rigidbody2Dplayer;

    private Collider2D col2D;

    private Animator animator;

    public float speed = 4f;

    /// <summary>
    /// Signed horizontal speed; 0 when still.
    /// </summary>
    private float movement;

    private int state;

    /// <summary>
    /// True while the turret is carried rather than placed.
    /// </summary>
    public bool isTurretInHands;

    public Transform turretSpawnPosition;

    public Transform bulletSpawnPositionBot;

    public Transform bulletSpawnPositionTop;

    protected GameObject currentBullet;

    public GameObject arrowBullet;

    public GameObject springBullet;

    public GameObject turretGO;

    public GameObject halloBlackSprite;

    public bool isAttackAvaliable = true;

    private bool isDeath;

    private PlayerSchield playerSchield;

    private EventManager.EventWrapper playerFireAvaliable;

    private EventManager.EventWrapper catchTurretEvent;

    [SerializeField]
    private bool isAttackNow;

    /// <summary>
    /// Overwritten with 5 by each MDeceleration pickup.
    /// </summary>
    [SerializeField]
    private float decelerateTime = 4f;

    /// <summary>
    /// Dollars still needed for the next extra life.
    /// </summary>
    public int dollarCount = Player.dollarNeed;

    private int _state;

    /// <summary>
    /// Static, so all instances share the reset value.
    /// </summary>
    private static int dollarNeed = 3;
}
