namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Used to configure where to display popups relative to the
    /// game view.
    /// </summary>
    public enum Gravity
    {
        /// <summary>
        /// These are combinable bit flags. For example, TOP | CENTER_HORIZONTAL is 48 | 1 = 49.
        /// </summary>
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1
    }
}
