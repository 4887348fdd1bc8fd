/*
 * Leaderboard start values numbered from 1: top scores, then player-centred.
 */
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart
	{
		TopScores = 1,
		PlayerCentered
	}
}
