namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Invoked when two versions of a saved game conflict.
    /// </summary>
    public delegate void ConflictCallback(
        IConflictResolver resolver,
        ISavedGameMetadata original,
        byte[] originalData,
        ISavedGameMetadata unmerged,
        byte[] unmergedData);
}
