// Stand-in for the PlayFab SDK's Server API: each call hands its path and request to the service
// stand-in, PlayFabService. One line a call, sorted by name.
using System;
using PlayFab.ServerModels;

namespace PlayFab
{
    public static class PlayFabServerAPI
    {
    }
}
