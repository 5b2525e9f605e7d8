namespace GooglePlayGames.BasicApi.Nearby
{

    /// <summary>
    /// Provides callbacks for endpoints discovery by <c>INearbyConnectionClient</c>.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when a Nearby Connections-capable endpoint is discovered.
        /// </summary>
        /// <param name='discoveredEndpoint'>Description details of the discovered endpoint.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// This method is called when an endpoint that is initially found by discovery is lost.
        /// </summary>
        /// <param name='lostEndpointId'>
        /// The unique endpoint identifier previously presented to you by the call to OnEndpointFound.
        /// </param>
        void OnEndpointLost(string lostEndpointId);
    }
}
