using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Generic Service Id.
/// </summary>
[System.Serializable]
public class GenericServiceId : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.GenericServiceId _genericServiceId;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.GenericServiceId genericServiceId {
    // The setter keeps the reference as passed.
    set { _genericServiceId = value;}
    get { return _genericServiceId; }
  }
}}
