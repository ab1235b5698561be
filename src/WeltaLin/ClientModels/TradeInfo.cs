using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Trade Info.
/// </summary>
[System.Serializable]
public class TradeInfo : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.TradeInfo _tradeInfo;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.TradeInfo tradeInfo {
    // The setter keeps the reference as passed.
    set { _tradeInfo = value;}
    get { return _tradeInfo; }
  }
}}
