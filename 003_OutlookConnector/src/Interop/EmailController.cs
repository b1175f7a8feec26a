/*
 * Turns the active Outlook explorer's mail selection into EmailsSelected events. StartObserving
 * hooks SelectionChange once, and StopObserving unhooks it. Each change raises the event with a
 * mapped Email or with null, or raises nothing for a repeated or oversized mail or when no
 * explorer is active.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using NLog;
using OutlookConnector.Model;
using Exception = System.Exception;

namespace OutlookConnector.Interop
{
    public class EmailController
    {
        private readonly _Application _outlookApp;

        public event Action<Email> EmailsSelected;

        /// <summary>
        /// The delegate is copied to a local first, so a listener unsubscribing between the check
        /// and the call can't leave a null to invoke.
        /// </summary>
        protected virtual void OnEmailsSelected(Email obj)
        {
            var handler = EmailsSelected;
            if (handler != null) handler(obj);
        }

        private string outboxEntryId = "";
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Workaround to avoid performance problems (#606)
        /// </summary>
        private string lastSelectedEMailId = string.Empty; 

        private bool m_observing = false;  

        public EmailController(_Application outlookApp)
        {
            _outlookApp = outlookApp;

            // Any failure reading the Outbox is swallowed, and outboxEntryId keeps its initial
            // value.
            try
            {
                var org = _outlookApp.GetNamespace("MAPI");
                var outbox = org.GetDefaultFolder(OlDefaultFolders.olFolderOutbox);
                outboxEntryId = outbox.EntryID; 
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Listens to the active explorer's selection; false while Outlook has no explorer yet.
        /// </summary>
        public bool StartObserving()
        {
            var explorer = _outlookApp.ActiveExplorer();
            if (explorer == null)
            {
                return false;
            }
            // The flag stops a second call from attaching the handler twice, which would double
            // every event.
            if (!m_observing)
            {
                explorer.SelectionChange += EmailController_SelectionChange;
                m_observing = true;
            }
            return true;
        }

        public void StopObserving()
        {
            var explorer = _outlookApp.ActiveExplorer();
            if (m_observing && explorer != null)
            {
                explorer.SelectionChange -= EmailController_SelectionChange;
            }
            // The flag is cleared even with no active explorer, so a later StartObserving attaches
            // to whichever explorer is then active.
            m_observing = false;
        }

        private void EmailController_SelectionChange()
        {
            Email mailItem = null;
            try
            {
                var selection = _outlookApp.ActiveExplorer();

                if (selection == null)
                {
                    return;
                }

                var currentFolder = selection.CurrentFolder;

                // Only mail folders other than the Outbox are read; elsewhere mailItem stays null
                // and listeners receive null.
                if (currentFolder.DefaultItemType == OlItemType.olMailItem && currentFolder.EntryID != outboxEntryId)
                {
                    var selectedObject = selection.Selection.OfType<MailItem>().FirstOrDefault();
                    if (selectedObject != null)
                    {
                        // Reselecting the same mail returns without an event; the id is stored
                        // before the size check, so an oversized mail is skipped again too.
                        if (lastSelectedEMailId == selectedObject.EntryID)
                        {
                            return; 
                        }
                        lastSelectedEMailId = selectedObject.EntryID;
                        // 500 * 1024 = 512000, e.g. a mail of Size 600000 raises no event.
                        if (selectedObject.Size > 500 * 1024)
                        {
                            return;
                        }
                        mailItem = Email.FromMailItem(selectedObject);
                    }
                }
            }
            catch (Exception) { }

            // Also reached with null after a swallowed exception, so errors look like an empty
            // selection to listeners.
            OnEmailsSelected(mailItem);
        }
    }
}
