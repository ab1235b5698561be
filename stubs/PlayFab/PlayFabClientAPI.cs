// Stand-in for the PlayFab SDK's Client API: each call hands its path and request to the service
// stand-in, PlayFabService. One line a call, sorted by name.
using System;
using PlayFab.ClientModels;

namespace PlayFab
{
    public static class PlayFabClientAPI
    {
        public static void GetCatalogItems(GetCatalogItemsRequest request, Action<GetCatalogItemsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null) { PlayFabService.Call("/Client/GetCatalogItems", request, resultCallback, errorCallback); }
        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null) { PlayFabService.Call("/Client/LoginWithCustomID", request, resultCallback, errorCallback); }
    }
}
