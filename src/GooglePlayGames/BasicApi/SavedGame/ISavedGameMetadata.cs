using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Interface for saved game metadata. The metadata lets you provide supplemental
    /// information about the saved game file. 
    /// </summary>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// Returns whether the saved file has already been opened for reading/writing.
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// The customized filename of the saved game. 
        /// </summary>
        /// <returns>The filename.</returns>
        string Filename { get; }

        /// <summary>
        /// Gets the description, this is most useful to disambiguate between
        /// saved game files in a load screen.
        /// </summary>
        /// <returns>The description.</returns>
        string Description { get; }

        /// <summary>
        /// Gets the cover image URL.
        /// </summary>
        /// <returns>The cover image URL.</returns>
        string CoverImageURL { get; }

        /// <summary>
        /// The total time played (total of playtime specified when saving
        /// the game).
        /// </summary>
        /// <returns>The total time played.</returns>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// The last modified time stamp.  Only provided in the OnGameOpened(...)
        /// and OnGameClosed(...) events.
        /// </summary>
        /// <returns>The last modified timestamp.</returns>
        DateTime LastModifiedTimestamp { get; }
    }
}
