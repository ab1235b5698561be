using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Player Linked Account.
/// </summary>
[System.Serializable]
public class PlayerLinkedAccount : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.PlayerLinkedAccount _playerLinkedAccount;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.PlayerLinkedAccount playerLinkedAccount {
    // The setter keeps the reference as passed.
    set { _playerLinkedAccount = value;}
    get { return _playerLinkedAccount; }
  }
}}
