using System;
using PlayFab;
using Xunit;

// The service stand-in and the settings are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Actions.Tests
{
    /// <summary>Plays the PlayFab service for a test.</summary>
    internal static class Service
    {
        /// <summary>Answers one kind of call: checks its path, hands the typed request to the test, returns the test's answer.</summary>
        public static void Answers<TRequest>(string path, Func<TRequest, object> answer)
        {
            PlayFabService.Handler = (calledPath, request) =>
            {
                Assert.Equal(path, calledPath);
                return answer(Assert.IsType<TRequest>(request));
            };
        }

        /// <summary>Fails every call with the given code.</summary>
        public static void Fails(PlayFabErrorCode code)
        {
            PlayFabService.Handler = (calledPath, request) => new PlayFabError { Error = code, ErrorMessage = "refused" };
        }
    }
}
