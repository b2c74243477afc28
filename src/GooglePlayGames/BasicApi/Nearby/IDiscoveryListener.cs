using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// A listener for endpoint discovery events.
    /// If an endpoint wishes to be discoverable, it should provide an
    /// implementation of <see cref="IDiscoveryListener"/>.
    /// When an endpoint is found, the endpoint id is returned.
    /// When an endpoint is lost, the endpoint id is returned.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Endpoint found.
        /// </summary>
        /// <param name="discoveredEndpoint">The endpoint discovered.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Endpoint lost.
        /// </summary>
        /// <param name="lostEndpointId">Endpoint identifier.</param>
        void OnEndpointLost(string lostEndpointId);

    }
}
