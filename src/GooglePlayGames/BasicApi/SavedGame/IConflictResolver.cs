namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// An interface for a conflict resolver that can be passed to the conflict
    /// callback for the open with manual conflict resolution API.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Chooses the saved game metadata (the one that included the description) and
        /// the seconds played.  Note: unlike SaveData, the SaveGameMetadata will have
        /// its own last modified timestamp taken from the server. This means you may
        /// also lose the other changes in the metadata.
        /// </summary>
        /// <param name="chosenMetadata">Chosen metadata.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);

        /// <summary>
        /// Resolve the specified conflict.
        /// </summary>
        /// <param name="chosenMetadata">Chosen metadata.</param>
        /// <param name="metadataUpdate">Metadata update.</param>
        /// <param name="updatedData">Updated data.</param>
        void ResolveConflict(
            ISavedGameMetadata chosenMetadata,
            SavedGameMetadataUpdate metadataUpdate,
            byte[] updatedData);
    }
}
