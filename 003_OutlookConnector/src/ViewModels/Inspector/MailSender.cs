namespace OutlookConnector.ViewModels.Inspector
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using Microsoft.Office.Interop.Outlook;
    using OutlookConnector.Interop;

    /// <summary>
    /// The inspector panel's view of an open mail: the sender, and the numbers of the sender's
    /// contact, each of which the panel dials.
    /// </summary>
    public static class MailSender
    {
        public static InspectorViewModel ForMail(MailItem mail, ContactController contactController)
        {
            var viewModel = new InspectorViewModel { Caption = mail.SenderName, Name = mail.SenderName };
            var contact = contactController.FindContactByEmailAddress(mail.SenderEmailAddress);
            if (contact != null)
            {
                viewModel.Name = contact.FullName;
                viewModel.Numbers = new ObservableCollection<InspectorPhoneNumberViewModel>(contact.Numbers.Select(n => new InspectorPhoneNumberViewModel
                {
                    ParentViewModel = viewModel,
                    NumberName = n.Key,
                    Number = n.Value
                }));
            }
            return viewModel;
        }
    }
}
