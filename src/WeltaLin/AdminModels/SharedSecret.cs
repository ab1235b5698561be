using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Shared Secret.
/// </summary>
[System.Serializable]
public class SharedSecret : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.SharedSecret _sharedSecret;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.SharedSecret sharedSecret {
    // The setter keeps the reference as passed.
    set { _sharedSecret = value;}
    get { return _sharedSecret; }
  }
}}
