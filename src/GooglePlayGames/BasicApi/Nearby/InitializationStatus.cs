namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// The initialization status.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Initialization was successful.
        /// </summary>
        Success = 0,
        /// <summary>
        /// Version update required.
        /// </summary>
        VersionUpdateRequired = 1,
        /// <summary>
        /// Some kind of internal error happened.
        /// </summary>
        InternalError = 2
    }
}
