namespace GooglePlayGames.BasicApi
{
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// -1 marks an unknown state. Real states start at 1, and 0 is unused.
        /// </summary>
        Unknown = -1,
        Shown = 1,      // Overlay was shown
        Started = 2,    // Recording started
        Stopped = 3,    // Recorded stopped
        Dismissed = 4   // Overlay was dismissed
    }
}
