using UnityEngine;

/// <summary>
/// Stores all the images used in the extension.
/// </summary>
[System.Serializable]
public class PVUE_Images : ScriptableObject
{
    //Images
    public Texture pvueHeader;
    /// <summary>
    /// Settings icon drawn in its normal state.
    /// </summary>
    public Texture pvueSettingsNormal;
    /// <summary>
    /// Settings icon drawn when selected.
    /// </summary>
    public Texture pvueSettingsSelected;
}
