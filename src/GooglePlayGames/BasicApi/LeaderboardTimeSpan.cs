namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Span of time to load leaderboards from.
    /// </summary>
    public enum LeaderboardTimeSpan
    {

        /// <summary>
        /// Load the previous 24 hours of scores.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// Load the previous week of scores.
        /// </summary>
        Weekly = 2,

        /// <summary>
        /// Load all scores.
        /// </summary>
        AllTime = 3
    }
}
