namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Request status for a saved game request.
    /// </summary>
    public enum SavedGameRequestStatus {

        /// <summary>
        /// Success.
        /// </summary>
        Success = 1,

        /// <summary>
        /// Timeout.
        /// </summary>
        TimeoutError = -1,

        /// <summary>
        /// Internal error.
        /// </summary>
        InternalError = -2,

        /// <summary>
        /// Authentication error.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// Bad input.
        /// </summary>
        BadInputError = -4,
    }
}
