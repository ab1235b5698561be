// Stand-in for the PlayFab SDK's Admin API: each call hands its path and request to the service
// stand-in, PlayFabService. One line a call, sorted by name.
using System;
using PlayFab.AdminModels;

namespace PlayFab
{
    public static class PlayFabAdminAPI
    {
    }
}
