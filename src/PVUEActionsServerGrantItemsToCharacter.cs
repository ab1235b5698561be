/*
 * Grants a list of catalog items to one character of a PlayFab user through the server API, as a
 * PlayMaker state action. OnEnter turns the itemIDs FsmArray into a string list and sends it with
 * the user, the character, an optional catalog version and an annotation. On success, each grant
 * result is wrapped in a WeltaLin GrantedItemInstance ScriptableObject, the wrappers are stored in
 * itemGrantResults, and Finish is called. On failure, the error is logged and stored, and
 * errorEvent is sent.
 */
namespace HutongGames.PlayMaker.Actions
{
    using System.Collections.Generic;
    using WeltaLin.ServerModels;
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;
    using GrantedItemInstance = WeltaLin.ServerModels.GrantedItemInstance;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Adds the specified items to the specified character's inventory.")]
    public class PVUEActionsServerGrantItemsToCharacter : FsmStateAction
    {
        [ActionSection("Request Properties")]

        // GrantItemsToCharacterRequest
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
        /// <summary>
        /// OnEnter reads this array even though it is not RequiredField, so it must be set and must
        /// hold strings.
        /// </summary>
        [ArrayEditor(VariableType.String)]
        [Tooltip("Array of itemIds to grant to the user.")]
        public FsmArray itemIDs;
        [Tooltip("Catalog version from which items are to be granted.")]
        public FsmString catalogVersion;
        /// <summary>
        /// Optional free text passed unchanged as Annotation.
        /// </summary>
        [Tooltip("String detailing any additional information concerning this operation.")]
        public FsmString annotation;

        [ActionSection("Response Properties")]

        // GrantItemsToCharacterResult
        [Tooltip("Array of items granted to users.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(GrantedItemInstance))]
        public FsmArray itemGrantResults;

        [ActionSection("Miscellaneous Properties")]

        // Miscellaneous Properties
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The as cast yields null unless Values is a string[], and List's constructor throws
            // on null, so the IDs must be stored as strings; the list keeps their order and any
            // duplicates.
            List<string> list = new List<string>(itemIDs.Values as string[]);

            GrantItemsToCharacterRequest request = new GrantItemsToCharacterRequest
            {
                // GrantItemsToCharacterRequest
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                ItemIds = list,
                CatalogVersion = catalogVersion.Value,
                Annotation = annotation.Value
            };

            PlayFabServerAPI.GrantItemsToCharacter(request, result => {

                // GrantedItemInstance --> WeltaLin.ServerModels.GrantedItemInstance
                GrantedItemInstance[] grantedItemInstances = new GrantedItemInstance[result.ItemGrantResults.Count];
                for(int jj = 0; jj < result.ItemGrantResults.Count; jj++)
                {
                    grantedItemInstances[jj] = ScriptableObject.CreateInstance<GrantedItemInstance>();
                    grantedItemInstances[jj].grantedItemInstance = result.ItemGrantResults[jj];
                }

                itemGrantResults.Values = grantedItemInstances;

                if (log)
                    Debug.Log("PVUELog - Granting Items To Character was successful!");

                // Finish runs after itemGrantResults is replaced, so the next state sees this
                // run's grants.
                Finish();
            }, errorCall => {

                // Logged even when log is off; only the success message depends on that flag.
                Debug.Log("PVUELog - There was an error Granting Items To Character! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
