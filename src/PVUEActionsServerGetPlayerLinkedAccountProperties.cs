/*
 * Unwraps the single PlayerLinkedAccount held in an FsmObject and copies its platform, platform
 * user id, username and email into string variables. OnEnter does the copy, writes a log line when
 * log is on and finishes in the same frame. No request is sent.
 */
using Newtonsoft.Json;
using WeltaLin.ServerModels;
using UnityEngine;
using PlayFab.Internal;
using System;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Title Action For Retrieving Player Linked Account Properties.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Player Linked Account properties.")]
	public class PVUEActionsServerGetPlayerLinkedAccountProperties : FsmStateAction
	{
        [UIHint(UIHint.Variable), Tooltip("Array of Player Linked Account."),
        ObjectType(typeof(PlayerLinkedAccount)), ActionSection("Request Properties")]
        public FsmObject playerLinkedAccount;

        // --- RESPONSE PROPERTIES

        // Response
        [Tooltip("Authentication platform. (Read Only)"), ActionSection("Response Properties")]
        public FsmString platform;
        [Tooltip("Platform user identifier. (Read Only)")]
        public FsmString platformUserID;
        [Tooltip("Linked account's username. (Read Only)")]
        public FsmString username;
        [Tooltip("Linked account's email. (Read Only)")]
        public FsmString email;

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

            // JSON Response
            PlayerLinkedAccount tempJSON = playerLinkedAccount.Value as PlayerLinkedAccount;
            // playerLinkedAccount must hold a PlayerLinkedAccount wrapper. Anything else makes the
            // as cast give null and this line throw NullReferenceException.
            PlayFab.ServerModels.PlayerLinkedAccount tempPLA = tempJSON.playerLinkedAccount;

            // Platform is an enum and is stored as its member name text.
            platform.Value = tempPLA.Platform.ToString();
            platformUserID.Value = tempPLA.PlatformUserId;
            username.Value = tempPLA.Username;
            email.Value = tempPLA.Email;

            if (log)
            {
                // Reached only after all four outputs have been set, so the message means every
                // copy went through.
                Debug.Log("PVUELog - Getting Player Linked Account Properties was successful! (Server)");
            }

            // --- End

            Finish();
        }
    }
}
