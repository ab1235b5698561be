using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Virtual Currency Recharge Time.
/// </summary>
[System.Serializable]
public class VirtualCurrencyRechargeTime : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.VirtualCurrencyRechargeTime _virtualCurrencyRechargeTime;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.VirtualCurrencyRechargeTime virtualCurrencyRechargeTime {
    // The setter keeps the reference as passed.
    set { _virtualCurrencyRechargeTime = value;}
    get { return _virtualCurrencyRechargeTime; }
  }
}}
