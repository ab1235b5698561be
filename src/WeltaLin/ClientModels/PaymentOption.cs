using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Payment Option.
/// </summary>
[System.Serializable]
public class PaymentOption : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.PaymentOption _paymentOption;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.PaymentOption paymentOption {
    // The setter keeps the reference as passed.
    set { _paymentOption = value;}
    get { return _paymentOption; }
  }
}}
