// Stand-in for AdminModels.ContentInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;

namespace PlayFab.AdminModels
{
    public class ContentInfo
    {
        public string Key;
        public DateTime LastModified;
        public uint Size;
    }
}
