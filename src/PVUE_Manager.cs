using UnityEngine;

/// <summary>
/// The main manager of the PVUE.
/// </summary>
[System.Serializable]
public class PVUE_Manager : ScriptableObject {
    //Version Number
    public static string pvueVersion = "0.3.7";
    //PlayFab Variables
    public static string pvueDeveloperKey;
    /// <summary>
    /// Static, so it is shared by every instance and is not serialized with the asset.
    /// </summary>
    public static string pvueTitleID;
    //UI Variables.
    [HideInInspector]
    public bool settingsMenu;
    /// <summary>
    /// Menu toggles are hidden from the Inspector but still serialized.
    /// </summary>
    [HideInInspector]
    public bool economyMenu;
    [HideInInspector]
    public bool leaderboardMenu;
    [HideInInspector]
    public bool contentMenu;
    //Images class
    public static PVUE_Images images;
}
