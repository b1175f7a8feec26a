using System;
using System.Windows.Forms.Integration;
using AddinExpress.OL;
using Microsoft.Office.Interop.Outlook;
using OutlookConnector.Interop;
using OutlookConnector.ViewModels.Inspector;

namespace OutlookConnector
{
	/// <summary>
	/// The panel that Add-in Express shows in a mail's inspector: MailInspectorControl with the
	/// numbers of the mail's sender.
	/// </summary>
	public class MailInspectorForm : ADXOlForm
	{
		private ElementHost elementHost1;
		private MailInspectorControl mailInspectorControl1;

		public MailInspectorForm()
		{
			elementHost1 = new ElementHost { Dock = System.Windows.Forms.DockStyle.Fill };
			mailInspectorControl1 = new MailInspectorControl();
			elementHost1.Child = mailInspectorControl1;
			Controls.Add(elementHost1);
			Text = "CYTEREN";
			ADXBeforeFormShow += MailInspectorForm_ADXBeforeFormShow;
		}

		private void MailInspectorForm_ADXBeforeFormShow(object sender, EventArgs e)
		{
			var inspector = InspectorObj as Inspector;
			var mail = inspector == null ? null : inspector.CurrentItem as MailItem;
			if (mail != null)
			{
				mailInspectorControl1.DataContext = MailSender.ForMail(mail, new ContactController(AddinModule.CurrentInstance.OutlookApp));
			}
		}
	}
}
