namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Defines the leaderboard behavior (Top scores vs player centered).
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Load the scores from the Top.
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// Load the scores from the currently authenticated user ranking.
        /// </summary>
        PlayerCentered = 2
    }
}
