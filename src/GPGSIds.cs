/// <summary>
/// Named constants for one high-score leaderboard and seven distance achievements, from 25 to 1000
/// metres, so callers refer to these identifiers by name instead of by literal string.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_highscore      = "LEADERBOARD_HIGHSCORE_ID";
    public const string achievement_100_metres     = "ACHIEVEMENT_100_METRES_ID";
    public const string achievement_500_metres     = "ACHIEVEMENT_500_METRES_ID";
    public const string achievement_50_metres      = "ACHIEVEMENT_50_METRES_ID";
    public const string achievement_25_metres      = "ACHIEVEMENT_25_METRES_ID";
    public const string achievement_200_metres     = "ACHIEVEMENT_200_METRES_ID";
    public const string achievement_75_metres      = "ACHIEVEMENT_75_METRES_ID";
    public const string achievement_1000_metres    = "ACHIEVEMENT_1000_METRES_ID";
}
