/*
 * Backs the connector's main panel: it turns call-controller events into rows in Calls, fills
 * CallHistory from the call list, shows the phone numbers of the selected contact or email, opens
 * incoming-call popups and runs name searches over private contacts and the Exchange global
 * address list. The constructor subscribes to the controllers' events and Cleanup detaches them.
 * Most call handlers marshal their work onto the given Dispatcher with Invoke, so Calls and the
 * popup windows are changed on that thread. A static dictionary maps call ids to popup view models
 * for all instances, always under a lock. Every dialling path ends in CallController.PlaceCall.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Exchange.WebServices.Data;
using NLog;
using OutlookConnector.Infrastructure;
using OutlookConnector.Infrastructure.Config;
using OutlookConnector.Infrastructure.Extensions;
using OutlookConnector.Interop;
using OutlookConnector.Model;
using OutlookConnector.Persistence;
using OutlookConnector.UccServiceReference;
using UcClient;
using Contact = OutlookConnector.Model.Contact;
using Task = System.Threading.Tasks.Task;
using TaskCreationOptions = System.Threading.Tasks.TaskCreationOptions;

namespace OutlookConnector.ViewModels
{
  public class MainControlViewModel : ViewModelBase
  {
    private static readonly Logger logger = LogManager.GetCurrentClassLogger();
    private readonly ContactSearcher _contactSearcher;
    private readonly MapiFolderCache _mapiFolderCache;
    private readonly PhoneNumberCache _phoneNumberCache;
    private readonly ContactController _contactController;
    private readonly EmailController _emailController;
    private readonly ExchangeController _exchangeController;
    /// <summary>
    /// Shared with SettingsWindow and used by every call handler; its events drive Calls,
    /// CallHistory and the popups.
    /// </summary>
    public CallController CallController { get; set; }
    /// <summary>
    /// Invoke on this dispatcher is synchronous: a handler raised on another thread waits until the
    /// action has run, and on the dispatcher thread itself the action runs inline.
    /// </summary>
    private Dispatcher Dispatcher { get; set; }

    public bool HasEmailPhoneNumbers
    {
      get
      {
        // A null collection and an empty one both give false.
        return EmailPhoneNumbers != null && EmailPhoneNumbers.Any();
      }
    }
    public ObservableCollection<SimplePhoneNumberViewModel> EmailPhoneNumbers
    {
      get
      {
        return _emailPhoneNumbers;
      }
      set
      {
        _emailPhoneNumbers = value;
        // The handler goes on the new collection, so later adds and removes refresh
        // HasEmailPhoneNumbers; replacing the whole collection raises both notifications below.
        _emailPhoneNumbers.CollectionChanged += (sender, args) => NotifyPropertyChanged(() => HasEmailPhoneNumbers);
        NotifyPropertyChanged(() => EmailPhoneNumbers);
        NotifyPropertyChanged(() => HasEmailPhoneNumbers);
      }
    }

    public ContactViewModel SelectedContact
    {
      get { return _selectedContact; }
      set
      {
        _selectedContact = value;
        NotifyPropertyChanged(() => SelectedContact);
      }
    }

    public bool IsCyterenClientConnected
    {
      get
      {
        return _isCyterenClientConnected;
      }
      // Runs its side effects on every assignment, even when the value does not change: true loads
      // line config and reloads history, false removes all call rows.
      set
      {
        _isCyterenClientConnected = value;
        if( _isCyterenClientConnected)
        {
          // Line config is applied first so that country code, area code and number ranges are
          // current before ShowRedials builds the history.
          CallController_LineConfigChanged();
        }

        NotifyPropertyChanged(() => IsCyterenClientConnected);

        if (value)
        {
          logger.Trace("Client is connected -> refresh call protocol");
          ShowRedials();
        }
        else
        {
          logger.Trace("Client is disconnected -> cleare call protocol");
          RemoveAllCalls();
        }
      }
    }

    public RelayCommand ShowSettingsCommand
    {
      get
      {
        // Created on first read and reused afterwards.
        return _showSettingsCommand ?? (_showSettingsCommand = new RelayCommand(
          _ =>
          {
            // Hands over the same controller and cache instances, so changes made in the settings
            // window act on what this view model uses.
            SettingsWindow.OpenExistingOrNew(CallController, _exchangeController, _phoneNumberCache, _mapiFolderCache);
          }));
      }
    }

    public ObservableCollection<CallViewModel> Calls
    {
      get
      {
        return _calls;
      }
      set
      {
        _calls = value;
        NotifyPropertyChanged(() => Calls);
      }
    }

    public AutoCompleteContactItemViewModel SelectedItem
    {
      get { return _selectedItem; }
      set
      {
        // A null assignment is ignored, so clearing the autocomplete box neither dials nor resets
        // the stored item.
        if (value != null)
        {
          _selectedItem = value;
          // Each non-null assignment dials at once, using the item just stored.
          PlaceCall(SelectedItem.FullName, SelectedItem.Number);
        }
      }
    }

    public ObservableCollection<OutlookCallHistoryViewModel> CallHistory
    {
      get
      {
        return _callHistory;
      }
      set
      {
        _callHistory = value;
        NotifyPropertyChanged(() => CallHistory);
      }
    }

    private AutoCompleteContactItemViewModel _selectedItem;
    private ObservableCollection<OutlookCallHistoryViewModel> _callHistory;
    private ObservableCollection<CallViewModel> _calls;
    private RelayCommand _showSettingsCommand;
    private bool _isCyterenClientConnected;
    private ContactViewModel _selectedContact;
    private ObservableCollection<SimplePhoneNumberViewModel> _emailPhoneNumbers;

    public MainControlViewModel(
      ContactSearcher contactSearcher, 
      MapiFolderCache mapiFolderCache, 
      PhoneNumberCache phoneNumberCache, 
      CallController callController, 
      ContactController contactController, 
      EmailController emailController, 
      ExchangeController exchangeController, 
      Dispatcher dispatcher)
    {
      _contactSearcher = contactSearcher;
      _mapiFolderCache = mapiFolderCache;
      _phoneNumberCache = phoneNumberCache;
      _contactController = contactController;
      _emailController = emailController;
      _exchangeController = exchangeController;
      CallController = callController;
      Dispatcher = dispatcher;
      // Calls must exist before InitCyterenClientConnectedCheck, because setting
      // IsCyterenClientConnected to false calls RemoveAllCalls, which reads Calls.
      Calls = new ObservableCollection<CallViewModel>();

      // Sets IsCyterenClientConnected through the dispatcher; with a connected client this already
      // loads the history once, and InitRedials below loads it again.
      InitCyterenClientConnectedCheck();
      InitCalls();
      InitRedials();
      InitContacts();
      // Email observation is set up last; InitEmails creates the empty EmailPhoneNumbers
      // collection before the first selection event can arrive.
      InitEmails();
    }



    /// <summary>
    /// Detaches every handler the Init methods attached, then stops both selection observers. Any
    /// exception is logged at trace level and swallowed, so a failure part way leaves the remaining
    /// handlers attached.
    /// </summary>
    internal void Cleanup()
    {
      try
      {
        _phoneNumberCache.PhoneNumberCacheInitialized -= _phoneNumberCache_PhoneNumberCacheInitialized;
        _contactController.ContactsSelected -= _contactController_ContactsSelected;
        _emailController.EmailsSelected -= _emailController_EmailsSelected;
        CallController.ConnectionStateChanged -= CallController_ConnectionStateChanged;
        CallController.LineConfigChanged -= CallController_LineConfigChanged;
        CallController.NewCdrEntry -= CallController_NewCdrEntry;
        CallController.NewCall -= CallController_NewCall;
        CallController.CallIdChanged -= CallController_CallIdChanged;
        CallController.CallStateChanged -= CallController_CallStateChanged;
        CallController.CallRemoved -= CallController_CallRemoved;
        _emailController.StopObserving();
        _contactController.StopObserving();
      }
      catch (Exception e)
      {
        logger.Trace("", e);
      }
    }

    internal bool ListenForExplorerSelectionChangeEvents()
    {
      // The && short-circuits: when the email observer does not start, the contact observer is not
      // started and the result is false.
      return  _emailController.StartObserving() && _contactController.StartObserving();
    }

    private void InitEmails()
    {
      // Starts with an empty collection so HasEmailPhoneNumbers is false until an email is
      // selected.
      EmailPhoneNumbers = new ObservableCollection<SimplePhoneNumberViewModel>();
      _emailController.EmailsSelected += _emailController_EmailsSelected;
      _emailController.StartObserving();
    }

    private void _emailController_EmailsSelected(Email email)
    {
      try
      {
        // A null email yields an empty list, which replaces the collection and hides the numbers.
        var phoneNumbers = email == null ? new List<string>() : email.GetPhoneNumbersFromBody();
        // Only the first 10 numbers are kept, in the order the body search returns them; an email
        // with 14 numbers shows 10 rows.
        EmailPhoneNumbers = new ObservableCollection<SimplePhoneNumberViewModel>(
          phoneNumbers.Take(10)
          .Select(x=>new SimplePhoneNumberViewModel
          {
            MainControlViewModel = this,
            Number = x
          }).ToList());
      }
      catch (Exception e)
      {
        logger.ErrorException("Cannot show phone numbers of email", e);
      }
    }

    private void InitContacts()
    {
      _contactController.ContactsSelected += _contactController_ContactsSelected;
      _contactController.StartObserving();
    }

    /// <summary>
    /// Shows the first selected contact that has at least one number, in list order. For a
    /// selection of [A with no numbers, B with two], B is shown with two rows. With no selection,
    /// or no contact with numbers, a visible panel is replaced by an invisible empty model; an
    /// already hidden panel is left as is to avoid needless notifications.
    /// </summary>
    void _contactController_ContactsSelected(List<Contact> contacts)
    {
      try
      {
        if (contacts == null)
        {
          if (SelectedContact != null && SelectedContact.IsVisible)
          {
            SelectedContact = new ContactViewModel
            {
              IsVisible = false
            };
          }
          return ;
        }
        var currentSelectedContact = contacts.FirstOrDefault(c => c.Numbers.Any());
        if (currentSelectedContact == null)
        {
          if (SelectedContact != null && SelectedContact.IsVisible)
          {
            SelectedContact = new ContactViewModel
            {
              IsVisible = false
            };
          }
          return;
        }
        SelectedContact = new ContactViewModel
        {
          FullName = currentSelectedContact.FullName,
          IsVisible = true,
          MainControlViewModel = this
        };
        // Numbers are built after SelectedContact is set, so each row can reference the new
        // ContactViewModel; NumberName comes from the dictionary key and Number from its value.
        SelectedContact.Numbers = new ObservableCollection<PhoneNumberViewModel>(currentSelectedContact.Numbers.Select(n => new PhoneNumberViewModel
        {
          MainControlViewModel = this,
          ContactViewModel = SelectedContact,
          Number = n.Value,
          NumberName = n.Key
        }));
      }
      catch (Exception e)
      {
        logger.ErrorException("Error showing contact", e);
      }
    }

    private void InitCyterenClientConnectedCheck()
    {
      // Reads the current state synchronously before subscribing, so the panel starts with the
      // right connection state.
      Dispatcher.Invoke(new Action(() =>
      {
        IsCyterenClientConnected = CallController.IsConnected();
      }));
  

      CallController.ConnectionStateChanged += CallController_ConnectionStateChanged;
      CallController.LineConfigChanged += CallController_LineConfigChanged;
    }

    /// <summary>
    /// Copies the line config reported by the call controller into the shared settings and the
    /// phone number converter. An empty CountryCode means no config yet, and nothing happens.
    /// Number ranges are replaced whenever the list is not null, even when nothing else changed.
    /// Settings are stored, the converter updated and the phone number cache reinitialized only
    /// when country code, area code or internal number length differ from the stored values.
    /// </summary>
    private void CallController_LineConfigChanged()
    {
      Infrastructure.Config.Settings settings = AddinModule.CurrentInstance.Settings;
      bool hasChanged = false;

      if (string.IsNullOrEmpty(CallController.CountryCode))
      {
        return;
      }

      if (settings.CountryCode != CallController.CountryCode)
      {
        hasChanged = true;
        settings.CountryCode = CallController.CountryCode;
      }
      if (settings.AreaCode != CallController.AreaCode)
      {
        hasChanged = true;
        settings.AreaCode = CallController.AreaCode;
      }
      if (settings.InternalNumberLength != CallController.InternalNumberLength)
      {
        hasChanged = true;
        settings.InternalNumberLength = CallController.InternalNumberLength;
      }

      List<UccLineConfigNumberRange> numberRanges = CallController.NumberRanges;
      if (numberRanges != null)
      {
        // Cleared before adding, so ranges no longer reported do not linger; an empty but non-null
        // list leaves the converter with no internal ranges.
        AddinModule.CurrentInstance.PhoneNumberConverter.ClearInternalNumberRanges();
        foreach (var numberRange in numberRanges)
        {
          AddinModule.CurrentInstance.PhoneNumberConverter.AddInternalNumberRange(numberRange.Prefix, numberRange.StartRange, numberRange.EndRange, numberRange.IsFederation);
        }
      }


      if (!hasChanged)
      {
        return;
      }

      // Persists the settings before the converter and cache pick up the new values.
      new SettingsStore().Store(AddinModule.CurrentInstance.Settings);

      // Values are read back from settings, which now match the controller.
      AddinModule.CurrentInstance.PhoneNumberConverter.CountryCode = settings.CountryCode;
      AddinModule.CurrentInstance.PhoneNumberConverter.AreaCode = settings.AreaCode;
      AddinModule.CurrentInstance.PhoneNumberConverter.InternalNumberLength = settings.InternalNumberLength;

      // Reinitializes the cache with the new converter values; when it reports success through
      // PhoneNumberCacheInitialized, the call history is rebuilt.
      _phoneNumberCache.Initialize();
    }

    private void CallController_ConnectionStateChanged(bool isConnected)
    {
      // Marshalled because the setter's side effects, reloading history or removing calls, must
      // run on the dispatcher thread.
      Dispatcher.Invoke(new Action(() =>
                                   { 
                                     IsCyterenClientConnected = isConnected;
                                   }));
  
    }

    private void InitRedials()
    {
      logger.Trace("Initialize call protocol");
      // The initial load comes before subscribing; later CDR entries and cache rebuilds trigger a
      // reload through the handlers below.
      ShowRedials();
      CallController.NewCdrEntry += CallController_NewCdrEntry;
      _phoneNumberCache.PhoneNumberCacheInitialized += _phoneNumberCache_PhoneNumberCacheInitialized;
    }

    void _phoneNumberCache_PhoneNumberCacheInitialized(bool obj)
    {
      // Only a successful initialization, reported as true, refreshes the history; false is
      // ignored.
      if(!obj)
        return;
      logger.Trace("Phone number cache initialized -> refresh call protocol");
      ShowRedials();
    }

    private void CallController_NewCdrEntry()
    {
      try
      {
        logger.Trace("New CDR -> refresh call protocol");
        ShowRedials();
      }
      catch (Exception e)
      {        
        logger.ErrorException("Cannot update call history", e);
      }
    }

    /// <summary>
    /// Rebuilds the call history from up to MaxCallLogEntries call list entries and swaps it in
    /// with one assignment, so the bound list changes only once. Entries without a name, or with
    /// the placeholder "---", are still added at once and get an asynchronous contact lookup that
    /// fills in the name later on the dispatcher, using FullName when it is not empty and
    /// CompanyName otherwise.
    /// </summary>
    private void ShowRedials()
    {
      logger.Trace("");
      List<UccCallListEntry> cdrList = CallController.GetCallList(AddinModule.CurrentInstance.Settings.MaxCallLogEntries);
      logger.Trace("CDR Count: {0}", cdrList.Count);

      var redialViewItemList = new ObservableCollection<OutlookCallHistoryViewModel>();
      foreach (UccCallListEntry cdrEntry in cdrList)
      {
        var callHistoryViewItem = new OutlookCallHistoryViewModel(cdrEntry);
        if (string.IsNullOrEmpty(callHistoryViewItem.ContactName) || callHistoryViewItem.ContactName == "---")
        {
          _contactSearcher.FindContactByNumber(callHistoryViewItem.CalledNumber,
                                               contact => Dispatcher.Invoke(
                                                 new Action(() => callHistoryViewItem.ContactName = !string.IsNullOrEmpty(contact.FullName) ? contact.FullName : contact.CompanyName)));
        }

        redialViewItemList.Add(callHistoryViewItem);
      }

      CallHistory = redialViewItemList;
    }

    private void InitCalls()
    {
      CallController.NewCall += CallController_NewCall;

      CallController.CallRemoved += CallController_CallRemoved;
      CallController.CallIdChanged += CallController_CallIdChanged;
      CallController.CallStateChanged += CallController_CallStateChanged;
    }



    /// <summary>
    /// Updates the row whose CallId matches UciCallId; unknown ids are ignored, because rows are
    /// created only by NewCall. Connected, conference active, login/logout and voicemail main count
    /// as active and start the row timer; every other state marks the row inactive and stops it. If
    /// two rows shared an id, SingleOrDefault would throw, and the exception is logged.
    /// </summary>
    private void CallController_CallStateChanged(UccCall args)
    {
      Dispatcher.Invoke(
        new Action(
          () =>
            {
              try
              {
                CallViewModel callVm =
                  Calls.SingleOrDefault(c => c.CallId == args.UciCallId);
                if (callVm == null)
                {
                  return;
                }

                if (args.IsCaller)
                {
                  // For outgoing calls the number is overwritten on every state change with the
                  // peer number without the public access prefix.
                  callVm.Number = args.PeerNumberWithoutPublicAccessPrefix;
                  if (string.IsNullOrEmpty(callVm.FullName))
                  {
                    // The server-supplied called name is tried first; a contact search runs only
                    // when that is empty too, and its callback also sets the MAPI ids and company
                    // name.
                    callVm.FullName = args.CalledName;
                    if (string.IsNullOrEmpty(callVm.FullName))
                    {
                      _contactSearcher.FindContactByNumber(callVm.Number,
                          contact => 
                          Dispatcher.Invoke(
                            new Action(() =>
                                       {
                                         logger.Info("Update name from contact. Number: {0}. Name: {1}, Company name: {2}",
                                           callVm.Number, contact.FullName, contact.CompanyName);
                                         callVm.FullName = contact.FullName;
                                         callVm.MapiEntryId = contact.MapiEntryId;
                                         callVm.MapiStoreId = contact.MapiStoreId;
                                         callVm.CompanyName = contact.CompanyName;
                                       })));
                    }
                  }
                }

                callVm.State = args.CallState;
                callVm.ConnectedTimestamp = args.ConnectedTimestamp;

                switch (args.CallState)
                {
                  case UccCallState.CallStateConnected:
                  case UccCallState.CallStateConferenceActive:
                  case UccCallState.CallStateLoginLogout:
                  case UccCallState.CallStateVoicemailMain:
                    {
                      callVm.IsActive = true;
                      callVm.StartTimer();

                      break;
                    }

                  default:
                    {
                      callVm.IsActive = false;
                      callVm.StopTimer();
                      break;
                    }
                }
              }
              catch (Exception e)
              {
                logger.ErrorException("Error updating call", e);
              }


            })
        );
    }

    /// <summary>
    /// Re-keys the popup entry from oldId to newId, so the popup's close filter, which looks calls
    /// up by their current id, still matches. The popup map is updated even when no row with oldId
    /// exists, because the row lookup comes after it.
    /// </summary>
    private void CallController_CallIdChanged(string oldId, string newId)
    {
      Dispatcher.Invoke(
        new Action(
          () =>
          {
            try
            {
              lock (m_callPopUpViewModelsDictionary)
              {
                CallPopupViewModel vm = null;
                if (m_callPopUpViewModelsDictionary.TryGetValue(oldId, out vm))
                {
                  m_callPopUpViewModelsDictionary[newId] = vm;
                  m_callPopUpViewModelsDictionary.Remove(oldId);
                }
              }

              CallViewModel callVm =
                Calls.SingleOrDefault(c => c.CallId == oldId);
              if (callVm == null)
              {
                return;
              }

              callVm.CallId = newId;
            }
            catch (Exception e)
            {
              logger.ErrorException("Error updating call", e);
            }
          })
        );
    }

    private void CallController_CallRemoved(string args)
    {
      Dispatcher.Invoke(
        new Action(
          () =>
          {
            try
            {
              CallViewModel callVm =
                Calls.SingleOrDefault(c => c.CallId == args);
              if (callVm == null)
              {
                return;
              }

              // The state is set to hangup before removal so bindings show the ended call while
              // the row fades out during the removal delay.
              callVm.State = UccCallState.CallStateHangup;

              CallRemoved(callVm);
            }
            catch (Exception e)
            {
              logger.ErrorException("Error updating call", e);
            }
          })
        );
    }

    /// <summary>
    /// Static, so the map is shared by every instance; each read and write in this class takes a
    /// lock on the dictionary itself.
    /// </summary>
    private static Dictionary<string, CallPopupViewModel> m_callPopUpViewModelsDictionary = new Dictionary<string, CallPopupViewModel>();

    /// <summary>
    /// Adds a row for a call not seen before; a second event for an existing UciCallId is ignored.
    /// Incoming calls, where IsCaller is false, may also get a popup. A contact lookup then fills
    /// in details: the name only when the server gave none or gave "---", while MAPI ids and
    /// company name are always overwritten, and the same applies to the popup, plus its picture
    /// when a path is present.
    /// </summary>
    private void CallController_NewCall(UccCall args)
    {
      Dispatcher.Invoke(
        new Action(
          () =>
          {
            try
            {
              CallViewModel vm =
                Calls.SingleOrDefault(c => c.CallId == args.UciCallId);
              if (vm != null)
              {
                return;
              }

              vm = new CallViewModel(args, this);

              // This already runs on the dispatcher, so the nested Invoke runs AddCall inline
              // before the popup is created.
              Dispatcher.Invoke(new Action(() => AddCall(vm)));

              CallPopupViewModel callPopupVm = null;
              if (!args.IsCaller)
              {
                // Returns null when popups are disabled for this kind of number or one already
                // exists for this call id; the lookup callback checks for that.
                callPopupVm = CreateCallPopup(vm.Number, vm.FullName, vm.CallId);
              }

              _contactSearcher.FindContactByNumber(vm.Number,
                  contact => Dispatcher.Invoke(
                    new Action(
                      () =>
                      {
                        logger.Info("Update name from contact. Number: {0}. Name: {1}, Company name: {2}",
                                    vm.Number, contact.FullName, contact.CompanyName);
                        if (string.IsNullOrEmpty(vm.FullName) || vm.FullName == "---")
                        {
                          vm.FullName = contact.FullName;
                        }
                        else
                        {
                          logger.Info("Keep name as provided by server: {0}", vm.FullName);
                        }

                        vm.MapiEntryId = contact.MapiEntryId;
                        vm.MapiStoreId = contact.MapiStoreId;
                        vm.CompanyName = contact.CompanyName;

                        if (callPopupVm != null)
                        {
                          logger.Info("Pop Up: Update name from contact. Number: {0}. Name: {1}, Company name: {2}",
                            callPopupVm.Number, contact.FullName, contact.CompanyName);
                          if (string.IsNullOrEmpty(callPopupVm.FullName) || callPopupVm.FullName == "---")
                          {
                            callPopupVm.FullName = contact.FullName;
                          }
                          else
                          {
                            logger.Info("Keep name as provided by server: {0}", callPopupVm.FullName);
                          }

                          callPopupVm.MapiEntryId = contact.MapiEntryId;
                          callPopupVm.MapiStoreId = contact.MapiStoreId;
                          callPopupVm.CompanyName = contact.CompanyName;

                          // A null, empty or whitespace picture path leaves the popup's picture
                          // unchanged.
                          if (contact.PicturePath.IsNotNullOrWhitespace())
                          {
                            callPopupVm.PicturePath = contact.PicturePath;
                            logger.Info("Picture: {0}", contact.PicturePath);
                          }
                        }
                      })));
  
            }
            catch (Exception e)
            {
              logger.ErrorException("Error adding new call", e);
            }
          })
        );
    }

    /// <summary>
    /// Hides the row and stops its timer at once, then on a pool thread waits 0.6 seconds before
    /// removing the row from Calls through the dispatcher and dropping its popup entry. The entry
    /// is removed by the CallId it has at that moment, so an id change during the wait is followed.
    /// </summary>
    private void CallRemoved(CallViewModel callVm)
    {
      callVm.IsVisible = false;
      callVm.StopTimer();

      Task.Factory.StartNew(() =>
      {
        try
        {
          Thread.Sleep(TimeSpan.FromSeconds(0.6));
          Dispatcher.Invoke(
            new Action(
              () => Calls.Remove(callVm)
              ));

          lock (m_callPopUpViewModelsDictionary)
          {
            m_callPopUpViewModelsDictionary.Remove(callVm.CallId);
          }
        }
        catch (Exception e)
        {
          logger.ErrorException("Cannot remove call", e);
        }
      });
    }

    private void RemoveAllCalls()
    {
      // Takes the current collection reference before the background task starts.
      var calls = Calls;
      Task.Factory.StartNew(
          () =>
          {
            try
            {

              // Each row goes through CallRemoved; an error on one row is ignored and the loop
              // goes on, and an error from the loop itself is ignored as well.
              foreach (var callVm in calls)
              {
                try
                {
                  CallRemoved(callVm);
                }
                catch (Exception)
                {
                }
              }
            }
            catch (Exception)
            {
            }
          });
    }

    /// <summary>
    /// Decides whether to show a popup: internal numbers follow the internal-call setting and all
    /// other numbers the external-call setting. For example, an internal number with the internal
    /// setting off and the external one on gives no popup. A call id already in the map also gives
    /// null, so each call gets at most one popup. The map entry is added under the lock before the
    /// window is created.
    /// </summary>
    private CallPopupViewModel CreateCallPopup(string number, string name, string callId)
    {
      var isInternalCall = AddinModule.CurrentInstance.PhoneNumberConverter.IsInternalNumber(number);
      bool isCallPopupEnabled =
        (AddinModule.CurrentInstance.Settings.IsCallPopupEnabledForInternalIncomingCalls && isInternalCall != false) ||
        (AddinModule.CurrentInstance.Settings.IsCallPopupEnabledForExternalIncomingCalls && !isInternalCall);

      if (!isCallPopupEnabled)
      {
        return null;
      }

      CallPopupViewModel callPopupVm = null;
      lock (m_callPopUpViewModelsDictionary)
      {
        if (m_callPopUpViewModelsDictionary.ContainsKey(callId))
        {
          logger.Trace("Supress duplicate pop up for call {0}", callId);
          return null;
        }

        callPopupVm = new CallPopupViewModel { FullName = name, Number = number };
        if (callPopupVm != null) m_callPopUpViewModelsDictionary[callId] = callPopupVm;
      }

      logger.Info("Show pop up for call {0}, number: {1}, name: {2}", callId, number, name);

      CallPopup popup = null;
      // The window is created on the dispatcher; popup is assigned here and read later by the
      // close subscription.
      Dispatcher.Invoke(new Action(() =>
      {
        popup = new CallPopup { DataContext = callPopupVm };
        popup.Show();
        ForceTopMost(popup);
        popup.Activated += popup_Activated;
        popup.Deactivated += popup_Deactivated;
      }));

      // The popup closes on the first hangup or connected state for this call, found by its
      // current id in the popup map.
      // FirstOrDefaultAsync ends the subscription after that, which also detaches the
      // CallStateChanged handler.
      Observable.FromEvent<UccCall>(x => CallController.CallStateChanged += x, x => CallController.CallStateChanged -= x)
        .Where(x =>
               {
                 lock (m_callPopUpViewModelsDictionary)
                 {
                   CallPopupViewModel mapped;
                   return m_callPopUpViewModelsDictionary.TryGetValue(x.UciCallId, out mapped) && mapped == callPopupVm;
                 }
               }).Where(x => x.CallState == UccCallState.CallStateHangup || x.CallState == UccCallState.CallStateConnected).FirstOrDefaultAsync()
        .ObserveOn(Dispatcher)
        .Subscribe(x =>
                   {
                     // ObserveOn(Dispatcher) makes this run on the dispatcher thread that created
                     // the window.
                     popup.Close();
                   });

      // The returned object is the one stored in the map and used as DataContext, so the lookup in
      // NewCall updates what the window shows.
      return callPopupVm;
    }

    /// <summary>
    /// Topmost is reasserted on both activation and deactivation, so the popup stays in front when
    /// focus moves to another window.
    /// </summary>
    void popup_Activated(object sender, EventArgs e)
    {
      logger.Trace("Activated");
      var callPopup = sender as CallPopup;
      if (callPopup == null) return;
      ForceTopMost(callPopup);
    }

    void popup_Deactivated(object sender, EventArgs e)
    {
      logger.Trace("DeActivated");
      var callPopup = sender as CallPopup;
      if (callPopup == null) return;
      ForceTopMost(callPopup);
    }

    /// <summary>
    /// Sets the WPF Topmost flag and also moves the native window to HWND_TOP. WindowInteropHelper
    /// gives a zero handle until the window exists, which is why this is first called after Show.
    /// </summary>
    private void ForceTopMost(CallPopup popUp)
    {
      logger.Trace("Force topmost");
      popUp.Topmost = true;
      IntPtr handle = new WindowInteropHelper(popUp).Handle;
      InteropUtils.SetWindowPos(handle, InteropUtils.HWND_TOP.ToInt32(), 0, 0, 0, 0, true, true, false, false);
    }

    /// <summary>
    /// Merges into an existing row with the same CallId, where a null name or number keeps the old
    /// value; otherwise inserts at index 0, so the newest call is listed first.
    /// </summary>
    private void AddCall(CallViewModel callVm)
    {
      var oldCall = Calls.SingleOrDefault(x => x.CallId == callVm.CallId);
      if (oldCall != null)
      {
        oldCall.FullName = callVm.FullName ?? oldCall.FullName;
        oldCall.IsActive = callVm.IsActive;
        oldCall.IsIncoming = callVm.IsIncoming;
        oldCall.Number = callVm.Number ?? oldCall.Number;
        oldCall.State = callVm.State;
        oldCall.Time = callVm.Time;
        oldCall.ConnectedTimestamp = callVm.ConnectedTimestamp;
      }
      else
      {
        Calls.Insert(0, callVm);
      }
    }

    /// <summary>
    /// Exposes Search as a delegate for the autocomplete control to call with each term.
    /// </summary>
    public Func<string, IObservable<AutoCompleteContactItemViewModel>> SearchResultGenerator
    {
      get { return Search; }
    }

    /// <summary>
    /// Returns a Subject at once, fed by two pool tasks: one for private contacts and one for the
    /// global address list. It is a hot subject, so values emitted before a subscriber attaches are
    /// not replayed. Each task sets its flag under locker and checks the other's flag, so
    /// OnCompleted is raised only by whichever finishes second. For example, if private contacts
    /// finish first, the GAL task sees privateContactsCompleted and completes the stream.
    /// </summary>
    public IObservable<AutoCompleteContactItemViewModel> Search(string term)
    {
      logger.Info("Searching for " + term);
      var resultSubject = new Subject<AutoCompleteContactItemViewModel>();
      var privateContactsCompleted = false;
      var galCompleted = false;
      var locker = new object();

      var privateContactResultCount = 0;
      Task.Factory.StartNew(()
                            =>
      {
        try
        {
          // Numbers are de-duplicated by their exact string across all private contacts found for
          // this term; GAL results are not checked against this set.
          var foundNumbers = new HashSet<string>();
          _contactSearcher.FindContactsByName(term, contact =>
            {
              foreach (var number in contact.Numbers.Where(x => !string.IsNullOrWhiteSpace(x.Value)))
              {
                // A contact reported after the completion callback has run raises an exception
                // instead of emitting.
                if (privateContactsCompleted)
                  throw new Exception("Already completed!");
                var duplicate = false;
                lock (foundNumbers)
                {
                  if (foundNumbers.Contains(number.Value))
                  {
                    duplicate = true;
                  }
                  else
                  {
                    foundNumbers.Add(number.Value);
                    resultSubject.OnNext(new AutoCompleteContactItemViewModel
                    {
                      FullName = contact.FullName,
                      Number = number.Value,
                      NumberName = number.Key
                    });
                  }
                }
                if (duplicate)
                {
                  continue;
                }

                // Counts only numbers that were emitted, not duplicates; the count is used only
                // for the log line.
                Interlocked.Increment(ref privateContactResultCount);
              }
            },
          estimatedTotalResults =>
          {
            logger.Info("Search for {0} yielded {1} results in private contacts", term, privateContactResultCount);
            lock (locker)
            {
              if (galCompleted)
              {
                resultSubject.OnCompleted();
              }

              privateContactsCompleted = true;
            }


          });
        }
        catch (Exception e)
        {
          logger.ErrorException("Cannot search for " + term + " in private folders", e);
        }
      });

      Task.Factory.StartNew(() =>
      {
        try
        {
          // Enumerating the lazy iterator here runs ResolveName on this pool thread; Distinct
          // relies on the equality of the item type.
          var galSearchResult = SearchGlobalAdressList(term).Distinct().ToList();
          foreach (var result in galSearchResult)
          {
            resultSubject.OnNext(result);
          }

          logger.Info("Search for {0} yielded {1} results in GAL contacts", term, galSearchResult.Count);
        }
        catch (Exception e)
        {
          logger.WarnException("Cannot ResolveName " + term, e);
        }
        try
        {
          lock (locker)
          {
            if (privateContactsCompleted)
            {
              resultSubject.OnCompleted();
            }

            galCompleted = true;
          }
        }
        catch (Exception e)
        {
          logger.ErrorException("Cannot search for " + term + " in GAL", e);
        }
      }, TaskCreationOptions.None);

      return resultSubject;
    }

    /// <summary>
    /// Yields one autocomplete item for each phone number of each directory match, with the
    /// number's enum name as NumberName; for example, a match with a business and a mobile number
    /// gives two items. Fax and telex numbers are skipped. With no ExchangeService it yields
    /// nothing.
    /// </summary>
    private IEnumerable<AutoCompleteContactItemViewModel> SearchGlobalAdressList(string term)
    {
      if (_exchangeController.ExchangeService != null)
      {
        // Searches only the directory and asks for contact details, so nameResolution.Contact
        // carries the phone numbers.
        NameResolutionCollection ncol = _exchangeController.ExchangeService.ResolveName(term, ResolveNameSearchLocation.DirectoryOnly, true);
        foreach (NameResolution nameResolution in ncol)
        {
          Microsoft.Exchange.WebServices.Data.Contact individual = nameResolution.Contact;

          foreach (PhoneNumberKey key in Enum.GetValues(typeof(PhoneNumberKey)).Cast<PhoneNumberKey>())
          {
            string number;
            switch (key)
            {
              case PhoneNumberKey.BusinessFax:
              case PhoneNumberKey.HomeFax:
              case PhoneNumberKey.OtherFax:
              case PhoneNumberKey.Telex:
                continue;
            }

            // Keys with no number on this contact are skipped.
            if (!individual.PhoneNumbers.TryGetValue(key, out number))
            {
              continue;
            }

            yield return new AutoCompleteContactItemViewModel
            {
              FullName = individual.DisplayName,
              Number = number,
              NumberName = key.ToString()
            };
          }
        }
      }
    }

    public void CallLogEntryClicked(OutlookCallHistoryViewModel selectedItem)
    {
      // A null selection does nothing.
      if (selectedItem != null)
      {
        PlaceCall(selectedItem.ContactName, selectedItem.CalledNumber);
      }
    }

    public void PlaceCall(string name, string number)
    {
      // Dials the number through CallController, passing String.Empty as its second argument.
      CallController.PlaceCall(number, String.Empty);
    }
  }
}
