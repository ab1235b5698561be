using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Api Condition.
/// </summary>
[System.Serializable]
public class ApiCondition : ScriptableObject {
  /// <summary>
  /// Runtime-only; not saved with the asset.
  /// </summary>
  PlayFab.AdminModels.ApiCondition _apiCondition;

  /// <summary>
  /// Plain pass-through to the private field.
  /// </summary>
  public PlayFab.AdminModels.ApiCondition apiCondition {
    set { _apiCondition = value;}
    get { return _apiCondition; }
  }
}}
