// Stand-in for the PlayFab SDK's error report, handed to an API call's error callback.
namespace PlayFab
{
    public enum PlayFabErrorCode
    {
        AccountNotFound,
        InvalidParams,
        ServiceUnavailable
    }

    public class PlayFabError
    {
        public PlayFabErrorCode Error;
        public string ErrorMessage;
        public string ErrorDetails;
    }
}
