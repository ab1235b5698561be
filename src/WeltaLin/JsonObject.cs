using UnityEngine;

namespace WeltaLin {
/// <summary>
/// Scriptable object class of Json Object.
/// </summary>
[System.Serializable]
public class JsonObject : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.Json.JsonObject _jsonObject;

  /// <summary>
  /// The wrapped JSON object.
  /// </summary>
  public PlayFab.Json.JsonObject jsonObject {
    // The setter keeps the reference as passed.
    set { _jsonObject = value;}
    get { return _jsonObject; }
  }
}}
