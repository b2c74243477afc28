/*
 * Per-level controller reached through the static instance. It sizes and places the four wall
 * colliders to the camera view and runs the level countdown behind timeCoeff and the time-out
 * outcome. It also toggles the shared prickle object and polls for a cleared board. Ball reads
 * bonusDropPercents and level.bonus, while Player and Chain set currentBonus and call SetTimeBonus
 * and SetUpPricle.
 */
using System.Collections;
using UnityEngine;

public class ManagerGame : MonoBehaviour
{
    public static ManagerGame instance;

    /// <summary>
    /// Full level time, replaced by level.time in Start; SetTimeBonus caps the countdown at it.
    /// </summary>
    private float _time = 40f;

    private float _currentTime;

    public Level level;

    public GameObject wallColliderTop;

    public GameObject wallColliderBottom;

    public GameObject wallColliderLeft;

    public GameObject wallColliderRight;

    public float timeCoeff = 1f;

    private double _worldScreenHeight;

    private double _worldScreenWidth;

    public GameObject prickle;

    public bool isActivePrickle;

    public float bonusDropPercents = 50f;

    public Bonuses currentBonus;

    private void Awake()
    {
        // The first instance keeps the static slot; later ones do not overwrite it.
        if (instance == null)
        {
            instance = this;
        }
        // World height is twice the orthographic size; width follows the aspect ratio. Size 5 on a
        // 1920×1080 screen gives 10 units high and 10/1080×1920 ≈ 17.78 wide.
        this._worldScreenHeight = Camera.main.orthographicSize * 2f;
        this._worldScreenWidth = this._worldScreenHeight / Screen.height * Screen.width;
    }

    private void Start()
    {
        this.prickle.SetActive(false);
        this.SetOptionsWallCollider();
        Data.Instance.Deceleration = false;
        // Every level starts with the plain chain shot selected.
        this.currentBonus = Bonuses.ConventionalBoom;
        this._time = this.level.time;
        this._currentTime = this._time;
        base.StartCoroutine(this.CheckIfWin());
    }

    private void Update()
    {
        this.GameTimer();
    }

    private void SetOptionsWallCollider()
    {
        // Side walls are scaled on x by world height, top and bottom walls by world width.
        this.wallColliderRight.transform.localScale = new Vector3(1f * (float)this._worldScreenHeight, 0.8f, 1f);
        this.wallColliderLeft.transform.localScale = new Vector3(1f * (float)this._worldScreenHeight, 0.8f, 1f);
        this.wallColliderTop.transform.localScale = new Vector3(1f * (float)this._worldScreenWidth, 0.7f, 1f);
        this.wallColliderBottom.transform.localScale = new Vector3(1f * (float)this._worldScreenWidth, 0.5f, 1f);
        this.wallColliderRight.transform.localPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height / 2f, 1f));
        this.wallColliderLeft.transform.localPosition = Camera.main.ScreenToWorldPoint(new Vector3(0f, Screen.height / 2f, 1f));
        // Level7 puts the top wall at mid-screen instead of 87.5% of screen height.
        if (SceneHelper.CURRENT_LEVEL_NAME == "Level7")
        {
            this.wallColliderTop.transform.localPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2f, Screen.height * 0.5f, 1f));
        }
        else
        {
            this.wallColliderTop.transform.localPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2f, Screen.height * 0.875f, 1f));
        }
        // Bottom wall at 16.5% of screen height, the floor Ball bounces from.
        this.wallColliderBottom.transform.localPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2f, Screen.height * 0.165f, 1f));
    }

    public void SetTimeBonus(float value)
    {
        this._currentTime += value;
        // Example: with _time 40 and 38 left, a +5 bonus caps at 40.
        if (this._currentTime > this._time)
        {
            this._currentTime = this._time;
        }
    }

    private void GameTimer()
    {
        if (!Data.Instance.Pause)
        {
            if (this._currentTime > 0f)
            {
                this._currentTime -= Time.deltaTime * Data.TimeScaleOur;
                // Fraction of time remaining: 10 of 40 seconds gives 0.25.
                this.timeCoeff = this._currentTime / this._time;
            }
            else if (SceneHelper.CURRENT_LEVEL_NAME == "Level21")
            {
                // In Level21, running out of time ends with the leftover-time score award instead
                // of a game over.
                base.StartCoroutine(GameUI.Instance.AddLeastScore((int)(this._currentTime * 30f)));
            }
            else
            {
                // GAME_OVER with timeIsOver is fired only while more than one life remains; the
                // life is decremented either way.
                if (Data.Instance.PlayerLife > 1)
                {
                    EventManager.instance.FireEvent(EventManager.GAME_OVER, Enums.GameOverType.timeIsOver);
                }
                Data.Instance.PlayerLife--;
            }
        }
    }

    public void SetUpPricle(bool value, Vector3 position)
    {
        this.prickle.transform.position = position;
        this.isActivePrickle = value;
        this.prickle.SetActive(this.isActivePrickle);
        // The sound plays only when the prickle is activated.
        if (value)
        {
            AudioHelper.Instance.PlaySound(AudioHelper.Instance.pricklWall);
        }
    }

    private IEnumerator CheckIfWin()
    {
        while (true)
        {
            // Level21 has no cleared-board check; its ending comes from the timer.
            if (SceneHelper.CURRENT_LEVEL_NAME == "Level21")
            {
                break;
            }
            yield return new WaitForSeconds(0.5f * Data.TimeScaleReal);
            // The board is polled every 0.5 s for objects tagged as balls.
            int count = GameObject.FindGameObjectsWithTag(Tags.BALL).Length;
            if (count == 0)
            {
                Data.Instance.Deceleration = false;
                // Win: remaining time turns into score at 30 per second, e.g. 12.4 s left gives
                // 372.
                base.StartCoroutine(GameUI.Instance.AddLeastScore((int)(this._currentTime * 30f)));
                break;
            }
        }
        base.StopCoroutine(this.CheckIfWin());
    }
}
