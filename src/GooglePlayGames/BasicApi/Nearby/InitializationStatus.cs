namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// The status of the <c>InitializeNearby</c> asynchronous call.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Indicates that the Nearby Connections plugin is initialized successfully.
        /// </summary>
        Success = 0,

        /// <summary>
        /// Indicates that the Nearby Connections plugin could not initialize because the version
        /// of Google Play Services installed is older than the version the plugin supports and
        /// needs to be upgraded.
        /// </summary>
        VersionUpdateRequired = 1,

        /// <summary>
        /// Indicates that there was an internal problem in the Nearby Connections plugin during
        /// initialization.
        /// </summary>
        InternalError = 2
    }
}
