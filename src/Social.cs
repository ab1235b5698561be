/*
 * PlayMaker state actions, each wrapping one PlayFab server API call for friends, friend tags,
 * Steam achievements or leaderboards. Each follows the same path: OnEnter reads its Fsm fields
 * into a request, sends it asynchronously, and the state keeps running until a callback fires.
 * List results are turned element by element into new WeltaLin ScriptableObject wrappers that
 * FsmArray variables can store, and wrapped inputs are unwrapped the same way. On success an
 * action calls Finish; on failure it logs, writes the error text to error and sends errorEvent.
 */
using HutongGames.PlayMaker;
using System;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Sends an add-friend request for playfabID. All four friend identifier fields are copied into
    /// the request as they stand; the action itself does not pick one of them or check that any is
    /// set.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Adds the Friend user to the friendlist of the user with PlayFabId. At least one of FriendPlayFabId,FriendUsername,FriendEmail, or FriendTitleDisplayName should be initialized.")]
    public class PVUEActionsServerAddFriend : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("PlayFab identifier of the player to add a new friend.")]
        public FsmString playfabID;
        [Tooltip("The PlayFab identifier of the user being added.")]
        public FsmString friendPlayfabID;
        [Tooltip("The PlayFab username of the user being added.")]
        public FsmString friendUserName;
        [Tooltip("Email address of the user being added.")]
        public FsmString friendEmail;
        [Tooltip("Title-specific display name of the user to being added.")]
        public FsmString friendTitleDisplayName;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public PVUEActionsServerAddFriend()
        {
        }

        public override void OnEnter()
        {
            PlayFab.ServerModels.AddFriendRequest request = new PlayFab.ServerModels.AddFriendRequest()
            {
                PlayFabId = playfabID.Value,
                FriendPlayFabId = friendPlayfabID.Value,
                FriendUsername = friendUserName.Value,
                FriendEmail = friendEmail.Value,
                FriendTitleDisplayName = friendTitleDisplayName.Value
            };

            // The success reply carries nothing this action keeps, so the callback only logs and
            // finishes.
            PlayFab.PlayFabServerAPI.AddFriend(request, (result) => 
            {
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Adding Friend was successful (Server)!");
                }

                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Adding Friend (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // Finish is not called on failure, so the state moves on only through a transition
                // bound to errorEvent.
                Fsm.Event(errorEvent);
            }, null);
        }
    }

    /// <summary>
    /// Gets the friend list of playfabID, with an optional limit on which profile properties come
    /// back. Each returned friend is stored in friends as a WeltaLin.ServerModels.FriendInfo
    /// wrapper.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the current friends for the user with PlayFabId, constrained to users who have PlayFab accounts. Friends from linked accounts (Facebook, Steam) are also included. You may optionally exclude some linked services' friends.")]
    public class PVUEActionsServerGetFriendsList : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("PlayFab identifier of the player whose friend list to get.")]
        public FsmString playfabID;
        /// <summary>
        /// These two flags are FsmBool fields, unlike the plain bools of the friend leaderboard
        /// action, so they can be bound to FSM variables and are read at OnEnter time.
        /// </summary>
        [Tooltip("Indicates whether Steam service friends should be included in the response. Default is true.")]
        public FsmBool includeSteamFriends;
        [Tooltip("Indicates whether Facebook friends should be included in the response. Default is true.")]
        public FsmBool includeFacebookFriends;
        [Tooltip("If non-null, this determines which properties of the resulting player profiles to return. For API calls from the client, only the allowed client profile properties for the title may be requested. These allowed properties are configured in the Game Manager 'Client Profile Options' tab in the 'Settings' section.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ServerModels.PlayerProfileViewConstraints))]
        public FsmObject profileContraints;

        [ActionSection("Response Properties")]
        [Tooltip("Array of friends found. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.FriendInfo), "", 0, 0, 65536)]
        public FsmArray friends;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public PVUEActionsServerGetFriendsList()
        {
        }

        public override void OnEnter()
        {
            // profileContraints is optional. An empty or mismatched variable makes the cast give
            // null, and the next line passes null on as ProfileConstraints instead of reading a
            // field from it.
            WeltaLin.ServerModels.PlayerProfileViewConstraints constraints = profileContraints.Value as WeltaLin.ServerModels.PlayerProfileViewConstraints;
            PlayFab.ServerModels.PlayerProfileViewConstraints playerProfileCon = constraints != null ? constraints.playerProfileViewConstraints : null;

            PlayFab.ServerModels.GetFriendsListRequest request = new PlayFab.ServerModels.GetFriendsListRequest()
            {
                PlayFabId = playfabID.Value,
                IncludeSteamFriends = includeSteamFriends.Value,
                IncludeFacebookFriends = includeFacebookFriends.Value,
                ProfileConstraints = playerProfileCon
            };

            PlayFab.PlayFabServerAPI.GetFriendsList(request, (result) => 
            {
                // The wrapper array is sized to the reply. For example, a reply with 3 friends
                // gives 3 new FriendInfo objects, each holding the PlayFab entry at the same
                // index; an empty list yields an empty array.
                WeltaLin.ServerModels.FriendInfo[] tempF = new WeltaLin.ServerModels.FriendInfo[result.Friends.Count];

                for (int i = 0; i < result.Friends.Count; i++)
                {
                    tempF[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.FriendInfo>();
                    tempF[i].friendInfo = result.Friends[i];
                }
                // Assigning Values puts the new array in place of the old one, so the friends of
                // an earlier run are not kept.
                friends.Values = tempF;

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Getting Friends List was successful (Server)!");
                }

                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Getting Friends List (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }

    /// <summary>
    /// Removes friendPlayfabID from the friend list of the player given by playfabID. Both
    /// identifiers are required and are copied into the request unchanged.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Removes the specified friend from the the user's friend list.")]
    public class PVUEActionsServerRemoveFriend : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("PlayFab identifier of the friend account which is to be removed.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("PlayFab identifier of the friend account which is to be removed.")]
        public FsmString friendPlayfabID;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public PVUEActionsServerRemoveFriend()
        {
        }

        public override void OnEnter()
        {
            PlayFab.ServerModels.RemoveFriendRequest request = new PlayFab.ServerModels.RemoveFriendRequest()
            {
                PlayFabId = playfabID.Value,
                FriendPlayFabId = friendPlayfabID.Value
            };

            // No result data is read; success only logs and finishes.
            PlayFab.PlayFabServerAPI.RemoveFriend(request, (result) => 
            {
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Removing Friend was successful (Server)!");
                }

                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Removing Friend (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }

    /// <summary>
    /// Replaces the tag list on one friend entry of playfabId. The tags are first gathered from an
    /// FsmArray of strings into a List, the type the request takes.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Updates the tag list for a specified user in the friend list of the local user.")]
    public class PVUEActionsServerSetFriendTags : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("PlayFab identifier of the friend account to which the tag(s) should be applied.")]
        public FsmString friendPlayfabID;
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabId;
        [RequiredField]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        [Tooltip("Array of tags to set on the friend account.")]
        public FsmArray tags;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public PVUEActionsServerSetFriendTags()
        {
        }

        public override void OnEnter()
        {
            System.Collections.Generic.List<string> tagsTemp = new System.Collections.Generic.List<string>();
            // Each element is cast with as, so an element that is not a string is added as null
            // rather than throwing. An empty array sends an empty tag list.
            for (int i = 0; i < tags.Values.Length; i++)
            {
                tagsTemp.Add(tags.Values[i] as string);
            }

            PlayFab.ServerModels.SetFriendTagsRequest request = new PlayFab.ServerModels.SetFriendTagsRequest()
            {
                FriendPlayFabId = friendPlayfabID.Value,
                PlayFabId = playfabId.Value,
                Tags = tagsTemp
            };

            // Success returns nothing that is stored; only the log line and Finish follow.
            PlayFab.PlayFabServerAPI.SetFriendTags(request, (result) => 
            {
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Setting Friend Tags was successful (Server)!");
                }

                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Setting Friend Tags (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }

    /// <summary>
    /// Grants the Steam achievements listed as WeltaLin.ServerModels.AwardSteamAchievementItem
    /// wrappers in achievements. The per-item results come back as new wrappers in
    /// achievementResults.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Awards the specified users the specified Steam achievements.")]
    public class PVUEActionsServerAwardSteamAchievement : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.AwardSteamAchievementItem), "", 0, 0, 65536)]
        [Tooltip("Array of achievements to grant and the users to whom they are to be granted.")]
        public FsmArray achievements;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.AwardSteamAchievementItem), "", 0, 0, 65536)]
        [Tooltip("Array of achievements granted.")]
        public FsmArray achievementResults;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public PVUEActionsServerAwardSteamAchievement()
        {
        }

        public override void OnEnter()
        {
            // The as cast gives a non-null array only if the array held by achievements is typed
            // with this wrapper element type, as its ArrayEditor attribute declares.
            WeltaLin.ServerModels.AwardSteamAchievementItem[] tempA = achievements.Values as WeltaLin.ServerModels.AwardSteamAchievementItem[];
            PlayFab.ServerModels.AwardSteamAchievementItem[] tAchievements = new PlayFab.ServerModels.AwardSteamAchievementItem[tempA.Length];
            for (int i = 0; i < tAchievements.Length; i++)
            {
                tAchievements[i] = new PlayFab.ServerModels.AwardSteamAchievementItem();
                // Each element of the request array ends up as the PlayFab item held inside the
                // matching wrapper, at the same index.
                tAchievements[i] = tempA[i].awardSteamAchievementItem;
            }

            // The List is filled from the array in index order, so the request carries the items
            // in the order that achievements lists them.
            PlayFab.ServerModels.AwardSteamAchievementRequest request = new PlayFab.ServerModels.AwardSteamAchievementRequest()
            {
                Achievements = new System.Collections.Generic.List<PlayFab.ServerModels.AwardSteamAchievementItem>(tAchievements)
            };

            PlayFab.PlayFabServerAPI.AwardSteamAchievement(request, (result) => 
            {
                // The results are wrapped the way the inputs were unwrapped, in the other
                // direction. For example, two results give two new AwardSteamAchievementItem
                // ScriptableObjects at indices 0 and 1.
                WeltaLin.ServerModels.AwardSteamAchievementItem[] tempAr = new WeltaLin.ServerModels.AwardSteamAchievementItem[result.AchievementResults.Count];
                for (int aI = 0; aI < result.AchievementResults.Count; aI++)
                {
                    tempAr[aI] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.AwardSteamAchievementItem>();
                    tempAr[aI].awardSteamAchievementItem = result.AchievementResults[aI];
                }
                // achievementResults is given the new array, so results from an earlier run are
                // not kept.
                achievementResults.Values = tempAr;

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Awarding Steam Achievement was successful (Server)!");
                }

                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Awarding Steam Achievement (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }

    /// <summary>
    /// Gets a leaderboard of playfabID's friends ranked by statisticName, starting at startPosition
    /// and asking for at most maxResultsCount entries. Each entry is wrapped as a
    /// WeltaLin.ServerModels.PlayerLeaderboardEntry.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves a list of ranked friends of the given player for the given statistic, starting from the indicated point in the leaderboard")]
    public class PVUEActionsServerGetFriendLeaderboard : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("The player whose friend leaderboard to get.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Statistic used to rank friends for this leaderboard.")]
        public FsmString statisticName;
        [RequiredField]
        [Tooltip("Position in the leaderboard to start this listing (defaults to the first entry).")]
        public FsmInt startPosition;
        [RequiredField]
        [Tooltip("Maximum number of entries to retrieve.")]
        public FsmInt maxResultsCount;
        /// <summary>
        /// Plain bool fields defaulting to true through their initializers, since this action has
        /// no Reset override. They are set in the inspector and, unlike FsmBool fields, cannot be
        /// bound to FSM variables.
        /// </summary>
        [Tooltip("Indicates whether Steam service friends should be included in the response. Default is true.")]
        public bool includeSteamFriends = true;
        [Tooltip("Indicates whether Facebook friends should be included in the response. Default is true.")]
        public bool includeFacebookFriends = true;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Ordered list of leaderboard entries. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.PlayerLeaderboardEntry), "", 0, 0, 65536)]
        public FsmArray leaderBoard;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public PVUEActionsServerGetFriendLeaderboard()
        {
        }

        public override void OnEnter()
        {
            PlayFab.ServerModels.GetFriendLeaderboardRequest request = new PlayFab.ServerModels.GetFriendLeaderboardRequest()
            {
                PlayFabId = playfabID.Value,
                StatisticName = statisticName.Value,
                StartPosition = startPosition.Value,
                MaxResultsCount = maxResultsCount.Value,
                IncludeSteamFriends = includeSteamFriends,
                IncludeFacebookFriends = includeFacebookFriends
            };

            PlayFab.PlayFabServerAPI.GetFriendLeaderboard(request, (result) => 
            {
                // Entries are wrapped in the order the reply gives them, so index 0 of leaderBoard
                // holds the first returned entry and the last index holds the last one.
                WeltaLin.ServerModels.PlayerLeaderboardEntry[] tempLE = new WeltaLin.ServerModels.PlayerLeaderboardEntry[result.Leaderboard.Count];

                for (int i = 0; i < result.Leaderboard.Count; i++)
                {
                    tempLE[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.PlayerLeaderboardEntry>();
                    tempLE[i].playerLeaderboardEntry = result.Leaderboard[i];
                }
                // tempLE is already of this array type, so the as cast just passes it through.
                leaderBoard.Values = tempLE as WeltaLin.ServerModels.PlayerLeaderboardEntry[];

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Getting Friend Leaderboard was successful (Server)!");
                }

                // Finish is reached only after leaderBoard has been filled, so states that follow
                // can read the entries.
                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Getting Friend Leaderboard (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }

    /// <summary>
    /// Works like the friend leaderboard action but over all players ranked by statisticName, with
    /// no player or friend filters in the request.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves a list of ranked users for the given statistic, starting from the indicated point in the leaderboard.")]
    public class PVUEActionsServerGetLeaderboard : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Statistic used to rank friends for this leaderboard.")]
        public FsmString statisticName;
        [RequiredField]
        [Tooltip("Position in the leaderboard to start this listing (defaults to the first entry).")]
        public FsmInt startPosition;
        /// <summary>
        /// Not marked as required, yet its Value is copied into the request whatever it holds.
        /// </summary>
        [Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
        public FsmInt maxResultsCount;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Ordered list of leaderboard entries. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.PlayerLeaderboardEntry), "", 0, 0, 65536)]
        public FsmArray leaderBoard;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public PVUEActionsServerGetLeaderboard()
        {
        }

        public override void OnEnter()
        {
            PlayFab.ServerModels.GetLeaderboardRequest request = new PlayFab.ServerModels.GetLeaderboardRequest()
            {
                StatisticName = statisticName.Value,
                StartPosition = startPosition.Value,
                MaxResultsCount = maxResultsCount.Value
            };

            PlayFab.PlayFabServerAPI.GetLeaderboard(request, (result) => 
            {
                WeltaLin.ServerModels.PlayerLeaderboardEntry[] tempLE = new WeltaLin.ServerModels.PlayerLeaderboardEntry[result.Leaderboard.Count];

                for (int i = 0; i < result.Leaderboard.Count; i++)
                {
                    tempLE[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.PlayerLeaderboardEntry>();
                    tempLE[i].playerLeaderboardEntry = result.Leaderboard[i];
                }
                // Like the other leaderboard actions, this gives leaderBoard a new array of
                // wrappers, one per returned entry.
                leaderBoard.Values = tempLE as WeltaLin.ServerModels.PlayerLeaderboardEntry[];

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Getting Leaderboard was successful (Server)!");
                }

                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Getting Leaderboard (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }

    /// <summary>
    /// Gets the leaderboard entries for statisticName around the player given by playfabID, the
    /// only player identifier the request carries. Up to maxResultsCount entries are wrapped into
    /// leaderBoard.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves a list of ranked users for the given statistic, centered on the currently signed-in user.")]
    public class PVUEActionsServerGetLeaderboardAroundUser : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Statistic used to rank friends for this leaderboard.")]
        public FsmString statisticName;
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
        public FsmInt maxResultsCount;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Ordered list of leaderboard entries. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.PlayerLeaderboardEntry), "", 0, 0, 65536)]
        public FsmArray leaderBoard;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public PVUEActionsServerGetLeaderboardAroundUser()
        {
        }

        public override void OnEnter()
        {
            PlayFab.ServerModels.GetLeaderboardAroundUserRequest request = new PlayFab.ServerModels.GetLeaderboardAroundUserRequest()
            {
                StatisticName = statisticName.Value,
                PlayFabId = playfabID.Value,
                MaxResultsCount = maxResultsCount.Value
            };

            PlayFab.PlayFabServerAPI.GetLeaderboardAroundUser(request, (result) => 
            {
                // For example, a reply listing 5 entries around the player gives 5 new wrappers in
                // the same order.
                WeltaLin.ServerModels.PlayerLeaderboardEntry[] tempLE = new WeltaLin.ServerModels.PlayerLeaderboardEntry[result.Leaderboard.Count];

                for (int i = 0; i < result.Leaderboard.Count; i++)
                {
                    tempLE[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.PlayerLeaderboardEntry>();
                    tempLE[i].playerLeaderboardEntry = result.Leaderboard[i];
                }
                leaderBoard.Values = tempLE as WeltaLin.ServerModels.PlayerLeaderboardEntry[];

                if (log)
                {
                    // This text is the same as in the plain leaderboard action, so log lines alone
                    // don't tell the two apart.
                    UnityEngine.Debug.Log("PVUELog - Getting Leaderboard was successful (Server)!");
                }

                Finish();
            },
            (errorCall) =>
            {
                // This error text is also the same as in the plain leaderboard action. Only the
                // error variable and errorEvent of this action are set.
                UnityEngine.Debug.Log("PVUELog - There was an error Getting Leaderboard (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
