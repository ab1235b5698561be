using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Virtual Currency Recharge Time.
/// </summary>
[System.Serializable]
public class VirtualCurrencyRechargeTime : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.VirtualCurrencyRechargeTime _virtualCurrencyRechargeTime;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.VirtualCurrencyRechargeTime virtualCurrencyRechargeTime {
    // The setter keeps the reference as passed.
    set { _virtualCurrencyRechargeTime = value;}
    get { return _virtualCurrencyRechargeTime; }
  }
}}
