namespace GooglePlayGames.BasicApi
{

    /// <summary>
    /// ReadCacheOrNetwork is 0, so it is the default value of any unset DataSource.
    /// </summary>
    public enum DataSource
    {
		// data may be from locally cached copy.
		ReadCacheOrNetwork,  // = 0

		// data will be fresh from the network.
        ReadNetworkOnly, // = 1
    }
}
