using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Player Linked Account.
/// </summary>
[System.Serializable]
public class PlayerLinkedAccount : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.PlayerLinkedAccount _playerLinkedAccount;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.PlayerLinkedAccount playerLinkedAccount {
    // The setter keeps the reference as passed.
    set { _playerLinkedAccount = value;}
    get { return _playerLinkedAccount; }
  }
}}
