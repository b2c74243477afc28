namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// A source for where to read data from.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Retrieve data from cache or from the network if needed.
        /// If the return data is stale, refresh it from network (will
        /// call back a second time). This is the recommended behavior
        /// for most apps.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Retrieve data from the network only. Use this option if data is
        /// time critical and is too important (i.e., don't use it for UI purposes).
        /// Requires a network connection. If the network is not available, fail.
        /// </summary>
        ReadNetworkOnly
    }
}
