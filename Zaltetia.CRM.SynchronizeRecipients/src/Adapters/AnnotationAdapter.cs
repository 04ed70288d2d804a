/*
 * Creates a CRM note that attaches a PDF report to a campaign activity, using the Begin/End
 * asynchronous pattern. BeginCreateAnnotation opens a service connection and starts the create,
 * with completion routed through CompletedCallBacks.CreateCompleted. EndCreateAnnotation then
 * returns the new record's Id or rethrows the recorded error.
 */
using System;
using zenlaFen.Xrm.Sdk.Silverlight;
using Zaltetia.CRM.SynchronizeRecipients.QueryHelpers;
using zenlaFen.Crm;

namespace Zaltetia.CRM.SynchronizeRecipients.Adapters
{
    public class AnnotationAdapter : AdapterBase
    {
        public AnnotationAdapter(zenlaFen.Crm.ICrmHelper crmHelper) : base(crmHelper)
        {
        }

        public IAsyncResult BeginCreateAnnotation(Guid campaignActivityId, string ReportData, AsyncCallback callback, object asyncState)
        {
            IOrganizationService Service = CreateCrmConnection();

            // Carries the connection plus the caller's callback and state, so the shared
            // completion handler can reach them once the create finishes.
            MyAsyncState myAsyncState = new MyAsyncState()
            {
                Service = Service,
                CallBack = callback,
                AsyncState = asyncState
            };

            Entity newAnnotation = new Entity("annotation");
            // ReportData goes into the document body unchanged; filename and mimetype mark the
            // attachment as a PDF.
            newAnnotation.SetString("documentbody", ReportData);
            newAnnotation.SetString("filename", "Zaltetia_Professional_Report.PDF");
            newAnnotation.SetBoolean("isdocument", true);
            newAnnotation.SetString("mimetype", "application/pdf");
            newAnnotation.SetLookup("objectid", EntityNames.campaignactivity.ToString(), campaignActivityId);
            newAnnotation.SetString("subject", My.Resources.Strings.AnnotationSubject);
            
            Service.BeginCreate(newAnnotation, new AsyncCallback(CompletedCallBacks.CreateCompleted), myAsyncState);

            // This object holds only the caller's state, not the new Id.
            return new CreateAsyncResult() { AsycnStateField = asyncState };
        }

        public Guid EndCreateAnnotation(IAsyncResult asyncResult)
        {
            // The result must be both a MyAsyncResult and a CreateAsyncResult, or a cast throws
            // InvalidCastException; a stored error is rethrown before the Id is read.
            MyAsyncResult myAsyncResult = (MyAsyncResult)asyncResult;
            if (myAsyncResult.LastError != null)
            {
                throw myAsyncResult.LastError;
            }

            CreateAsyncResult CAR = (CreateAsyncResult)asyncResult;
            return CAR.Id;
        }
    }
}
