/*
 * Declares the platform-specific hooks the client needs: building the platform configuration,
 * creating a token client, setting where popups appear, and fetching player stats asynchronously
 * through a callback that gets a status code and the stats.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;
using Google.Developers;
using GooglePlayGames.BasicApi.Multiplayer;

using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.SavedGame;
using Types = GooglePlayGames.OurUtils.Types;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);

        void GetPlayerStats(IntPtr apiClientPtr,
                Action<CommonStatusCodes, PlayerStats> callback);
    }
}
