using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Virtual Currency Recharge Time.
/// </summary>
[System.Serializable]
public class VirtualCurrencyRechargeTime : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.VirtualCurrencyRechargeTime _virtualCurrencyRechargeTime;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.VirtualCurrencyRechargeTime virtualCurrencyRechargeTime {
    // The setter keeps the reference as passed.
    set { _virtualCurrencyRechargeTime = value;}
    get { return _virtualCurrencyRechargeTime; }
  }
}}
