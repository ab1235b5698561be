// Stand-in for AdminModels.GetServerBuildInfoResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetServerBuildInfoResult
    {
        public List<Region> ActiveRegions;
        public string BuildId;
        public string CommandLineTemplate;
        public string Comment;
        public string ErrorMessage;
        public string ExecutablePath;
        public int MaxGamesPerHost;
        public int MinFreeGameSlots;
        public GameBuildStatus Status;
        public DateTime Timestamp;
        public string TitleId;
    }
}
