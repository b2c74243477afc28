namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// The values do not follow declaration order: Hidden is 1 and Revealed is 2.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// The event is visible.
        /// </summary>
        Revealed = 2,

        /// <summary>
        /// The event is hidden. The UI won't show it, but it can still be
        /// incremented.
        /// </summary>
        Hidden = 1
    }
}
