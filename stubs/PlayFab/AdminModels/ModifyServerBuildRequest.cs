// Stand-in for AdminModels.ModifyServerBuildRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class ModifyServerBuildRequest
    {
        public List<Region> ActiveRegions;
        public string BuildId;
        public string CommandLineTemplate;
        public string Comment;
        public string ExecutablePath;
        public int MaxGamesPerHost;
        public int MinFreeGameSlots;
        public DateTime? Timestamp;
    }
}
