/*
 * Builds a PlayFab GetPlayerCombinedInfoRequestParams from inspector settings and stores it in the
 * infoRequestParameters variable, wrapped in a new ScriptableObject, for a later request to use.
 * OnEnter copies each boolean flag to its matching property and turns each of the four key arrays
 * into a List<string>. Nothing is sent over the network, and the action finishes as soon as the
 * object is stored. Each run creates a fresh parameters object and wrapper, so any earlier value
 * in the variable is replaced.
 */
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using System.Collections.Generic;
using WeltaLin.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
  [Tooltip("Sets the Request Properties of the Statistic Update.")]
  public class PVUEActionsClientSetPlayerCombinedInfoRequestParamsProperties : FsmStateAction {
    [ActionSection("Request Properties")]
    [Tooltip("Whether to get the player's account Info. Defaults to false.")]
    public bool getUserInfo;

    [Tooltip("Whether to get the player's inventory. Defaults to false.")]
    public bool getUserInentory;

    [Tooltip("Whether to get the player's virtual currency balances. Defaults to false.")]
    public bool getUserVirtualCurrency;

    [Tooltip("Whether to get the player's custom data. Defaults to false.")]
    public bool getUserData;

    [Tooltip("Specific keys to search for in the custom data. Leave null to get all keys. Has no effect if UserDataKeys is false.")]
    public string [] userDataKeys;

    [RequiredField]
    [Tooltip("Whether to get the player's read only data. Defaults to false.")]
    public bool getUserReadOnlyData;

    [Tooltip("Specific keys to search for in the custom data. Leave null to get all keys. Has no effect if GetUserReadOnlyData is false.")]
    public string [] userReadOnlyDataKeys;

    [RequiredField]
    [Tooltip("Whether to get character inventories. Defaults to false.")]
    public bool getCharacterInventory;

    [RequiredField]
    [Tooltip("Whether to get the list of characters. Defaults to false.")]
    public bool getCharacterList;

    [RequiredField]
    [Tooltip("Whether to get title data. Defaults to false.")]
    public bool getTitleData;

    [Tooltip("Specific keys to search for in the custom data. Leave null to get all keys. Has no effect if GetTitleData is false.")]
    public string [] titleDataKeys;

    [RequiredField]
    [Tooltip("Whether to get player statistics. Defaults to false.")]
    public bool getPlayerStatistics;

    [Tooltip("Specific statistics to retrieve. Leave null to get all keys. Has no effect if GetPlayerStatistics is false")]
    public string [] playerStatisticNames;

    /// <summary>
    /// This must be bound to an FSM variable, and OnEnter writes the wrapper into it.
    /// </summary>
    [ActionSection("Response Properties")]
    [UIHint(UIHint.Variable)]
    [Tooltip("Player Combined Info Request to return.")]
    [ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams))]
    public FsmObject infoRequestParameters;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter() {
      PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams tempRequestParams = new PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams ();
      // getUserInfo feeds GetUserAccountInfo, and every other flag feeds the property with the
      // matching meaning.
      tempRequestParams.GetUserAccountInfo = getUserInfo;
      tempRequestParams.GetUserInventory = getUserInentory;
      tempRequestParams.GetUserVirtualCurrency = getUserVirtualCurrency;
      tempRequestParams.GetUserData = getUserData;
      // new List<string>(array) throws ArgumentNullException for a null array, so each of the four
      // key arrays must exist, though any of them may be empty. An empty array gives an empty key
      // list. The keys are copied even when their matching flag is false.
      tempRequestParams.UserDataKeys = new List<string>(userDataKeys);
      tempRequestParams.GetUserReadOnlyData = getUserReadOnlyData;
      tempRequestParams.UserReadOnlyDataKeys = new List<string>(userReadOnlyDataKeys);
      tempRequestParams.GetCharacterInventories = getCharacterInventory;
      tempRequestParams.GetCharacterList = getCharacterList;
      tempRequestParams.GetTitleData = getTitleData;
      tempRequestParams.TitleDataKeys = new List<string>(titleDataKeys);
      tempRequestParams.GetPlayerStatistics = getPlayerStatistics;
      tempRequestParams.PlayerStatisticNames = new List<string>(playerStatisticNames);

      // The plain PlayFab object is not a Unity object, so it is wrapped in a ScriptableObject
      // that an FsmObject can hold.
      WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams tempRequestParamsAssest = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams> ();
      tempRequestParamsAssest.getPlayerCombinedInfoRequestParams = tempRequestParams;
      // Each run creates a new instance, and this variable stops referring to the previous one.
      infoRequestParameters.Value = tempRequestParamsAssest;

      Finish ();
    }
  }
}
