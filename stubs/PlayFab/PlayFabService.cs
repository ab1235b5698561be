// Stand-in for the PlayFab web service, which can't be reached here. Whoever plays the service
// sets Handler: it gets the call's path and request and returns the result object, or a
// PlayFabError to fail the call. The matching callback runs at once.
using System;

namespace PlayFab
{
    public static class PlayFabService
    {
        public static Func<string, object, object> Handler;

        internal static void Call<TResult>(string path, object request, Action<TResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            object answer = Handler != null ? Handler(path, request) : new PlayFabError
            {
                Error = PlayFabErrorCode.ServiceUnavailable,
                ErrorMessage = "No PlayFab service handler is set for " + path
            };
            PlayFabError error = answer as PlayFabError;
            if (error != null)
            {
                errorCallback(error);
            }
            else
            {
                resultCallback((TResult)answer);
            }
        }
    }
}
