// Stand-in for the Google Play Games plugin: no sign-in service is reached. A local player is
// signed in at once; the leaderboards keep each one's best score and the achievements are
// unlocked at 100, for this run of the program only. The types at the end are the plugin's
// own, named by its files in src/ and called by no job, so they are left empty.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;

        readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
        readonly List<string> unlocked = new List<string>();

        public static PlayGamesPlatform Instance { get; private set; }

        public static PlayGamesPlatform Activate()
        {
            Instance = new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            Log("signed in");
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!bestScores.TryGetValue(board, out long best) || score > best)
            {
                bestScores[board] = score;
                Log("leaderboard " + board + ": " + score);
            }
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (progress >= 100 && !unlocked.Contains(achievementID))
            {
                unlocked.Add(achievementID);
                Log("achievement unlocked " + achievementID);
            }
            callback(true);
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("Play Games leaderboards:");
            foreach (KeyValuePair<string, long> board in bestScores)
            {
                Console.WriteLine("  " + board.Key + ": " + board.Value);
            }
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("Play Games achievements unlocked: " + string.Join(", ", unlocked));
        }

        static void Log(string message)
        {
            if (DebugLogEnabled)
            {
                Console.WriteLine("Play Games: " + message);
            }
        }
    }

    public class PlayGamesLocalUser
    {
        public class PlayerStats
        {
        }
    }
}

namespace GooglePlayGames.Android
{
    public class TokenClient
    {
    }
}

namespace GooglePlayGames.OurUtils
{
    public class PlatformConfiguration
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public enum CommonStatusCodes
    {
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus
    {
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }

    public class TurnBasedMatch
    {
    }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails
    {
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats
    {
    }

    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
