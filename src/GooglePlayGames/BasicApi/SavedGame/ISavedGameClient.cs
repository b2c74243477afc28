using UnityEngine;
using System.Collections.Generic;
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Interface for an implementation of the CloudSave services.  The Cloud Save service
    /// provides backup of arbitrary binary data to roam with the user (across devices and
    /// platforms).
    /// </summary>
    public interface ISavedGameClient
    {
        /// <summary>
        /// Opens with automatic conflict resolution.  Callback will be invoked with the resolved save.
        /// </summary>
        /// <param name="filename">Name of the saved game file.</param>
        /// <param name="source">Where to read from.  If ReadCacheOrNetwork is passed, it may be
        /// called twice, first with the cached data and again with the resolved data.</param>
        /// <param name="resolutionStrategy">How to resolve any conflicts.</param>
        /// <param name="callback">What to do with the saved game.  Will be called once if
        /// ReadNetworkOnly is passed to the source argument, twice if ReadCacheOrNetwork is
        /// passed (first with cached data, then with updated data.)</param>
        void OpenWithAutomaticConflictResolution(
            string filename,
            DataSource source,
            ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Opens with manual conflict resolution.
        /// </summary>
        /// <returns>The with manual conflict resolution.</returns>
        /// <param name="filename">The name of the file you want to open.  This can be any
        /// arbitrary string and is used to distinguish the object.</param>
        /// <param name="source">If ReadCacheOrNetwork is requested, the data may be loaded twice,
        /// once from the local cache (fastest performance), and then the latest version will be
        /// downloaded from the Cloud and the cache updated.  In the case of a conflict, only
        /// the latter (resolved) version is returned.</param>
        /// <param name="prefetchDataOnConflict">If set to <c>true</c> data will be prefetched (for both
        /// versions in the case of conflict).</param>
        /// <param name="conflictCallback">What to do when resolving metadata conflicts.  Optionally, data
        /// is also passed into the callback.</param>
        /// <param name="completedCallback">What to do when the game has been opened.  Will be called twice
        /// if ReadCacheOrNetwork is passed for the source argument (first with cached date, again with the
        /// final saved version.</param>
        void OpenWithManualConflictResolution(
            string filename,
            DataSource source,
            bool prefetchDataOnConflict,
            ConflictCallback conflictCallback,
            Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback
            );

        /// <summary>
        /// Reads the binary data.  This call must be made when game data is provided in an
        /// OpenWithXXXXX call without any data.
        /// </summary>
        /// <returns>The binary data.</returns>
        /// <param name="metadata">Metadata.</param>
        /// <param name="completedCallback">Completed callback.</param>
        void ReadBinaryData(
            ISavedGameMetadata metadata,
            Action<SavedGameRequestStatus, byte[]> completedCallback
            );

        /// <summary>
        /// Shows the saved game UI.  Useful when a user wants to manually restore a save file.
        /// </summary>
        /// <param name="maxDisplayedSavedGames">Maximum displayed saved games.</param>
        /// <param name="uiTitle">The dialog title.</param>
        /// <param name="showCreateSaveUI">If set to <c>true</c> Creating a new save entry will be an option.</param>
        /// <param name="showDeleteSaveUI">If set to <c>true</c> deleting a save entry will be an option.</param>
        /// <param name="callback">What to do when the user has made a selection. Callback will
        /// return null for metadata when an invalid selection is made (user cancelled or new object creation
        /// was the chosen action, as opposed do an actual user choice of available metadata.</param>
        void ShowSelectSavedGameUI(
            string uiTitle,
            uint maxDisplayedSavedGames,
            bool showCreateSaveUI,
            bool showDeleteSaveUI,
            Action<SelectUIStatus, ISavedGameMetadata> callback
            );

        /// <summary>
        /// Commits the provided updates to the metadata and updated binary data to the
        /// cloud save provider.
        /// </summary>
        /// <param name="metadata">The metadata returned as the cloud save.</param>
        /// <param name="updateForMetadata">Contains the set of possible updates
        /// that can be applied to the metadata when committing the cloud save.</param>
        /// <param name="updatedBinaryData">The updated binary data to be cloud saved.</param>
        /// <param name="callback">Called when the request to save has been completed.</param>
        void CommitUpdate(
            ISavedGameMetadata metadata,
            SavedGameMetadataUpdate updateForMetadata,
            byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback
            );

        /// <summary>
        /// Fetches all saved games.
        /// </summary>
        /// <param name="source">The DataSource used to fetch saved games. This can either be
        /// ReadCacheOrNetwork, or ReadNetworkOnly.</param>
        /// <param name="callback">The callback</param>
        void FetchAllSavedGames(DataSource source,
                                Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        /// <summary>
        /// Deletes the saved game with the provided filename. Note that this will not
        /// immediately free resources used by the current saved game file, so you should
        /// not use this if you plan on immediately creating another file with the same name.
        /// </summary>
        /// <param name="metadata">Metadata for the saved file to get rid of.</param>
        void Delete(ISavedGameMetadata metadata);
    }
}
