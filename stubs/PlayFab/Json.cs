// Stand-in for the PlayFab SDK's JSON helpers; serializing hands on to Newtonsoft.Json.
using System.Collections.Generic;

namespace PlayFab.Json
{
    /// <summary>A JSON object: names and their values.</summary>
    public class JsonObject : Dictionary<string, object>
    {
    }

    public static class JsonWrapper
    {
        public static string SerializeObject(object value)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(value);
        }
    }
}
