/*
 * Keeps a descending table of at most six high scores with their dates and persists it in
 * PlayerPrefs as newline-separated JSON rows. The table is read in Awake. Each accepted score is
 * inserted, the table is re-sorted and the whole table is written back.
 */
using System.Collections.Generic;
using UnityEngine;

public class HighScoreHelper : MonoBehaviour
{
    private static HighScoreHelper _instance;

    [System.Serializable]
    public class HighScore
    {
        public string date;
        public int score;

        public HighScore(string _date, int _score)
        {
            date = _date;
            score = _score;
        }
    }
    public List<HighScore> highScore;
    private int maxCount = 6;
    private string HIGH_SCORE_KEY = "HIGH_SCORE_KEY";

    public static HighScoreHelper Instance
    {
        get { return _instance; }
    }
    void Awake()
    {
        // Only the first instance is kept as Instance, but every instance still reads the saved
        // table.
        if(_instance == null)
        {
            _instance = this;
        }
        ReadHighScore();
    }

	void Start ()
    {
	}
    #region API
    public void CheckNewHighScore(int score)
    {
        if (score == 0)
            return;
        // An equal score already in the table is replaced, so it appears once with today's date.
        // For example, adding 80 to a full table that holds 80 frees a slot before the full-table
        // check.
        highScore.RemoveAll(x => x.score == score);

        // When the table is full, the lowest entry is dropped only if the new score beats it;
        // otherwise the new score is not stored, so the table never grows past maxCount.
        if (highScore.Count == maxCount)
        {
            if (score < highScore[maxCount - 1].score)
                return;
            highScore.RemoveAt(maxCount - 1);
        }


        highScore.Add(new HighScore(System.DateTime.Now.ToShortDateString(), score));
        Sort();
        SaveHighScore();

    }
    #endregion
    void ReadHighScore()
    {
        string rawScore = PlayerPrefs.GetString(HIGH_SCORE_KEY, string.Empty);
        if (rawScore == string.Empty)
        {
            highScore = new List<HighScore>();
            return;
        }
        // Splitting drops the empty piece after the trailing newline that SaveHighScore writes.
        string[] rawScores = rawScore.Split(new[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);

        foreach (string row in rawScores)
        {
            HighScore hScore = JsonUtility.FromJson<HighScore>(row);
            highScore.Add(hScore);
        }
        Sort();
    }

    private void Sort()
    {
        // The parameters are swapped, so the higher score sorts first: comparing 50 and 80 puts 80
        // ahead.
        highScore.Sort((y, x) => x.score.CompareTo(y.score));
        PrintAllScore();
    }

    private void PrintAllScore()
    {
        print("SCORE");
        highScore.ForEach(x =>
        {
            print(x.score);
        });
    }

    public void SaveHighScore()
    {
        string scores = string.Empty;
        foreach (var score in highScore)
        {
            scores += JsonUtility.ToJson(new HighScore(score.date, score.score)) + "\n";
        }
        PlayerPrefs.SetString(HIGH_SCORE_KEY, scores);
    }
}
