/*
 * Holds the caller details shown in a call popup and lets the user open the matching Outlook
 * contact. MapiEntryId and MapiStoreId identify the contact. OpenContactCommand looks it up
 * through the running Outlook session and displays it. If that fails, the error is logged instead
 * of thrown.
 */
using System;

using NLog;

namespace OutlookConnector.ViewModels
{
	using Infrastructure;
	using Infrastructure.Extensions;
	using Interop;

	internal class CallPopupViewModel : ViewModelBase
	{
		/// <summary>
		/// One logger shared by all popups; it is used only to record failed contact lookups.
		/// </summary>
		static readonly Logger logger = LogManager.GetCurrentClassLogger();
		private string _number;
		private string _fullName;
        private RelayCommand _openContactCommand;
		private string _mapiEntryId;
		private string _mapiStoreId;
		private string _picturePath;
		private string _companyName;

		public CallPopupViewModel()
		{
			// Generic contact icon shown until a caller-specific picture path is assigned.
			this.PicturePath = "Resources/Icons/Contact.png";
		}

		public RelayCommand OpenContactCommand
		{
			get
			{
				// The command is built on first access and cached. The second lambda keeps it
				// disabled while MapiEntryId is null, empty or whitespace.
				return _openContactCommand ?? (_openContactCommand = new RelayCommand(
					obj =>
						{
							ShowContact();
						},
					obj =>
						{
							return MapiEntryId.IsNotNullOrWhitespace();
						})
					);
			}
		}

		public string Number
		{
			get
			{
				return _number;
			}
			set
			{
				_number = value;
				NotifyPropertyChanged(() => Number);
			}
		}

		public string FullName
		{
			get
			{
				return _fullName;
			}
			set
			{
				_fullName = value;
				NotifyPropertyChanged(() => FullName);
			}
		}

		public string MapiEntryId
		{
			get
			{
				return _mapiEntryId;
			}
			set
			{
				_mapiEntryId = value;
				NotifyPropertyChanged(() => MapiEntryId);
			}
		}

		public string MapiStoreId
		{
			get
			{
				return _mapiStoreId;
			}
			set
			{
				_mapiStoreId = value;
				NotifyPropertyChanged(() => MapiStoreId);
			}
		}

		public string PicturePath
		{
			get
			{
				return _picturePath;
			}
			set
			{
				_picturePath = value;
				NotifyPropertyChanged(() => PicturePath);
			}
		}

		public string CompanyName
		{
			get
			{
				return _companyName;
			}
			set
			{
				_companyName = value;
				NotifyPropertyChanged(() => CompanyName); 
				// HasCompanyName is computed from CompanyName and has no field of its own, so its
				// change is raised here or bound views would keep the stale value.
				NotifyPropertyChanged(() => HasCompanyName);
			}
		}

		public bool HasCompanyName
		{
			get
			{
				return CompanyName.IsNotNullOrWhitespace();
			}
		}

		private void ShowContact()
		{
			try
			{
				var nameSpace = AddinModule.CurrentInstance.OutlookApp.Session;

				// The `as` cast yields null when the ID resolves to an item that is not a contact,
				// and then nothing is shown.
				var item = nameSpace.GetItemFromID(MapiEntryId, MapiStoreId) as Microsoft.Office.Interop.Outlook.ContactItem;

				if (item != null)
				{
					// Passing false opens the contact window non-modally, so Outlook stays usable
					// while it is open.
					item.Display(false);
				}
			}
			catch (Exception ex)
			{
				// Any failure during lookup or display is logged as a warning and swallowed, for
				// example an entry ID that no longer resolves.
				logger.WarnException("Cannot display contact. The contact may have been deleted.", ex);
			}
		}
	}
}
