/*
 * Checks the add-in's jobs inside one shared Outlook fixture. These cover start-up and settings,
 * connection and line configuration driven by back-end events, live calls and call history rows,
 * contact and directory search, the explorer's selection of contacts and mails, the phone number
 * cache and the mail inspector. The tests read the static AddinModule fields (call controller,
 * phone number cache, MAPI folder cache), so a test that reconnects the module must restore the
 * stored settings and rebuild the cache before it ends. Handlers attached to the controller are
 * detached in finally blocks. Logs is never cleared, so it holds the CallController lines of every
 * test run so far.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Office.Interop.Outlook;
using OutlookConnector;
using OutlookConnector.Infrastructure;
using OutlookConnector.Infrastructure.Config;
using OutlookConnector.Interop;
using OutlookConnector.Model;
using OutlookConnector.Model.Enums;
using OutlookConnector.Persistence;
using OutlookConnector.UccServiceReference;
using OutlookConnector.ViewModels;
using OutlookConnector.ViewModels.Inspector;
using Xunit;
using Contact = OutlookConnector.Model.Contact;

namespace Backend.Tests.Outlook
{
    /// <summary>
    /// The add-in's jobs under the Outlook, Exchange and Add-in Express stand-ins, started as Outlook
    /// starts it (OutlookFixture). The pipe to the back end can't carry sessions under Mono
    /// (MAP.md), so the back end's events are handed to CallController.OnUccEvent as its callback
    /// channel would hand them. MainControlViewModel can't be built under Mono: it calls
    /// Dispatcher.Invoke(Action), which Mono's WindowsBase lacks; its handlers are followed through
    /// the code, and the tests stop at the controllers and view models it joins.
    /// </summary>
    [Collection("Outlook")]
    public class OutlookTests
    {
        /// <summary>
        /// One fixture serves the whole "Outlook" collection, so state a test changes is seen by
        /// the tests that run after it.
        /// </summary>
        private readonly OutlookFixture fixture;

        public OutlookTests(OutlookFixture fixture)
        {
            this.fixture = fixture;
        }

        private static CallController Controller { get { return AddinModule.m_callController; } }

        private IList<string> Logs { get { return fixture.CallControllerLog.Logs; } }

        /// <summary>
        /// Used where the controller acts on its own timer, so a single read right away could come
        /// too early.
        /// </summary>
        private static T Eventually<T>(Func<T> read, Func<T, bool> done)
        {
            return UccApi.BackEndTests.Eventually(read, done, 150);
        }

        [Fact]
        public void StartUpReadsTheStoredSettingsAndChoosesTheSearchFoldersAndFieldsOnTheFirstRun()
        {
            // A fresh load from disk shows what start-up wrote back: the first-run flag cleared,
            // plus the search fields and folders it chose, with the contacts folder under the one
            // top-level store.
            var settings = new SettingsStore().Load();
            Assert.Equal(5, AddinModule.CurrentInstance.Settings.LogLevel);
            Assert.False(settings.IsFirstRun);
            Assert.Equal(ContactController.GetDefaultPhoneNumberFields(), settings.SearchFields);
            Assert.Equal("Personal Folders", settings.SearchFolders.Single().Name);
            Assert.Equal("Contacts", AddinModule.CurrentInstance.Settings.SearchFolders.Single().SubFolders.Single().Name);
            Assert.Equal("49", AddinModule.CurrentInstance.PhoneNumberConverter.CountryCode);
            // A short number such as 123 counts as internal under the settings the fixture stored.
            Assert.True(AddinModule.CurrentInstance.PhoneNumberConverter.IsInternalNumber("123"));
        }

        [Fact]
        public void TheFirstStartBuildsThePhoneNumberCacheWithTheDefaultDialParameters()
        {
            // Added before the reconnect so the rebuilt cache includes it. Its number is written
            // in national form and is looked up below in international form.
            OutlookFixture.AddContact(fixture.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts), "Otto", "Normal", "0711 987654", "");
            string settingsFile = new SettingsStore().FilePath;
            // The stored settings are kept in memory so the finally block can write them back
            // whatever the test does.
            string stored = File.ReadAllText(settingsFile);
            try
            {
                // Outlook loads the add-in again, as on its first start, before any settings are stored.
                fixture.Module.DisconnectFromHost();
                // The file is deleted after the disconnect, so the next ConnectToHost finds no
                // stored settings.
                File.Delete(settingsFile);
                fixture.Module.ConnectToHost(fixture.Outlook);
                fixture.InitializePhoneNumberCache();
                Assert.Equal("Otto Normal", NameFor("+49711987654"));
            }
            finally
            {
                // Restores the fixture for the other tests in this order: disconnect, write back
                // the old settings, connect, then wait for the cache. Connecting after the write
                // means start-up reads the restored file.
                fixture.Module.DisconnectFromHost();
                File.WriteAllText(settingsFile, stored);
                fixture.Module.ConnectToHost(fixture.Outlook);
                fixture.InitializePhoneNumberCache();
            }
        }

        [Fact]
        public void ConnectTriesTheUsersPipeLogsTheFailureAndRetriesOnItsTimer()
        {
            // The expected URI is built from the lower-cased user name, so it matches whichever
            // account runs the tests.
            Assert.Contains("URI: net.pipe://localhost/cyteren/" + Environment.UserName.ToLower() + "/ucclient", Logs);
            Assert.Contains("Connect failed", Logs);
            Assert.False(Controller.IsConnected());
            // A second "Connect()" line appears only when the controller retries, and Eventually
            // keeps reading the log until there are two.
            Assert.True(Eventually(() => Logs.Count(l => l == "Connect()"), n => n >= 2) >= 2, "Connect was not retried");
        }

        [Fact]
        public void TheBackEndsConnectionStateIsPassedOnButAnUnconnectedPipeStaysUnconnected()
        {
            var states = new List<bool>();
            Action<bool> changed = states.Add;
            Controller.ConnectionStateChanged += changed;
            // Each back-end state event reaches ConnectionStateChanged in turn: logged-in as true,
            // the failed connection as false.
            foreach (var state in new[] { UccServerConnectionState.ConnectionStateLoggedIn, UccServerConnectionState.ConnectionStateUciConnectionFailed })
            {
                Controller.OnUccEvent(new UccServerConnectionStateEvent { EventType = UccEventType.UccServerConnectionStateEvent, ConnectionState = state });
            }
            Controller.ConnectionStateChanged -= changed;
            Assert.Equal(new[] { true, false }, states);
            // A logged-in event on its own does not make the controller connected, because the
            // pipe never connected. Calls fail and the call list comes back empty.
            Controller.OnUccEvent(new UccServerConnectionStateEvent { EventType = UccEventType.UccServerConnectionStateEvent, ConnectionState = UccServerConnectionState.ConnectionStateLoggedIn });
            Assert.False(Controller.IsConnected());
            // PlaceCall returns an empty string when not connected and logs the reason.
            Assert.Equal(string.Empty, Controller.PlaceCall("+49301234567", ""));
            Assert.Contains("PlaceCall failed - not connected", Logs);
            Assert.Empty(Controller.GetCallList(20));
        }

        [Fact]
        public void TheLineConfigTakesNumberRangesOnlyWhenItIsGlobal()
        {
            // A single range with an empty prefix, compared back exactly as given.
            var range = new UccLineConfigNumberRange { Prefix = "", StartRange = "100", EndRange = "199" };
            Controller.OnUccEvent(new UccLineConfigChangedEvent
            {
                EventType = UccEventType.UccLineConfigChangedEvent, CountryCode = "49", AreaCode = "89", InternalNumberLength = 3,
                IsGlobalLineConfig = true, NumberRanges = new[] { range }
            });
            // A global config takes its area code from the event.
            Assert.Equal("89", Controller.AreaCode);
            Assert.Equal(new[] { range }, Controller.NumberRanges);
            Controller.OnUccEvent(new UccLineConfigChangedEvent
            {
                EventType = UccEventType.UccLineConfigChangedEvent, CountryCode = "49", AreaCode = "30", InternalNumberLength = 3,
                IsGlobalLineConfig = false, NumberRanges = new[] { range }
            });
            // The same range sent in a non-global config leaves NumberRanges empty, replacing what
            // the global event set.
            Assert.Empty(Controller.NumberRanges);
        }

        [Fact]
        public void LiveCallsFollowTheBackEndsEventsAndEndingOneNeedsTheConnection()
        {
            var calls = new List<CallViewModel>();
            var removed = new List<string>();
            // Each new call becomes a CallViewModel with no second argument. State changes are
            // matched to it by call id, and Single throws if the id is unknown.
            Action<UccCall> newCall = c => calls.Add(new CallViewModel(c, null));
            Action<UccCall> stateChanged = c => calls.Single(vm => vm.CallId == c.UciCallId).State = c.CallState;
            Action<string> callRemoved = removed.Add;
            Controller.NewCall += newCall;
            Controller.CallStateChanged += stateChanged;
            Controller.CallRemoved += callRemoved;
            try
            {
                // IsCaller false makes this an incoming ringing call. The same object is changed
                // to connected and sent again as a state change, and then removed by its id.
                var call = new UccCall { UciCallId = "c1", CallState = UccCallState.CallStateRinging, IsCaller = false, CallerName = "Erika", PeerNumberWithoutPublicAccessPrefix = "+49301234567" };
                Controller.OnUccEvent(new UccNewCallEvent { EventType = UccEventType.UccNewCallEvent, CallEventParams = call });
                call.CallState = UccCallState.CallStateConnected;
                Controller.OnUccEvent(new UccCallStateChangedEvent { EventType = UccEventType.UccCallStateChangedEvent, CallEventParams = call });
                Controller.OnUccEvent(new UccCallRemovedEvent { EventType = UccEventType.UccCallRemovedEvent, CallId = "c1" });
            }
            finally
            {
                Controller.NewCall -= newCall;
                Controller.CallStateChanged -= stateChanged;
                Controller.CallRemoved -= callRemoved;
            }
            // Exactly one row exists, since the state change updated the existing view model
            // instead of adding one.
            var row = calls.Single();
            Assert.True(row.IsIncoming);
            Assert.Equal("Incoming call", row.CallTypeText);
            Assert.Equal("Erika", row.FullName);
            Assert.Equal(UccCallState.CallStateConnected, row.State);
            Assert.Equal(new[] { "c1" }, removed);

            // Ending a call goes to the back end, so with no connection it only logs the failure.
            Controller.EndCall("c1");
            Assert.Contains("HangUpCall failed - not connected", Logs);
        }

        [Fact]
        public void CallHistoryEntriesTellDirectionAndResult()
        {
            // Builds a history row from direction, result and duration alone. The cases show that
            // an outbound call answered with zero seconds counts as missed, while 30 seconds
            // counts as ok.
            Func<bool, UccCdrCallResult, int, OutlookCallHistoryEntryState> state = (inbound, result, seconds) =>
                new OutlookCallHistoryViewModel(new UccCallListEntry { Inbound = inbound, CallResult = result, Duration = TimeSpan.FromSeconds(seconds) }).State;
            Assert.Equal(OutlookCallHistoryEntryState.InboundMissed, state(true, UccCdrCallResult.CdrMissed, 0));
            Assert.Equal(OutlookCallHistoryEntryState.InboundOk, state(true, UccCdrCallResult.CdrAnswered, 30));
            Assert.Equal(OutlookCallHistoryEntryState.OutboundMissed, state(false, UccCdrCallResult.CdrAnswered, 0));
            Assert.Equal(OutlookCallHistoryEntryState.OutboundOk, state(false, UccCdrCallResult.CdrAnswered, 30));
            var entry = new OutlookCallHistoryViewModel(new UccCallListEntry { PhoneNumber = "+1 212 5550100", Name = "John Smith" });
            // DisplayText joins the name and the number with a colon.
            Assert.Equal("John Smith: +1 212 5550100", entry.DisplayText);
        }

        private List<Contact> FindByName(string term)
        {
            var found = new List<Contact>();
            // The searcher gets the module's folder cache, so it searches the folders the add-in
            // chose; using disposes it once the wait is over.
            using (var searcher = new ContactSearcher(fixture.Outlook, AddinModule.m_phoneNumberCache) { MapiFolderCache = AddinModule.m_mapiFolderCache })
            {
                var done = new ManualResetEventSlim();
                // The lock guards the list in case results arrive on more than one thread. The
                // final callback, with the total, sets done.
                searcher.FindContactsByName(term, c => { lock (found) found.Add(c); }, total => done.Set());
                // Waits at most a second and returns whatever was found, so a search that finds
                // nothing gives an empty list instead of failing.
                done.Wait(TimeSpan.FromSeconds(1));
            }
            return found;
        }

        [Fact]
        public void SearchFindsOutlookContactsByTheStartOfEachNameAndTheDirectorysByName()
        {
            // Terms match the start of name words. "muster" finds the last name, and "jo sm" needs
            // both words to match. A piece from inside a word, or a blank term, finds nothing.
            Assert.Equal(new[] { "Erika Mustermann" }, FindByName("muster").Select(c => c.FullName).ToArray());
            Assert.Equal(new[] { "John Smith" }, FindByName("jo sm").Select(c => c.FullName).ToArray());
            Assert.Empty(FindByName("ika"));
            Assert.Empty(FindByName(" "));

            // The directory search goes straight through EWS, using the login the fixture added to
            // the directory.
            var exchange = new ExchangeController();
            exchange.Initialize("erika", "secret", OutlookFixture.EwsUrl.ToString(), ExchangeVersion.Exchange2010);
            var max = exchange.ExchangeService.ResolveName("Muster", ResolveNameSearchLocation.DirectoryOnly, true).Single().Contact;
            Assert.Equal("Max Mustermann", max.DisplayName);
        }

        [Fact]
        public void TheExchangeServiceNeedsCredentialsAndAUsableUrl()
        {
            var exchange = new ExchangeController();
            // An empty password leaves no service, and a malformed URL throws and leaves none too.
            // A wrong password still creates a service, whose first request then throws.
            exchange.Initialize("erika", "", OutlookFixture.EwsUrl.ToString(), ExchangeVersion.Exchange2010);
            Assert.Null(exchange.ExchangeService);
            Assert.Throws<UriFormatException>(() => exchange.Initialize("erika", "secret", "no url", ExchangeVersion.Exchange2010));
            Assert.Null(exchange.ExchangeService);
            exchange.Initialize("erika", "wrong", OutlookFixture.EwsUrl.ToString(), ExchangeVersion.Exchange2010);
            Assert.Throws<ServiceRequestException>(() => exchange.ExchangeService.ResolveName("Muster", ResolveNameSearchLocation.DirectoryOnly, true));
        }

        /// <summary>Saves a mail with the body in the folder and selects it in the explorer.</summary>
        private MailItem SelectNewMail(OlDefaultFolders folderType, string body)
        {
            var folder = fixture.Outlook.Session.GetDefaultFolder(folderType);
            var mail = (MailItem)folder.Items.Add(OlItemType.olMailItem);
            mail.Body = body;
            mail.Save();
            var explorer = fixture.Outlook.ActiveExplorer();
            explorer.CurrentFolder = folder;
            // Clearing first makes the new mail the only selected item.
            explorer.ClearSelection();
            explorer.AddToSelection(mail);
            return mail;
        }

        [Fact]
        public void TheSelectedContactsNumbersAndTheSelectedMailsNumbersAreReported()
        {
            var explorer = fixture.Outlook.ActiveExplorer();
            var contacts = new ContactController(fixture.Outlook);
            var emails = new EmailController(fixture.Outlook);
            List<Contact> selectedContacts = null;
            Email selectedEmail = null;
            // Each selection event replaces the last value, so a null afterwards means the other
            // kind of item is now selected.
            contacts.ContactsSelected += c => selectedContacts = c;
            emails.EmailsSelected += e => selectedEmail = e;
            // Both controllers must report true before the selection changes below. The finally
            // block stops them so later selections reach no handler of this test.
            Assert.True(contacts.StartObserving());
            Assert.True(emails.StartObserving());
            try
            {
                explorer.CurrentFolder = fixture.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
                explorer.ClearSelection();
                explorer.AddToSelection(fixture.Erika);
                // Only the two filled number fields are listed, keyed by property name, in this
                // order.
                Assert.Equal(new[] { "BusinessTelephoneNumber: +49 (30) 1234567", "MobileTelephoneNumber: +49 171 7654321" },
                    selectedContacts.Single().Numbers.Select(n => n.Key + ": " + n.Value).ToArray());
                Assert.Null(selectedEmail);

                SelectNewMail(OlDefaultFolders.olFolderInbox, "Hello,\r\nplease call me back: +49 30 9876543 or at the office 030 1234567-0.\r\nRegards");
                // Selecting a mail sends the contacts event a null. The body yields the two
                // numbers in their written form, with the trailing "-0" kept.
                Assert.Null(selectedContacts);
                Assert.Equal(new[] { "+49 30 9876543", "030 1234567-0" }, selectedEmail.GetPhoneNumbersFromBody().ToArray());
            }
            finally
            {
                contacts.StopObserving();
                emails.StopObserving();
            }
        }

        [Fact]
        public void MailsInTheOutboxAndLargeMailsAreNotParsed()
        {
            var emails = new EmailController(fixture.Outlook);
            var selected = new List<Email>();
            emails.EmailsSelected += selected.Add;
            emails.StartObserving();
            try
            {
                SelectNewMail(OlDefaultFolders.olFolderOutbox, "call +49 30 9876543");
                // The second body puts about 300 KB of filler after the number, which makes it a
                // large mail.
                SelectNewMail(OlDefaultFolders.olFolderInbox, "call +49 30 9876543\r\n" + new string('x', 300 * 1024));
            }
            finally
            {
                emails.StopObserving();
            }
            // the outbox's mail is reported as no mail; the large one isn't reported at all
            Assert.Equal(3, selected.Count);
            // Every event that was delivered carries null, so neither mail reached a listener as a
            // parsed mail.
            Assert.All(selected, Assert.Null);
        }

        private static string NameFor(string number)
        {
            string name = null;
            // Uses a new Application with the module's cache. name stays null unless the callback
            // runs, and the test relies on the callback running before FindContactByNumber
            // returns.
            new ContactSearcher(new Application(), AddinModule.m_phoneNumberCache).FindContactByNumber(number, c => name = c.FullName);
            return name;
        }

        [Fact]
        public void ACallersNumberFindsTheContactInThePhoneNumberCacheWhateverItsForm()
        {
            // The stored "+49 (30) 1234567" is found from both the international and the national
            // form of the same number.
            Assert.Equal("Erika Mustermann", NameFor("+49301234567"));
            Assert.Equal("Erika Mustermann", NameFor("0301234567"));
            Assert.Null(NameFor("+49309999999"));
        }

        [Fact]
        public void ThePhoneNumberCacheFollowsContactsAddedAndChangedInOutlook()
        {
            var contacts = fixture.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
            var contact = (ContactItem)contacts.Items.Add(OlItemType.olContactItem);
            contact.FirstName = "Hans";
            contact.LastName = "Meier";
            contact.ItemProperties["BusinessTelephoneNumber"].Value = "+49 30 5550001";
            contact.Save();
            // Saving the new contact is enough for the cache to find it, without a rebuild.
            Assert.Equal("Hans Meier", NameFor("+49305550001"));

            contact.ItemProperties["BusinessTelephoneNumber"].Value = "+49 30 5550002";
            contact.Save();
            // After the change is saved, the old number no longer finds the contact and the new
            // one does.
            Assert.Null(NameFor("+49305550001"));
            Assert.Equal("Hans Meier", NameFor("+49305550002"));
        }

        [Fact]
        public void TheMailInspectorListsTheNumbersOfTheSendersContact()
        {
            // Giving the contact this e-mail address is what lets the mail's sender be matched to
            // it.
            fixture.Erika.Email1Address = "erika@example.com";
            fixture.Erika.Save();
            var inbox = fixture.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
            var mail = (MailItem)inbox.Items.Add(OlItemType.olMailItem);
            mail.SenderName = "Erika";
            mail.SenderEmailAddress = "erika@example.com";
            mail.Save();

            // The name and numbers come from the matched contact, with the field names given in
            // translated form.
            var inspector = MailSender.ForMail((MailItem)mail.GetInspector.CurrentItem, new ContactController(fixture.Outlook));
            Assert.Equal("Erika Mustermann", inspector.Name);
            Assert.Equal(new[] { "Business: +49 (30) 1234567", "Mobile: +49 171 7654321" },
                inspector.Numbers.Select(n => n.NumberNameTranslated + ": " + n.Number).ToArray());
            // the numbers are dialled through the main panel, which isn't there (it can't be built under Mono)
            Assert.Null(inspector.Numbers[0].CallCommand);

            // The changed address is not saved; the mail object itself is passed in, and an
            // unknown sender gives no numbers.
            mail.SenderEmailAddress = "someone@example.com";
            Assert.Empty(MailSender.ForMail(mail, new ContactController(fixture.Outlook)).Numbers);
        }

        [Fact]
        public void SettingsAndTheEwsLoginAreStoredAndReadBack()
        {
            // Starts from what is stored and changes two values. A fresh store then reads them
            // back, and the search folders stay as they were.
            var settings = new SettingsStore().Load();
            settings.SearchFields = new List<string> { "MobileTelephoneNumber" };
            settings.MaxCallLogEntries = 7;
            new SettingsStore().Store(settings);
            var read = new SettingsStore().Load();
            Assert.Equal(new[] { "MobileTelephoneNumber" }, read.SearchFields);
            Assert.Equal(7, read.MaxCallLogEntries);
            Assert.Equal(settings.SearchFolders, read.SearchFolders);

            // The EWS settings go through a store and a load and are compared as a whole object.
            var ews = new EwsSettings { User = "erika", Url = OutlookFixture.EwsUrl.ToString(), ExchangeVersion = ExchangeVersion.Exchange2013, EncryptedPassword = "x" };
            new EwsSettingsStore().Store(ews);
            Assert.Equal(ews, new EwsSettingsStore().Load());
        }

        [Fact]
        public void TheEwsPasswordCantBeEncryptedWithThePlaceholderKey()
        {
            Assert.Throws<ArgumentException>(() => PasswordEncryption.encrypt("secret"));
        }
    }
}
