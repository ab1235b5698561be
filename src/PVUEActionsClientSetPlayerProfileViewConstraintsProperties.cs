/*
 * Turns fifteen inspector checkboxes into a PlayFab PlayerProfileViewConstraints object and stores
 * it in the profileContraints variable, wrapped in a ScriptableObject. OnEnter copies each flag to
 * the matching property of a new constraints object. It then creates a fresh wrapper instance,
 * sets its playerProfileViewConstraints field and assigns the wrapper to the FsmObject. No request
 * is sent and there is no failure path here, so the action finishes immediately.
 */
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
  [Tooltip("Sets the Request Properties of the Player Profile View Contraints.")]
  public class PVUEActionsClientSetPlayerProfileViewConstraintsProperties : FsmStateAction {
    /// <summary>
    /// Every flag is a plain bool, so each one is fixed per action in the inspector and cannot be
    /// bound to an FSM variable. An unchecked box sends false.
    /// </summary>
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Whether to show player's avatar URL. Defaults to false.")]
    public bool showAvatarURL;

    [RequiredField]
    [Tooltip("Whether to show the banned until time. Defaults to false.")]
    public bool showBannedUntil;

    [RequiredField]
    [Tooltip("Whether to show campaign attributions. Defaults to false.")]
    public bool showCampaignAttributions;

    [RequiredField]
    [Tooltip("Whether to show the created date. Defaults to false.")]
    public bool showCreated;

    [RequiredField]
    [Tooltip("Whether to show the display name. Defaults to false.")]
    public bool showDisplayName;

    [RequiredField]
    [Tooltip("Whether to show the last login time. Defaults to false.")]
    public bool showLastLogin;

    [RequiredField]
    [Tooltip("Whether to show the linked accounts. Defaults to false.")]
    public bool showLinkedAccounts;

    [RequiredField]
    [Tooltip("Whether to show player's locations. Defaults to false.")]
    public bool showLocations;

    [RequiredField]
    [Tooltip("Whether to show player's membership information. Defaults to false.")]
    public bool showMemberships;

    [RequiredField]
    [Tooltip("Whether to show origination. Defaults to false.")]
    public bool showOrigination;

    [RequiredField]
    [Tooltip("Whether to show push notification registrations. Defaults to false.")]
    public bool showPushNotificationRegistrations;

    [RequiredField]
    [Tooltip("Whether to show statistics. Defaults to false.")]
    public bool showStatistics;

    [RequiredField]
    [Tooltip("Whether to show tags. Defaults to false.")]
    public bool showTags;

    [RequiredField]
    [Tooltip("Whether to show the total value to date in usd. Defaults to false.")]
    public bool showTotalValueToDateInUSD;

    [RequiredField]
    [Tooltip("Whether to show the values to date. Defaults to false.")]
    public bool showValuesToDate;

    /// <summary>
    /// This must name an FSM variable, and the wrapper written here replaces its previous value.
    /// </summary>
    [ActionSection("Response Properties")]
    [UIHint(UIHint.Variable)]
    [Tooltip("Player Profile View Constraints to return.")]
    [ObjectType(typeof(WeltaLin.ClientModels.PlayerProfileViewConstraints))]
    public FsmObject profileContraints;

    public override void OnEnter() {
      // A new constraints object is built on every entry, so no setting carries over from an
      // earlier run.
      PlayFab.ClientModels.PlayerProfileViewConstraints tempGetPlayerProfileViewConstraintsRequest = new PlayFab.ClientModels.PlayerProfileViewConstraints ();
      // The casing differs between fields and properties: showAvatarURL feeds ShowAvatarUrl, and
      // showTotalValueToDateInUSD feeds ShowTotalValueToDateInUsd.
      tempGetPlayerProfileViewConstraintsRequest.ShowAvatarUrl = showAvatarURL;
      tempGetPlayerProfileViewConstraintsRequest.ShowBannedUntil = showBannedUntil;
      tempGetPlayerProfileViewConstraintsRequest.ShowCampaignAttributions = showCampaignAttributions;
      tempGetPlayerProfileViewConstraintsRequest.ShowCreated = showCreated;
      tempGetPlayerProfileViewConstraintsRequest.ShowDisplayName = showDisplayName;
      tempGetPlayerProfileViewConstraintsRequest.ShowLastLogin = showLastLogin;
      tempGetPlayerProfileViewConstraintsRequest.ShowLinkedAccounts = showLinkedAccounts;
      tempGetPlayerProfileViewConstraintsRequest.ShowLocations = showLocations;
      tempGetPlayerProfileViewConstraintsRequest.ShowMemberships = showMemberships;
      tempGetPlayerProfileViewConstraintsRequest.ShowOrigination = showOrigination;
      tempGetPlayerProfileViewConstraintsRequest.ShowPushNotificationRegistrations = showPushNotificationRegistrations;
      tempGetPlayerProfileViewConstraintsRequest.ShowStatistics = showStatistics;
      tempGetPlayerProfileViewConstraintsRequest.ShowTags = showTags;
      tempGetPlayerProfileViewConstraintsRequest.ShowTotalValueToDateInUsd = showTotalValueToDateInUSD;
      tempGetPlayerProfileViewConstraintsRequest.ShowValuesToDate = showValuesToDate;

      // The plain PlayFab object is not a Unity object, so it is wrapped in a new ScriptableObject
      // instance that an FsmObject can hold.
      WeltaLin.ClientModels.PlayerProfileViewConstraints tempGetPlayerProfileViewConstraintsRequestAssest = ScriptableObject.CreateInstance<WeltaLin.ClientModels.PlayerProfileViewConstraints> ();
      tempGetPlayerProfileViewConstraintsRequestAssest.playerProfileViewConstraints = tempGetPlayerProfileViewConstraintsRequest;
      profileContraints.Value = tempGetPlayerProfileViewConstraintsRequestAssest;

      // Finish runs straight after the store, so the next state sees the variable already set.
      Finish ();
    }
  }
}
