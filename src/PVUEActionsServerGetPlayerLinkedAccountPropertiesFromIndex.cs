/*
 * Takes one PlayerLinkedAccount wrapper out of an FsmArray by index and copies the wrapped
 * account's platform, platform user id, username and email into string variables. It also keeps
 * the picked wrapper in storePlayerLinkedAccount. OnEnter does it all in one pass, logs on request
 * and finishes in the same frame.
 */
using Newtonsoft.Json;
using WeltaLin.ServerModels;
using UnityEngine;
using PlayFab.Internal;
using System;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Title Action For Retrieving Player Linked Account Properties From Index.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Player Linked Account Info using the given index.")]
	public class PVUEActionsServerGetPlayerLinkedAccountPropertiesFromIndex : FsmStateAction
	{
        [UIHint(UIHint.Variable), Tooltip("Array of Player Linked Account."),
        ArrayEditor(typeof(PlayerLinkedAccount)), ActionSection("Request Properties")]
        public FsmArray playerLinkedAccounts;
        /// <summary>
        /// Zero-based position in playerLinkedAccounts. With two accounts only 0 and 1 are valid,
        /// and any other value makes the lookup throw IndexOutOfRangeException.
        /// </summary>
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        // --- RESPONSE PROPERTIES

        // From PlayerLinkedAccount
        [Tooltip("Authentication platform. (Read Only)"), ActionSection("Response Properties")]
        public FsmString platform;
        [Tooltip("Platform user identifier. (Read Only)")]
        public FsmString platformUserID;
        [Tooltip("Linked account's username. (Read Only)")]
        public FsmString username;
        [Tooltip("Linked account's email. (Read Only)")]
        public FsmString email;

        // From JSON Object.
        [Tooltip("Store the current Player Profile."), UIHint(UIHint.Variable)]
        [ObjectType(typeof(PlayerLinkedAccount))]
        public FsmObject storePlayerLinkedAccount;

        // --- MISCELLANEOUS PROPERTIES
        
        [Tooltip("Gets the error string fired."), ActionSection("Miscellaneous Properties")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when an error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // --- Start

            PlayerLinkedAccount temp = playerLinkedAccounts.Values[index.Value] as PlayerLinkedAccount;
            // A null element, or one that is not a PlayerLinkedAccount wrapper, leaves temp null,
            // so this line throws before any output is written.
            PlayFab.ServerModels.PlayerLinkedAccount tempPPM = temp.playerLinkedAccount;

            // --- Get the properties

            // PlayerLinkedAccount
            platform.Value = tempPPM.Platform.ToString();
            platformUserID.Value = tempPPM.PlatformUserId;
            username.Value = tempPPM.Username;
            email.Value = tempPPM.Email;

            // Store data
            storePlayerLinkedAccount.Value = temp;

            // The log line comes after the wrapper is stored, so it marks that every output,
            // storePlayerLinkedAccount included, was set.
            if (log)
            {
                Debug.Log("PVUELog - Getting Player Linked Account Properties was successful!");
            }

            // --- End
            
            Finish();
        }
    }
}
