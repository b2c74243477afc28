namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Collection to use when reporting a score.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Numbering starts at 1, so 0 is not a valid collection.
        /// </summary>
        Public = 1,
        Social = 2
    }
}
