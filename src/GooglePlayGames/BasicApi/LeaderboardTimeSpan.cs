/*
 * Leaderboard time spans numbered from 1: daily, weekly, all time.
 */
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardTimeSpan
	{
		Daily = 1,
		Weekly,
		AllTime
	}
}
