using HutongGames.PlayMaker;
using PlayFab.AdminModels;
using UnityEngine;
#if UNITY_2019_3_OR_NEWER && !CONDITIONAL_EXPRESSION_ENABLE_IL2CPP
using ConditionalExpression;
#endif //UNITY_2019_3_OR_NEWER && !CONDITIONAL_EXPRESSION_ENABLE_IL2CPP

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves a download URL for the requested report.")]
    public class PVUEActionsAdminGetDataReport : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Report name.")]
        public FsmString reportName;

        [RequiredField]
        [Tooltip("Reporting year (UTC).")]
        public FsmInt year;

        [RequiredField]
        [Tooltip("Reporting month (UTC).")]
        public FsmInt month;

        [RequiredField]
        [Tooltip("Reporting year (UTC).")]
        public FsmInt day;


        [ActionSection("Response Properties")]

        [Tooltip("The URL where the requested report can be downloaded.")]
        public FsmString downloadURL;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;




        public override void OnEnter()
        {
            var request = new GetDataReportRequest { ReportName = reportName.Value, Year = year.Value, Month = month.Value, Day = day.Value };
            PlayFab.PlayFabAdminAPI.GetDataReport(request,
            result =>
            {
                downloadURL.Value = result.DownloadUrl;
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Data Report was successful!");
                }
                Finish();
            },
            (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting Data Report! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
