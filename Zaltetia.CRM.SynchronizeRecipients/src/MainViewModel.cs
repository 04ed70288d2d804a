/*
 * Loads everything the panel needs in one chain of asynchronous callbacks, then pushes it to the
 * recipient service. The configuration comes first because its field mappings decide which member
 * columns are read. The activity gives the platform list id, and the marketing lists are paged
 * into _lists. Each list's members are then read one list after another, and a list joins
 * MarketingLists only once all its pages are in. Changes to bound properties and collections are
 * queued on the UI dispatcher. The command sends one request per list and counts the answers in
 * _pendingRequests.
 */
namespace Zaltetia.CRM.SynchronizeRecipients
{
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Input;
using Zaltetia.CRM.SynchronizeRecipients.Adapters;
using Zaltetia.CRM.SynchronizeRecipients.HandledExceptions;
using Zaltetia.CRM.SynchronizeRecipients.QueryHelpers;
using Zaltetia.CRM.SynchronizeRecipients.RecipientServiceReference;
using My.Resources;
using zenlaFen.Xrm.Sdk.Silverlight;

/// <summary>
/// Drives the main panel as a chain of asynchronous steps: load the configuration, then the
/// campaign activity, then its marketing lists, then the members of each list in turn. The
/// command then sends each list's members to the activity's mailing list.
/// </summary>
public class MainViewModel : INotifyPropertyChanged
{
    #region Fields

    private bool _isBusy;
    private string _busyMessage;
    private string _lastError;
    private string _resultMessage;

    /// <summary>
    /// Bound to the view; items are added only on the UI dispatcher.
    /// </summary>
    private readonly ObservableCollection<MyMarketingList> _marketingLists = new ObservableCollection<MyMarketingList>();
    /// <summary>
    /// Raw list records from every page, collected before member loading begins; RetrieveMembers
    /// walks them by index.
    /// </summary>
    private readonly List<Entity> _lists = new List<Entity>();

    private readonly CrmHelperBase _crmHelper;
    private readonly ZaltetiaConfigurationAdapter _zaltetiaConfigurationAdapter;
    private readonly CampaignActivityAdapter _campaignActivityAdapter;
    private readonly ListAdapter _listAdapter;

    /// <summary>
    /// Set by the first step. Mappings and the sync requests read it, so no later step may run
    /// before it is loaded.
    /// </summary>
    private Configuration _zaltetiaConfig;
    private CampaignActivity _campaignActivity;
    private readonly Guid activityId;
    /// <summary>
    /// The number of requests in the current send still unanswered; set when sending and lowered in
    /// completion handlers queued on the dispatcher.
    /// </summary>
    private int _pendingRequests;

    #endregion

    #region Public Properties

    public bool IsBusy
    {
        get { return _isBusy; }
        set { _isBusy = value; OnPropertyChanged("IsBusy"); }
    }

    public string BusyMessage
    {
        get { return _busyMessage; }
        set { _busyMessage = value; OnPropertyChanged("BusyMessage"); }
    }

    public string LastError
    {
        get { return _lastError; }
        set { _lastError = value; OnPropertyChanged("LastError"); }
    }

    public string ResultMessage
    {
        get { return _resultMessage; }
        set { _resultMessage = value; OnPropertyChanged("ResultMessage"); }
    }

    /// <summary>The activity's marketing lists, each with its members that have an e-mail address.</summary>
    public ObservableCollection<MyMarketingList> MarketingLists
    {
        get { return _marketingLists; }
    }

    public string HeaderText
    {
        get { return Strings.SynchronizeRecipientsHeader; }
    }

    public string CommandCaption
    {
        get { return Strings.ButtonSynchronizeRecipientsCaption; }
    }

    #endregion

    #region Constructors

    public MainViewModel()
    {
        try
        {
            _crmHelper = new CrmHelperBase();

            _zaltetiaConfigurationAdapter = new ZaltetiaConfigurationAdapter(_crmHelper);
            _campaignActivityAdapter = new CampaignActivityAdapter(_crmHelper);
            _listAdapter = new ListAdapter(_crmHelper);

            // Backing fields are set directly because no view has subscribed to PropertyChanged
            // yet.
            _busyMessage = Strings.RetrievingConfigMsg;
            _isBusy = true;
            // A missing or malformed id throws here, and the catch below shows it without starting
            // any request. The id is passed on as asyncState so it comes back in the next step.
            this.activityId = new Guid(HtmlPage.Document.QueryString["id"]);
            _zaltetiaConfigurationAdapter.BeginRetrieveConfiguration(this.RetrieveConfigurationCompleted, activityId);
        }
        catch (Exception ex)
        {
            _lastError = ex.ToString();
            _isBusy = false;
        }
    }

    #endregion

    #region Private Methods

    private void RetrieveConfigurationCompleted(IAsyncResult asyncResult)
    {
        try
        {
            this._zaltetiaConfig = this._zaltetiaConfigurationAdapter.EndRetrieveConfiguration(asyncResult);
            ShowProgress(Strings.RetrievingCampaignActivityMessage);
            // AsyncState is the activity id the constructor gave to BeginRetrieveConfiguration.
            this._campaignActivityAdapter.BeginRetrieve((Guid)asyncResult.AsyncState, this.RetrieveCampaignActivityCompleted, null);
        }
        catch (Exception ex)
        {
            ShowError(ex);
        }
    }

    private void RetrieveCampaignActivityCompleted(IAsyncResult asyncResult)
    {
        try
        {
            var entity = _campaignActivityAdapter.EndRetrieve(asyncResult);
            // ListId, read from inx_listid, is the platform list that every sync request of this
            // panel targets.
            this._campaignActivity = new CampaignActivity
            {
                Id = entity.Id,
                ListId = entity.GetInteger("inx_listid")
            };

            ShowProgress(Strings.RetrievingListsMsg);
            // The request serves as its own asyncState, so the completion can page on with the
            // same object.
            var request = new CampaignActivityAdapter.RetrieveListsRequest { Id = entity.Id, PageInfo = new PagingInfo { Count = 50, PageNumber = 1 } };
            _campaignActivityAdapter.BeginRetrieveLists(request, this.RetrieveListsCompleted, request);
        }
        catch (Exception ex)
        {
            ShowError(ex);
        }
    }

    private void RetrieveListsCompleted(IAsyncResult asyncResult)
    {
        try
        {
            var result = _campaignActivityAdapter.EndRetrieveLists(asyncResult);
            _lists.AddRange(result.Entities);

            // The same request is advanced page by page. With 120 lists the pages hold 50, 50 and
            // 20, and all 120 are in _lists before any member is read.
            if (result.MoreRecords)
            {
                var request = (CampaignActivityAdapter.RetrieveListsRequest)asyncResult.AsyncState;
                request.PageInfo.PageNumber += 1;
                request.PageInfo.PagingCookie = result.PagingCookie;
                _campaignActivityAdapter.BeginRetrieveLists(request, this.RetrieveListsCompleted, request);
                return;
            }

            ShowProgress(Strings.RetrievingMembersMsg);
            // Lists are read one at a time; the last page of each list starts the next index.
            RetrieveMembers(0);
        }
        catch (Exception ex)
        {
            ShowError(ex);
        }
    }

    /// <summary>
    /// Starts loading the members of the list at index; after the last list the command is
    /// enabled, unless no list has a member with an e-mail address.
    /// </summary>
    private void RetrieveMembers(int index)
    {
        if (index == _lists.Count)
        {
            // This is queued after the Add of the last list, so the check sees every list. With no
            // lists at all it runs at once and shows the error.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                if (!this.MarketingLists.Any(l => l.Recipients.Count > 0))
                {
                    ShowError(new MembersNotFoundException());
                    return;
                }

                ((RelayCommand)this.SynchronizeRecipientsCommand).IsEnabled = true;
                this.IsBusy = false;
                this.BusyMessage = string.Empty;
            });
            return;
        }

        // There is no try here: an exception propagates to the calling callback's catch, which
        // shows it.
        var listEntity = _lists[index];
        // createdfromcode holds 1 (account), 2 (contact) or 4 (lead), the values of RecipientType.
        var marketingList = new MyMarketingList
        {
            Id = listEntity.Id,
            EntityName = EntityNames.list.ToString(),
            Name = listEntity.GetString(list.listname.ToString()),
            RecipientType = (RecipientType)listEntity.GetPicklistValue(list.createdfromcode.ToString()),
            Recipients = new ObservableCollection<Recipient>()
        };

        // The member entity is the lowercased RecipientType name, so a type named Contact reads
        // contact records.
        var request = new ListAdapter.RetrieveMembersQueryRequest(MemberEntityName(marketingList))
        {
            Id = listEntity.Id,
            PageInfo = new PagingInfo { Count = 50, PageNumber = 1 },
            // A dynamic list (type true) selects its members with its own FetchXML query.
            FetchXml = listEntity.GetBoolean(list.type.ToString()) ? listEntity.GetString(list.query.ToString()) : null
        };
        // Each mapped CRM attribute is added to the columns so the member rows carry the values
        // copied into recipients.
        foreach (var mapping in Mappings(marketingList.RecipientType))
        {
            request.ColumnSet.AddColumn(mapping.CrmName);
        }

        // The state array carries the list index and the list through the query step.
        _listAdapter.BeginRetrieveMembersQuery(request, this.RetrieveMembersQueryCompleted, new object[] { index, marketingList });
    }

    private void RetrieveMembersQueryCompleted(IAsyncResult asyncResult)
    {
        try
        {
            var state = (object[])asyncResult.AsyncState;
            var marketingList = (MyMarketingList)state[1];
            var request = new ListAdapter.RetrieveMembersRequest(MemberEntityName(marketingList))
            {
                Id = marketingList.Id,
                Query = ListAdapter.EndRetrieveMembersQuery(asyncResult)
            };

            // The request is appended to the state so that each later page can advance its query.
            _listAdapter.BeginRetrieveMembers(request, this.RetrieveMembersCompleted, new object[] { state[0], marketingList, request });
        }
        catch (Exception ex)
        {
            ShowError(ex);
        }
    }

    /// <summary>
    /// Maps a page of members onto recipients: the mapped attributes go under their Zaltetia
    /// names, option sets as their numeric value. Members without an e-mail address are left out.
    /// </summary>
    private void RetrieveMembersCompleted(IAsyncResult asyncResult)
    {
        try
        {
            var state = (object[])asyncResult.AsyncState;
            var index = (int)state[0];
            var marketingList = (MyMarketingList)state[1];
            var request = (ListAdapter.RetrieveMembersRequest)state[2];
            var members = ListAdapter.EndRetrieveMembers(asyncResult);
            // Built once per page rather than filtered again for each member.
            var mappings = Mappings(marketingList.RecipientType).ToList();

            foreach (var entity in members.Entities)
            {
                var email = entity.GetString(member.emailaddress1.ToString());
                if (string.IsNullOrEmpty(email))
                {
                    continue;
                }

                var recipient = new Recipient { Id = entity.Id, EntityName = request.EntityName, Email = email, RecipientType = marketingList.RecipientType };
                foreach (var mapping in mappings)
                {
                    // For an option set, the numeric value is written invariantly, as "3" for
                    // value 3, and an absent option set gives null; other fields go through
                    // GetString.
                    recipient.Attributes[mapping.ZaltetiaName] = mapping.DataType != FieldType.OptionSet
                        ? entity.GetString(mapping.CrmName)
                        : entity.Attributes.Contains(mapping.CrmName) ? entity.GetPicklistValue(mapping.CrmName).ToString(CultureInfo.InvariantCulture) : null;
                }
                marketingList.Recipients.Add(recipient);
            }

            if (members.MoreRecords)
            {
                // Paging advances on the query the request holds, and the same state array is
                // reused.
                request.Query.PageInfo.PageNumber += 1;
                request.Query.PageInfo.PagingCookie = members.PagingCookie;
                _listAdapter.BeginRetrieveMembers(request, this.RetrieveMembersCompleted, state);
                return;
            }

            // A list is added only after its last page, even when none of its members had an
            // e-mail address.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                this.MarketingLists.Add(marketingList);
            });
            // Called on the thread of this callback, not on the dispatcher.
            RetrieveMembers(index + 1);
        }
        catch (Exception ex)
        {
            ShowError(ex);
        }
    }

    private static string MemberEntityName(MyMarketingList marketingList)
    {
        return marketingList.RecipientType.ToString().ToLowerInvariant();
    }

    /// <summary>
    /// The field mappings for members of the given type: those of that type and those of no type,
    /// which apply to every recipient, as on the server.
    /// </summary>
    private IEnumerable<FieldMapping> Mappings(RecipientType recipientType)
    {
        // This is a flag test. A mapping typed account|contact (1|2 = 3), checked for contact 2,
        // gives 3 & 2 = 2 and applies; checked for lead 4, it gives 0 and is skipped.
        return _zaltetiaConfig.Attributes.Where(m => m.RecipientType == RecipientType.Unknown || (m.RecipientType & recipientType) == recipientType);
    }

    private void ShowProgress(string message)
    {
        // Queued on the dispatcher so the bound property changes on the UI thread, whichever
        // thread runs the callback.
        Deployment.Current.Dispatcher.BeginInvoke(() =>
        {
            this.BusyMessage = message;
        });
    }

    /// <summary>An expected error (HandledException) shows its message, any other its full text.</summary>
    private void ShowError(Exception ex)
    {
        // IsBusy is cleared so the busy view goes away and the error shows; the command stays as
        // it was.
        Deployment.Current.Dispatcher.BeginInvoke(() =>
        {
            this.IsBusy = false;
            this.LastError = ex is HandledException ? ex.Message : ex.ToString();
        });
    }

    #endregion

    #region SynchronizeRecipients command

    #region ICommand implementation
    private ICommand _synchronizeRecipientsCommand;

    public ICommand SynchronizeRecipientsCommand
    {
        get
        {
            if (this._synchronizeRecipientsCommand == null)
            {
                // Created once on first read; RetrieveMembers enables it through this property
                // once the members are loaded.
                this._synchronizeRecipientsCommand = new RelayCommand(this.SynchronizeRecipients);
            }
            return this._synchronizeRecipientsCommand;
        }
    }

    #endregion

    /// <summary>Sends one request per marketing list; the answers are counted on the UI dispatcher.</summary>
    private void SynchronizeRecipients()
    {
        IsBusy = true;
        BusyMessage = Strings.SynchronizingRecipientsMsg;
        // Cleared so that only a failure in this send can hold the success message back.
        LastError = null;
        // Set to the number of requests before any is sent. A list with no recipients still gets
        // its own request.
        _pendingRequests = MarketingLists.Count;

        foreach (var marketingList in MarketingLists)
        {
            // A new client is made for each list, each with this handler, so every answer lowers
            // the same counter.
            RecipientServiceClient recipientServiceClient = RecipientServiceClientWrapper.CreateRecipientServiceClient(_zaltetiaConfig);
            recipientServiceClient.ExecuteCompleted += SynchronizeRecipientsCompleted;

            var recipientServiceClientRequest = new SynchronizeRecipientsRequest
            {
                Configuration = _zaltetiaConfig,
                MarketingList = marketingList.MarketingList,
                Recipients = marketingList.Recipients,
                ListId = _campaignActivity.ListId,
                CampaignActivityId = _campaignActivity.Id
            };

            recipientServiceClient.ExecuteAsync(recipientServiceClientRequest, null);
        }
    }

    private void SynchronizeRecipientsCompleted(object sender, ExecuteCompletedEventArgs e)
    {
        // Marshalled to the dispatcher, where the counter and the bound properties are changed.
        Deployment.Current.Dispatcher.BeginInvoke(() =>
        {
            try
            {
                // Result throws if the service call failed.
                _ = e.Result;
            }
            catch (Exception ex)
            {
                // Any failure leaves LastError set, which holds back the success message and keeps
                // the command enabled; with several failures, the text of the last one stays.
                LastError = ex.ToString();
            }

            // Once every list has answered, success disables the command; after a fault it stays
            // enabled for another try.
            if (--_pendingRequests == 0)
            {
                IsBusy = false;
                BusyMessage = string.Empty;
                if (LastError == null)
                {
                    ResultMessage = Strings.SynchronizedSuccessfully;
                    ((RelayCommand)this.SynchronizeRecipientsCommand).IsEnabled = false;
                }
            }
        });
    }
    #endregion

    #region INotifyPropertyChanged implementation

    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged(string propertyName)
    {
        // With no subscribers, no event is raised.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion
}
}
