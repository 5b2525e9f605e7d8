namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Provides callbacks for messages sent by discoverers to Advertisers and vice versa via
    /// the <c>INearbyConnectionClient</c>.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Called when a message is received.
        /// </summary>
        /// <param name='remoteEndpointId'>
        /// Which endpoint sent this message.
        /// </param>
        /// <param name='data'>
        /// The payload data for the message.
        /// </param>
        /// <param name='isReliableMessage'>
        /// If <c>true</c>, then this message was sent as a reliable message.
        /// </param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// Called when a remote endpoint is disconnected from you.
        /// </summary>
        /// <param name='remoteEndpointId'>
        /// Which endpoint is no longer connected to you.
        /// </param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
