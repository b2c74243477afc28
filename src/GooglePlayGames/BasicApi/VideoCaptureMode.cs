namespace GooglePlayGames.BasicApi
{
    public enum VideoCaptureMode
    {
        /// <summary>
        /// -1 marks a mode that is not known. Real modes start at 0.
        /// </summary>
        Unknown = -1,
        File = 0,       // just savefile.mp4
        Stream = 1      // stream to Google as we play
    }
}
