/*
 * Holds the shared game state: lives, current and total score, pause and slow-motion flags, and
 * the bonus objects. Each setter that changes lives, score or pause fires a matching EventManager
 * event so listeners can refresh, and running out of lives fires game over first. Slow motion
 * halves Unity's time scale and publishes two static factors that other code multiplies into its
 * movement and its waits.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Data : MonoBehaviour
{
    private static Data _instance;

    public List<Bonus> bonusList;

    private int _playerLife;
    [SerializeField]private int _score;
    [SerializeField]
    private int _tempScore;
    private bool _isPause;
    private bool _isDecelerate;

    /// <summary>
    /// Static, so they are read without Instance and keep their values across scenes; 1 means
    /// normal speed.
    /// </summary>
    private static float ourTimeScale = 1f;
    private static float realTimeScale = 1f;

    public static Data Instance
    {
        get { return _instance; }
        set { _instance = value; }
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        TotalScore = 0;
    }

    #region Setters/Getters
    public int PlayerLife
    {
        get { return _playerLife; }
        set
        {
            _playerLife = value;
            CheckLife();
        }
    }

    public int TempScore
    {
        get { return _tempScore; }
        set
        {
            _tempScore = value;
            UpdateScore();
        }
    }

    public int TotalScore
    {
        get { return _score; }
        set
        {
            _score = value;
            UpdateScore();
        }
    }

    public bool Pause
    {
        get { return _isPause; }
        set
        {
            UpdatePause(value);
        }
    }

    public bool Deceleration
    {
        get { return _isDecelerate; }
        set
        {
            _isDecelerate = value;
            if(value)
            {
                // Time.deltaTime halves, so a TimeScaleOur of 2 lets code multiplying by both keep
                // full speed. A TimeScaleReal of 0.5 shortens scaled waits so they still last
                // their real length: 0.5 s times 0.5 is 0.25 scaled seconds, which is 0.5 real
                // seconds.
                Time.timeScale = 0.5f;
                TimeScaleOur = 2;
                TimeScaleReal = Time.timeScale;
            }
            else
            {
                Time.timeScale = 1;
                TimeScaleOur = 1;
                TimeScaleReal = Time.timeScale;
            }
        }
    }
    public static float TimeScaleOur{
        get { return ourTimeScale; }
        set { ourTimeScale = value; }
    }

    public static float TimeScaleReal
    {
        get { return realTimeScale; }
        set { realTimeScale = value; }
    }
    #endregion

    #region EventFunc
    private void CheckLife()
    {
        // Zero or less ends the game; UPDATE_LIFE is fired in every case, after any game over.
        if(_playerLife <= 0)
        {
            EventManager.instance.FireEvent(EventManager.GAME_OVER, Enums.GameOverType.healthIsOver);
        }
        EventManager.instance.FireEvent(EventManager.UPDATE_LIFE);
    }

    private void UpdateScore()
    {
        EventManager.instance.FireEvent(EventManager.UPDATE_SCORE);
    }

    private void UpdatePause(bool value)
    {
        _isPause = value;
        EventManager.instance.FireEvent(EventManager.UPDATE_PAUSE);
    }
    #endregion

    public GameObject GetBonus(Bonuses type)
    {
        // Single throws unless exactly one entry in bonusList has this type.
        return bonusList.Single(x => x.typeBonus == type).gameObject;
    }
}
