// Stand-in for ServerModels.StatisticValue of the PlayFab SDK, which is not available here: only the members
// that src/ uses.
using System;
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class StatisticValue
    {
        public string StatisticName;
        public int Value;
        public uint Version;
    }
}
