/// <summary>
/// This file is devoted for code shared in common between the enums used in BasicAPI
/// </summary>
namespace GooglePlayGames.BasicApi
{
	// Controls which view is shown for leaderboards.
	public enum LeaderboardStart
	{
		// The top leaderboard scores.
		TopScores = 1,
		
		// Leaderboard scores sorted by relevance to the player whose score is showing in the middle.
		PlayerCentered = 2,
	}
	
	// Time span for leaderboard scores to be retrieved from.
	public enum LeaderboardTimeSpan
	{
		// The daily leaderboard view.
		Daily = 1,
		
		// The weekly leaderboard view.
		Weekly = 2,
		
		// The scores from all time.
		AllTime = 3,
	}

    // Controls which data set for leaderboards to query - friends or all players.
    public enum LeaderboardCollection
    {
        // Everyone on the leaderboard.
        Public = 1,

        // Only friends of the player on this leaderboard.
        Social = 2,

    }

	/// <summary>
	/// The values equal Android's Gravity constants and can be OR-ed, for example TOP |
	/// CENTER_HORIZONTAL = 49. Without [Flags], combined values print as numbers.
	/// </summary>
	public enum Gravity {
	 TOP = 48,
	 BOTTOM = 80,
	 LEFT = 3,
	 RIGHT = 5,
	 CENTER_HORIZONTAL = 1
	}
}
