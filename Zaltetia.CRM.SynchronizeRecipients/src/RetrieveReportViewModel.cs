/*
 * Drives a view that fetches a report for the campaign activity named by the page's "id"
 * query-string value and stores it as an annotation. Construction starts a chain of asynchronous
 * calls: the configuration is retrieved, then the campaign activity, and only then is the report
 * command enabled. Running the command sends a request built from the stored configuration, the
 * activity's list id and the chosen locale and timezone. The returned report data is then passed
 * to the annotation adapter. Each callback posts its property changes through the dispatcher, and
 * IsBusy, BusyMessage, LastError and ResultMessage report progress and failures to the bound view.
 */
namespace Zaltetia.CRM.SynchronizeRecipients
{
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Input;
using System.Windows.Threading;
using Zaltetia.CRM.SynchronizeRecipients.Adapters;
using Zaltetia.CRM.SynchronizeRecipients.HandledExceptions;
using Zaltetia.CRM.SynchronizeRecipients.RecipientServiceReference;
using My.Resources;
using zenlaFen.Crm;
using zenlaFen.Xrm.Sdk.Silverlight;

public class RetrieveReportViewModel : INotifyPropertyChanged
{
    #region Fields

    public bool _isBusy;
    public string _busyMessage;
    public string _lastError;
    public string _resultMessage;
    public string _reportLocale;
    public string _reportTimezone;

    /// <summary>
    /// Set only once the activity retrieval succeeds; RetrieveReport reads its ListId and Id, so
    /// the command must not run before then.
    /// </summary>
    private CampaignActivity _campaignActivity;

    /// <summary>
    /// Maps locale codes sent to the report service (for example "de_DE") to neutral cultures.
    /// </summary>
    private Dictionary<string, CultureInfo> _supportedLocales;
    private string[] _supportedTimezones;

    private readonly CrmHelperBase _crmHelper;
    private readonly ZaltetiaConfigurationAdapter _zaltetiaConfigurationAdapter;
    private readonly CampaignActivityAdapter _campaignActivityAdapter;
    private readonly AnnotationAdapter _annotationAdapter;

    /// <summary>
    /// Filled by RetrieveConfigurationCompleted and reused for every report request and service
    /// client.
    /// </summary>
    private Configuration _zaltetiaConfig;
    private readonly Guid activityId;

    #endregion

    #region Public Properties

    public bool IsBusy
    {
        get
        {
            return _isBusy;
        }

        set
        {
            if (_isBusy != value)
            {
                _isBusy = value;
                PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }
    }

    public string BusyMessage
    {
        get
        {
            return _busyMessage;
        }

        set
        {
            if (_busyMessage != value)
            {
                _busyMessage = value;
                PropertyChanged(this, new PropertyChangedEventArgs("BusyMessage"));
            }
        }
    }

    public string LastError
    {
        get
        {
            return _lastError;
        }

        set
        {
            if (_lastError != value)
            {
                _lastError = value;
                PropertyChanged(this, new PropertyChangedEventArgs("LastError"));
            }
        }
    }

    public string ResultMessage
    {
        get
        {
            return _resultMessage;
        }

        set
        {
            if (_resultMessage != value)
            {
                _resultMessage = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ResultMessage"));
            }
        }
    }

    public string ReportLocale
    {
        get
        {
            return _reportLocale;
        }

        set
        {
            _reportLocale = value;
            PropertyChanged(this, new PropertyChangedEventArgs("ReportLocale"));
        }
    }

    public string ReportTimezone
    {
        get
        {
            return _reportTimezone;
        }

        set
        {
            if (_reportTimezone != value)
            {
                _reportTimezone = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ReportTimezone"));
            }
        }
    }

    public CampaignActivity CampaignActivity
    {
        get
        {
            return _campaignActivity;
        }
        set
        {
            _campaignActivity = value;
            PropertyChanged(this, new PropertyChangedEventArgs("CampaignActivity"));
        }
    }

    public string HeaderText
    {
        get
        {
            return Strings.GetReportHeader;
        }
    }

    public string SubHeaderText
    {
        get
        {
            return Strings.GetReportSubHeader;
        }
    }

    public string CommandCaption
    {
        get
        {
            return Strings.ButtonGetReportCaption;
        }
    }

    public Dictionary<string, CultureInfo> SupportedLocales
    {
        get
        {
            return _supportedLocales;
        }
    }

    public string[] SupportedTimezones
    {
        get
        {
            return _supportedTimezones;
        }
    }

    public string TimezoneText
    {
        get
        {
            return Strings.TimeZoneLabel;
        }
    }

    public string LocaleText
    {
        get
        {
            return Strings.LocaleLabel;
        }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Adapters are built before any call that needs them, and the async chain starts last.
    /// </summary>
    public RetrieveReportViewModel()
    {
        try
        {
            _crmHelper = new CrmHelperBase();

            _zaltetiaConfigurationAdapter = new ZaltetiaConfigurationAdapter(_crmHelper);
            _campaignActivityAdapter = new CampaignActivityAdapter(_crmHelper);
            _annotationAdapter = new AnnotationAdapter(_crmHelper);

            InitializeLocales();
            InitializeTimezones();

            // Writes the backing fields directly, so no PropertyChanged is raised during
            // construction.
            _busyMessage = Strings.RetrievingConfigMsg;
            _isBusy = true;
            // A missing or malformed "id" value makes the Guid constructor throw, which lands in
            // the catch below.
            this.activityId = new Guid(HtmlPage.Document.QueryString["id"]);
            // activityId is passed as the async state, and RetrieveConfigurationCompleted reads it
            // back from AsyncState.
            _zaltetiaConfigurationAdapter.BeginRetrieveConfiguration(this.RetrieveConfigurationCompleted, activityId);
        }
        catch (Exception ex)
        {
            // Failures here leave busy off and the error text in LastError, with no retrieval
            // started.
            _lastError = ex.ToString();
            _isBusy = false;
        }
    }

    #endregion

    #region Private Methods

    private void InitializeLocales()
    {
        // The default locale follows the UI culture's two-letter language: for example "fr-CA"
        // gives "FR" and so "fr_FR", while "es" falls through to "en_EN".
        _supportedLocales = new Dictionary<string, CultureInfo>();
        var culture = new CultureInfo("de");
        _supportedLocales.Add("de_DE", culture);
        var cultureEN = new CultureInfo("en");
        _supportedLocales.Add("en_EN", cultureEN);
        var cultureFR = new CultureInfo("fr");
        _supportedLocales.Add("fr_FR", cultureFR);
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpper() == "DE")
            {
                _reportLocale = "de_DE";
                return;
            }
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpper() == "FR")
            {
                _reportLocale = "fr_FR";
                return;
            }
            _reportLocale = "en_EN";
    }

    /// <summary>
    /// Produces 27 names, from "Etc/GMT-12" through "Etc/GMT" to "Etc/GMT+14".
    /// </summary>
    private void InitializeTimezones()
    {
        var timezones = new List<string>();

        // Ranges from 'GMT-12' to 'GMT+14'
        for (var i = -12; i <= 14; i++)
        {
            if (i > 0)
            {
                // The "+#" format writes an explicit plus sign, so i = 3 becomes "Etc/GMT+3".
                timezones.Add(string.Format("Etc/GMT{0:+#}", i));
            }
            else if (i < 0)
            {
                timezones.Add(string.Format("Etc/GMT{0}", i));
            }
            else
            {
                timezones.Add("Etc/GMT");
            }
        }

        _supportedTimezones = timezones.ToArray();
        // The default must be one of the generated entries; "Etc/GMT+1" comes from i = 1.
        _reportTimezone = "Etc/GMT+1";
    }

    /// <summary>
    /// Second step of the chain: it stores the configuration and then starts the activity
    /// retrieval.
    /// </summary>
    private void RetrieveConfigurationCompleted(IAsyncResult asyncResult)
    {
        try
        {
            this._zaltetiaConfig = this._zaltetiaConfigurationAdapter.EndRetrieveConfiguration(asyncResult);
            // If the state is not a Guid, the cast throws and the error is reported below.
            Guid id = (Guid)asyncResult.AsyncState;
            // Callbacks may complete off the UI thread, so bound properties are changed through
            // the dispatcher.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                this.BusyMessage = Strings.RetrievingCampaignActivityMessage;
            });
            // The activity lookup starts only after the configuration has been stored, so
            // RetrieveReport never runs without it once the command is enabled.
            this._campaignActivityAdapter.BeginRetrieve(id, this.RetrieveCampaignActivityCompleted, null);
        }
        catch (Exception ex)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                this.IsBusy = false;
                this.LastError = ex.ToString();
            });
        }
    }

    private void RetrieveCampaignActivityCompleted(IAsyncResult asyncResult)
    {
        try
        {
            // Turns the retrieved entity into the CampaignActivity that the report request and the
            // annotation use.
            var entity = _campaignActivityAdapter.EndRetrieve(asyncResult);
            var activity = new CampaignActivity()
            {
                Id = entity.Id,
                ListId = entity.GetInteger("inx_listid")
            };

            // The command is enabled only on success; after a failure it stays as it was.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                this.CampaignActivity = activity;
                ((RelayCommand)this.RetrieveReportCommand).IsEnabled = true;
            });
        }
        catch (Exception ex)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                this.LastError = ex.ToString();
            });
        }
        finally
        {
            // Busy is cleared whether or not the retrieval succeeded; dispatcher items run in
            // posting order, so this follows the success or error update.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                this.IsBusy = false;
                this.BusyMessage = string.Empty;
            });
        }
    }
    #endregion

    #region RetrieveReport command

    #region ICommand implementation
    private ICommand _retrieveReportCommand;

    /// <summary>
    /// Created lazily on first access, and the same instance is then returned and cast to
    /// RelayCommand to toggle IsEnabled.
    /// </summary>
    public ICommand RetrieveReportCommand
    {
        get
        {
            if (this._retrieveReportCommand == null)
            {
                this._retrieveReportCommand = new RelayCommand(this.RetrieveReport);
            }
            return this._retrieveReportCommand;
        }
    }

    #endregion

    private void RetrieveReport()
    {
        IsBusy = true;
        BusyMessage = Strings.RetrievingReportMsg;

        // A new client is created for every request from the stored configuration.
        RecipientServiceClient recipientServiceClient = RecipientServiceClientWrapper.CreateRecipientServiceClient(_zaltetiaConfig);
        // The handler is attached before ExecuteAsync so that the completion cannot be missed.
        recipientServiceClient.ExecuteCompleted += RetrieveReportCompleted;

        var recipientServiceClientRequest = new RetrieveReportRequest
        {
            Configuration = _zaltetiaConfig,
            ListId = this.CampaignActivity.ListId,
            ReportLocale = this.ReportLocale,
            ReportTimezone = this.ReportTimezone
        };

        // The client itself is passed as user state and travels on to the annotation call.
        recipientServiceClient.ExecuteAsync(recipientServiceClientRequest, recipientServiceClient);
    }

    /// <summary>
    /// Runs when the service call completes; on success IsBusy stays true because the annotation
    /// save continues the operation.
    /// </summary>
    private void RetrieveReportCompleted(object sender, ExecuteCompletedEventArgs e)
    {
        var recipientServiceClient = e.UserState as RecipientServiceClient;

        try
        {
            // Reading Result rethrows the failed call's error, and a response of another type
            // gives null, so ReportData throws; both end in the catch.
            var executeResponse = e.Result as RetrieveReportResponse;

            var reportData = executeResponse.ReportData;

            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                BusyMessage = Strings.SavingReportMsg;
            });

            // The report data is saved on the current activity, and CreateAnnotationCompleted
            // finishes the chain.
            _annotationAdapter.BeginCreateAnnotation(CampaignActivity.Id, reportData, CreateAnnotationCompleted, recipientServiceClient);
        }
        catch (Exception ex)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                IsBusy = false;
                LastError = ex.ToString();
            });
        }
    }

    /// <summary>
    /// Last step: it shows the result and always clears busy.
    /// </summary>
    private void CreateAnnotationCompleted(IAsyncResult asyncResult)
    {
        try
        {
            _annotationAdapter.EndCreateAnnotation(asyncResult);
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                // After a successful save the command is disabled, so this view cannot request the
                // report again.
                ResultMessage = Strings.CreatedSuccessfully;
                ((RelayCommand)this.RetrieveReportCommand).IsEnabled = false;
            });
        }
        catch (Exception ex)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                LastError = ex.ToString();
            });
        }
        finally
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
               {
                   IsBusy = false;
               });
        }
    }
    #endregion

    #region INotifyPropertyChanged implementation

    /// <summary>
    /// Raised by every setter above; ReportLocale and CampaignActivity raise it even when the value
    /// is unchanged.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    #endregion
}
}
