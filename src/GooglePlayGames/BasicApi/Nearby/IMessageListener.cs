namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// A listener for messages from remote endpoints.  Both the Advertiser
    /// and Discoverer should provide an instance of a <see cref="IMessageListener"/>.
    /// <para />
    /// When a message is received <see cref="OnMessageReceived"/> will be invoked.
    /// When a remote endpoint disconnects from the local endpoint <see cref="OnRemoteEndpointDisconnected"/> will be invoked.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// A message was received.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        /// <param name="data">The message data.</param>
        /// <param name="isReliableMessage">If set to <c>true</c> is a reliable (guaranteed) message.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// The remote endpoint disconnected.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
