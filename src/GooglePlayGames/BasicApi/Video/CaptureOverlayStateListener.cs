namespace GooglePlayGames.BasicApi.Video
{
    /// <summary>
    /// overlayState can also be Unknown (-1), besides the listed states.
    /// </summary>
    public interface CaptureOverlayStateListener
    {
        /// Callback will be invoked when capture overlay state is changed.
        void OnCaptureOverlayStateChanged(VideoCaptureOverlayState overlayState);
    }
}
