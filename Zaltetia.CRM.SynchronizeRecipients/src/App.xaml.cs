using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using zenlaFen.Crm;
using zenlaFen.Xrm.Sdk.Silverlight;
using Zaltetia.CRM.SynchronizeRecipients.RecipientServiceReference;
using Zaltetia.CRM.SynchronizeRecipients;
using System.Globalization;
using System.Threading;

namespace Zaltetia.CRM.SynchronizeRecipients
{
    public partial class App : Application
    {

        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            this.InitializeComponent();
        }

        /// <summary>
        /// returns a paramter given from silverlightcontrol or querystring
        /// </summary>
        private static string GetParam(string key, StartupEventArgs param)
        {
            // The query string is read after the init params, so a key present in both ends up
            // with the query-string value. A key found in neither yields an empty string.
            string value = string.Empty;
            try
            {
                value = param.InitParams[key];
            }
            catch { }

            try
            {
                value = HtmlPage.Document.QueryString[key];
            }
            catch { }

            return value;
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            int lcid = 0;
            try
            {
                // Converting an empty string throws, which lands in the catch and gives 0;
                // Convert.ToInt32 turns a null string into 0.
                lcid = Convert.ToInt32(GetParam("userlcid", e));
            }
            catch
            {
                lcid = 0;
            }

            string cultureName = GlobalizationHelper.GetLanguageNameByLCID(lcid);
            // When no culture name is found for the LCID, the thread cultures are left as they
            // are.
            if (!string.IsNullOrWhiteSpace(cultureName))
            {
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(cultureName);
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(cultureName);
            }

            var action = GetParam("action", e);
            // The action value is compared case-sensitively; any other value, including an empty
            // one, opens MainPage.
            if (action == "GetReport")
            {
                this.RootVisual = new RetrieveReportPage() { DataContext = new RetrieveReportViewModel() };
            }
            else
            {
                this.RootVisual = new MainPage();
            }
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then report the exception using
            // the browser's exception mechanism. On IE this will display it a yellow alert 
            // icon in the status bar and Firefox will display a script error.
            if (!System.Diagnostics.Debugger.IsAttached)
            {

                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 
                e.Handled = true;
                // The report is queued on the dispatcher rather than run inline from the exception
                // handler.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
           
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes and CRLF are replaced because the message is placed inside a
                // double-quoted JavaScript string literal.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");
                // Errors raised while reporting are swallowed so that reporting cannot fail in
                // turn.
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (System.Exception)
            {
            }
        }
    }
}
