namespace GooglePlayGames.BasicApi.Multiplayer
{

    /// <summary>
    /// Represents a generic delegate for match update notifications.
    /// Used to notify the game when a turn-based match has changed, or when
    /// the user accepts an invitation from within the game.
    /// </summary>
    /// <param name='match'>The match in question.</param>
    /// <param name='shouldAutoLaunch'>
    /// When an invitation is accepted from within the game, this parameter
    /// will be set to true. When this happens, the app should enter the match
    /// right away without displaying further UI. If this parameter is false,
    /// it is up to the app to display the match UI.
    /// </param>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
