namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// How to resolve conflicts.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// Explicitly ask the caller to manually resolve.
        /// </summary>
        UseManual = 3,

        /// <summary>
        /// Save Metadata:
        ///    Use the version whose Description field is longer.
        ///    If they are the same, use the latest modification time.
        /// Saved Data:
        ///    If one is empty, use the nonempty version.
        ///    Otherwise, use the larger value.
        /// </summary>
        UseMostRecentlySaved = 5,

        /// <summary>
        /// Save Metadata:
        ///    Use the longer value for the appropriate fields.
        /// Saved Data:
        ///    If one is empty, use the nonempty version.
        ///    Otherwise, use the larger value.
        /// </summary>
        UseLongestPlaytime = 0,

        /// <summary>
        /// Use the server's version of the save. Metadata may contain more recent
        /// timestamps than the data, so this is a gamble.
        /// </summary>
        UseOriginal = 1,

        /// <summary>
        /// Use the client's version of the save. Metadata may contain more recent
        /// timestamps than the data, so this is a gamble.
        /// </summary>
        UseUnmerged = 2,

        /// <summary>
        /// Use the known-last-good save. If one of the versions is known to be good,
        /// it is used.
        /// </summary>
        UseLastKnownGood = 4,
    }
}
