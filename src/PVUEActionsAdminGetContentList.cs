/*
 * Lists the title's content files under a key prefix through the PlayFab admin API and copies the
 * response into PlayMaker variables. On success the item count and total byte size go into integer
 * variables. Each returned content entry is wrapped in a ScriptableObject holder so it can be
 * stored in an FsmArray. Failure stores the error text and fires errorEvent without finishing the
 * action.
 */
using System;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("List all contents of the title and get statistics such as size.")]
    public class PVUEActionsAdminGetContentList : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Limits the response to keys that begin with the specified prefix. You can use prefixes to list contents under a folder, or for a specified version, etc.")]
        public FsmString prefix;

        [ActionSection("Response Properties")]
        [Tooltip("Number of content items returned. We currently have a maximum of 1000 items limit.")]
        public FsmInt itemCount;

        [Tooltip("The total size of listed contents in bytes.")]
        public FsmInt totalSize;

        [UIHint(UIHint.Variable)]
        [Tooltip("List of content items.")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.ContentInfo))]
        public FsmArray contents;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            var request = new PlayFab.AdminModels.GetContentListRequest { Prefix = prefix.Value };
            PlayFab.PlayFabAdminAPI.GetContentList(request,
                result =>
                {
                    itemCount.Value = result.ItemCount;
                    // Convert.ToInt32 throws OverflowException when the total size exceeds
                    // Int32.MaxValue (2,147,483,647 bytes), and the rest of this callback then
                    // does not run.
                    totalSize.Value = Convert.ToInt32(result.TotalSize);

                    // Each entry gets its own holder so the array elements match the ContentInfo
                    // holder type that the contents field is declared with. An empty listing gives
                    // an empty array, which replaces any earlier contents.
                    var contentInfos = new WeltaLin.AdminModels.ContentInfo[result.Contents.Count];
                    for (int i = 0; i < result.Contents.Count; i++)
                    {
                        contentInfos[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.AdminModels.ContentInfo>();
                        contentInfos[i].contentInfo = result.Contents[i];
                    }
                    contents.Values = contentInfos;

                    if (log)
                    {
                        UnityEngine.Debug.Log("PVUELog - Getting Content List was successful!");
                    }
                    Finish();
                },
                errorCall =>
                {
                    UnityEngine.Debug.Log("PVUELog - There was an error Getting Content List! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                });
        }
    }
}
