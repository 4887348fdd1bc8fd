/*
 * Platform client contract: it builds the platform configuration and a token client, and fetches
 * player stats for an API client pointer through a status callback. ReportProgress types progress
 * reports.
 */
using GooglePlayGames.Android;
using System;
using UnityEngine;
using GooglePlayGames.OurUtils;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);

	internal interface IClientImpl
	{
		PlatformConfiguration CreatePlatformConfiguration();

		TokenClient CreateTokenClient(bool reset);

		void GetPlayerStats(IntPtr apiClient, Action<CommonStatusCodes, PlayGamesLocalUser.PlayerStats> callback);
	}
}
