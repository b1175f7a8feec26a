/*
 * Backs the settings dialog. FromSettings copies the saved general and EWS settings into bindable
 * properties, and a separate task then loads the Outlook contact folder tree. Editing a setting
 * sets HasChanges, which enables ApplyCommand. Ok and Apply run SaveSettings, which builds new
 * settings with ToSettings and ToEwsSettings and compares them with the copies on
 * AddinModule.CurrentInstance to decide which caches and controllers to reinitialize. It then
 * stores both and makes them current. CheckGal tests the entered EWS values on the shared
 * ExchangeController and then puts the saved ones back, while phone number fields move between an
 * available and a chosen list, each kept sorted.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Microsoft.Exchange.WebServices.Data;
using NLog;
using OutlookConnector.Infrastructure;
using OutlookConnector.Infrastructure.Config;
using OutlookConnector.Infrastructure.Extensions;
using OutlookConnector.Interop;
using OutlookConnector.Interop.Model;
using OutlookConnector.Persistence;
using System.ComponentModel;
using UCCSdk.BaseLib.Utils;

namespace OutlookConnector.ViewModels.Settings
{
	public class SettingsViewModel : ViewModelBase
	{
		/// <summary>
		/// Raised by OkCommand after saving and by CancelCommand without saving, so the view can
		/// close.
		/// </summary>
		public event Action RequestClose;

		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		private String _countryCode;
		private String _areaCode;
		private Int32 _internalNumberLength;
		private ObservableCollection<PhoneViewModel> _phones;
		private PhoneViewModel _selectedPhone;
		private Int32 _maxCallLogEntries;
		private ObservableCollection<FolderViewModel> _folders;
		private ObservableCollection<String> _availablePhoneNumberFields;
		private ObservableCollection<String> _chosenPhoneNumberFields;
		private String _selectedAvailableField;
		private String _selectedChosenField;

		private RelayCommand _refreshPhoneNumberCacheCommand;
		private RelayCommand _chosePhoneNumberFieldCommand;
		private RelayCommand _removePhoneNumberFieldCommand;
		private RelayCommand _okCommand;
		private RelayCommand _cancelCommand;
		private RelayCommand _applyCommand;
		private AsyncDelegateCommand _checkGalCommand;

		private CallController _callController;
		private Boolean _hasChanges;
		private ExchangeVersion _ewsExchangeVersion;
		private String _ewsUser;
		private String _ewsUrl;
		private String _ewsPassword;
		private ExchangeController _exchangeController;
		private Boolean _usePhoneNumberNormalization;
		/// <summary>
		/// Not exposed as properties: FromSettings copies these in and ToSettings writes them back,
		/// so a save keeps them as they were.
		/// </summary>
		private Int32 _logLevel;
		private Int32 _maxCountArchiveFiles;
		private Boolean _isCallPopupEnabledForInternalIncomingCalls;
		private Boolean _isCallPopupEnabledForExternalIncomingCalls;
		/// <summary>
		/// Null before any check and while CheckGal runs; true if the directory lookup succeeded,
		/// false if it threw.
		/// </summary>
		private Nullable<Boolean> _isGalValid;
		private PhoneNumberCache _phoneNumberCache;
		private MapiFolderCache _mapiFolderCache;
		private String _versionNumber;

		public Nullable<Boolean> IsGalValid
		{
			get { return _isGalValid; }
			set
			{
				_isGalValid = value;
				NotifyPropertyChanged(() => IsGalValid);
			}
		}
		/// <summary>
		/// Like the other editable settings below, the setter sets HasChanges, which enables
		/// ApplyCommand, even when the new value equals the old one.
		/// </summary>
		public Boolean IsCallPopupEnabledForInternalIncomingCalls
		{
			get { return _isCallPopupEnabledForInternalIncomingCalls; }
			set
			{
				_isCallPopupEnabledForInternalIncomingCalls = value;
				HasChanges = true;
				NotifyPropertyChanged(() => IsCallPopupEnabledForInternalIncomingCalls);
			}
		}

		public Boolean IsCallPopupEnabledForExternalIncomingCalls
		{
			get { return _isCallPopupEnabledForExternalIncomingCalls; }
			set
			{
				_isCallPopupEnabledForExternalIncomingCalls = value;
				HasChanges = true;
				NotifyPropertyChanged(() => IsCallPopupEnabledForExternalIncomingCalls);
			}
		}

		public Boolean UsePhoneNumberNormalization
		{
			get { return _usePhoneNumberNormalization; }
			set
			{
				_usePhoneNumberNormalization = value;
				HasChanges = true;
				NotifyPropertyChanged(() => UsePhoneNumberNormalization);
			}
		}

		/// <summary>
		/// Builds five new entries on each enumeration, each pairing an EWS ExchangeVersion with
		/// its display label.
		/// </summary>
		public IEnumerable<ExchangeVersionViewModel> ExchangeVersions
		{
			get
			{
				yield return new ExchangeVersionViewModel { ExchangeVersion = ExchangeVersion.Exchange2007_SP1, DisplayName = "Exchange 2007 SP1" };
				yield return new ExchangeVersionViewModel { ExchangeVersion = ExchangeVersion.Exchange2010, DisplayName = "Exchange 2010" };
				yield return new ExchangeVersionViewModel { ExchangeVersion = ExchangeVersion.Exchange2010_SP1, DisplayName = "Exchange 2010 SP1" };
				yield return new ExchangeVersionViewModel { ExchangeVersion = ExchangeVersion.Exchange2010_SP2, DisplayName = "Exchange 2010 SP2" };
				yield return new ExchangeVersionViewModel { ExchangeVersion = ExchangeVersion.Exchange2013, DisplayName = "Exchange 2013" };
			}
		}

		/// <summary>
		/// Holds the password as plain text while the dialog is open; only ToEwsSettings encrypts
		/// it.
		/// </summary>
		public String EwsPassword
		{
			get { return _ewsPassword; }
			set
			{
				_ewsPassword = value;
				HasChanges = true;
				NotifyPropertyChanged(() => EwsPassword);
			}
		}
		public String EwsUrl
		{
			get { return _ewsUrl; }
			set
			{
				_ewsUrl = value;
				HasChanges = true;
				NotifyPropertyChanged(() => EwsUrl);
			}
		}
		public String EwsUser
		{
			get { return _ewsUser; }
			set
			{
				_ewsUser = value;
				HasChanges = true;
				NotifyPropertyChanged(() => EwsUser);
			}
		}
		public ExchangeVersion EwsExchangeVersion
		{
			get { return _ewsExchangeVersion; }
			set
			{
				_ewsExchangeVersion = value;
				HasChanges = true;
				NotifyPropertyChanged(() => EwsExchangeVersion);
			}
		}
		/// <summary>
		/// Null until the task started in FromSettings has loaded the tree, and ToSettings checks
		/// for that; assigning it does not set HasChanges.
		/// </summary>
		public ObservableCollection<FolderViewModel> Folders
		{
			get { return _folders; }
			set
			{
				_folders = value;
				NotifyPropertyChanged(() => Folders);
			}
		}
		public String CountryCode
		{
			get { return _countryCode; }
			set
			{
				_countryCode = value;
				HasChanges = true;
				NotifyPropertyChanged(() => CountryCode);
			}
		}
		public String AreaCode
		{
			get { return _areaCode; }
			set
			{
				_areaCode = value;
				HasChanges = true;
				NotifyPropertyChanged(() => AreaCode);
			}
		}
		public Int32 InternalNumberLength
		{
			get { return _internalNumberLength; }
			set
			{
				_internalNumberLength = value;
				HasChanges = true;
				NotifyPropertyChanged(() => InternalNumberLength);
			}
		}
		public Int32 MaxCallLogEntries
		{
			get { return _maxCallLogEntries; }
			set
			{
				_maxCallLogEntries = value;
				HasChanges = true;
				NotifyPropertyChanged(() => MaxCallLogEntries);
			}
		}
		/// <summary>
		/// Together with ChosenPhoneNumberFields this splits the field names from
		/// ContactController. The move methods replace the receiving collection with a sorted copy,
		/// so bindings learn of the new instance through this setter.
		/// </summary>
		public ObservableCollection<String> AvailablePhoneNumberFields
		{
			get { return _availablePhoneNumberFields; }
			set
			{
				_availablePhoneNumberFields = value;
				NotifyPropertyChanged(() => AvailablePhoneNumberFields);
			}
		}
		public String SelectedAvailableField
		{
			get { return _selectedAvailableField; }
			set
			{
				_selectedAvailableField = value;
				NotifyPropertyChanged(() => SelectedAvailableField);
			}
		}
		public String SelectedChosenField
		{
			get { return _selectedChosenField; }
			set
			{
				_selectedChosenField = value;
				NotifyPropertyChanged(() => SelectedChosenField);
			}
		}
		public ObservableCollection<String> ChosenPhoneNumberFields
		{
			get { return _chosenPhoneNumberFields; }
			set
			{
				_chosenPhoneNumberFields = value;
				NotifyPropertyChanged(() => ChosenPhoneNumberFields);
			}
		}
		/// <summary>
		/// Reinitializes the phone number cache at once, without first saving the dialog's edits.
		/// </summary>
		public RelayCommand RefreshPhoneNumberCacheCommand
		{
			get
			{
				return _refreshPhoneNumberCacheCommand ?? (_refreshPhoneNumberCacheCommand = new RelayCommand(_ => _phoneNumberCache.Initialize()));
			}
		}
		public RelayCommand ChosePhoneNumberFieldCommand
		{
			get { return _chosePhoneNumberFieldCommand ?? (_chosePhoneNumberFieldCommand = new RelayCommand(_ => ChoosePhoneNumberField())); }
		}
		public RelayCommand RemovePhoneNumberFieldCommand
		{
			get { return _removePhoneNumberFieldCommand ?? (_removePhoneNumberFieldCommand = new RelayCommand(_ => RemovePhoneNumberField())); }
		}
		/// <summary>
		/// Saves, then raises RequestClose; if SaveSettings throws, RequestClose is not reached.
		/// </summary>
		public RelayCommand OkCommand
		{
			get
			{
				return _okCommand ?? (_okCommand = new RelayCommand(_ =>
				{
					SaveSettings();
					RequestClose();
				}));
			}
		}
		public RelayCommand CancelCommand
		{
			get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(_ => RequestClose())); }
		}
		/// <summary>
		/// Enabled only while HasChanges is true; SaveSettings sets it back to false.
		/// </summary>
		public RelayCommand ApplyCommand
		{
			get { return _applyCommand ?? (_applyCommand = new RelayCommand(_ => SaveSettings(), _ => HasChanges)); }
		}
		/// <summary>
		/// Wraps CheckGal; its outcome is reported through IsGalValid.
		/// </summary>
		public AsyncDelegateCommand CheckGalCommand
		{
			get { return _checkGalCommand ?? (_checkGalCommand = new AsyncDelegateCommand(CheckGal)); }
		}
		public Boolean HasChanges
		{
			get { return _hasChanges; }
			set
			{
				_hasChanges = value;
				NotifyPropertyChanged(() => HasChanges);
			}
		}
		public String VersionNumber
		{
			get { return _versionNumber; }
			set
			{
				_versionNumber = value;
				NotifyPropertyChanged(() => VersionNumber);
			}
		}

		/// <summary>
		/// Each new value is compared with the copy on AddinModule.CurrentInstance before that copy
		/// is replaced, so the comparisons must run before the assignments that follow them.
		/// </summary>
		private void SaveSettings()
		{
			logger.Trace("SaveSettings");
			var settings = ToSettings();
			// The folder cache is rebuilt only when the set of selected folders differs, with
			// order ignored.
			if (!AreListsEqual(settings.SearchFolders, AddinModule.CurrentInstance.Settings.SearchFolders))
			{
				_mapiFolderCache.Initialize(settings.SearchFolders);
			}
			// The phone number cache is rebuilt when either the folders or the chosen search
			// fields differ.
			if (IsCacheRefreshNecessary(AddinModule.CurrentInstance.Settings, settings))
			{
				_phoneNumberCache.Initialize();
			}
			// Persisted and made current even when nothing differs.
			new SettingsStore().Store(settings);
			AddinModule.CurrentInstance.Settings = settings;
			// EWS settings are always stored; the controller is reinitialized only when Equals
			// reports a difference from the current EWS settings.
			var ewsSettings = ToEwsSettings();
			new EwsSettingsStore().Store(ewsSettings);
			if (!ewsSettings.Equals(AddinModule.CurrentInstance.EwsSettings))
			{
				logger.Trace("EWS settings changed -> initialize EWS controller");
				try
				{
					// Exceptions from initialization are caught and ignored, and the new EWS
					// settings become current either way.
					_exchangeController.Initialize(ewsSettings.User, PasswordEncryption.decrypt(ewsSettings.EncryptedPassword), ewsSettings.Url, ewsSettings.ExchangeVersion);
				}catch{}
				AddinModule.CurrentInstance.EwsSettings = ewsSettings;
			}
			// Disables ApplyCommand until the next edit.
			HasChanges = false;
		}

		/// <summary>
		/// True when the search folders or the search fields differ, each pair compared with
		/// AreListsEqual.
		/// </summary>
		private Boolean IsCacheRefreshNecessary(Infrastructure.Config.Settings oldSettings, Infrastructure.Config.Settings newSettings)
		{
			return(
				!AreListsEqual(oldSettings.SearchFolders, newSettings.SearchFolders) ||
				!AreListsEqual(oldSettings.SearchFields, newSettings.SearchFields));
		}

		/// <summary>
		/// Equal when the counts match and Except finds no element of list1 absent from list2,
		/// using the element type's default equality. Order does not matter: [A, B] and [B, A] are
		/// equal, while [A, B] and [A, C] are not, because Except leaves B.
		/// </summary>
		private Boolean AreListsEqual<T>(List<T> list1, List<T> list2)
		{
 			return list1.Count == list2.Count && list1.Except(list2).Any() == false;
		}

		/// <summary>
		/// Tests the values now in the dialog, including the plain-text EwsPassword, by
		/// initializing the shared controller with them.
		/// </summary>
		private void CheckGal()
		{
			logger.Trace("CheckGal");
			// Reset first so bindings show the result as undecided until the check ends.
			IsGalValid = null;
			try{
				_exchangeController.Initialize(EwsUser, EwsPassword, EwsUrl, EwsExchangeVersion);
				// A directory-only name resolution serves as the probe: success gives true, and
				// any exception from it or from initialization gives false.
				_exchangeController.ExchangeService.ResolveName("smtp:", ResolveNameSearchLocation.DirectoryOnly, true);
				IsGalValid = true;
			}
			catch(Exception ex){
				logger.ErrorException("Cannot connect to EWS",ex);
				IsGalValid = false;
			}
			finally{
				// The shared controller goes back to the saved credentials; only SaveSettings
				// applies the entered ones.
				try{
					var savedEwsSettings = AddinModule.CurrentInstance.EwsSettings;
					// Uses the plain Password when no encrypted one is saved, as FromSettings
					// does; failures here are ignored, so the value in IsGalValid stands.
					_exchangeController.Initialize(savedEwsSettings.User, String.IsNullOrEmpty(savedEwsSettings.EncryptedPassword) ? savedEwsSettings.Password : PasswordEncryption.decrypt(savedEwsSettings.EncryptedPassword), savedEwsSettings.Url, savedEwsSettings.ExchangeVersion);
				}catch{}
			}
		}

		/// <summary>
		/// Moves SelectedChosenField back to the available list and selects it there. Contains also
		/// rejects a null selection. SelectedChosenField is read by every step, so it is cleared
		/// only at the end.
		/// </summary>
		private void RemovePhoneNumberField()
		{
			if (ChosenPhoneNumberFields.Contains(SelectedChosenField))
			{
				AvailablePhoneNumberFields.Add(SelectedChosenField);
				// Rebuilding the collection rather than inserting in place keeps it sorted, and
				// the setter notifies bindings of the new instance.
				AvailablePhoneNumberFields = new ObservableCollection<String>(AvailablePhoneNumberFields.OrderBy(x => x));
				SelectedAvailableField = SelectedChosenField;

				ChosenPhoneNumberFields.Remove(SelectedChosenField);
				SelectedChosenField = null;
				HasChanges = true;
			}
		}

		/// <summary>
		/// Mirror of RemovePhoneNumberField, moving SelectedAvailableField into the sorted chosen
		/// list.
		/// </summary>
		private void ChoosePhoneNumberField()
		{
			if (AvailablePhoneNumberFields.Contains(SelectedAvailableField))
			{
				ChosenPhoneNumberFields.Add(SelectedAvailableField);
				ChosenPhoneNumberFields = new ObservableCollection<String>(ChosenPhoneNumberFields.OrderBy(x => x));
				SelectedChosenField = SelectedAvailableField;

				AvailablePhoneNumberFields.Remove(SelectedAvailableField);
				SelectedAvailableField = null;
				HasChanges = true;
			}
		}

		/// <summary>
		/// Builds the view model through the public setters, which sets HasChanges. The folder task
		/// clears it again once folders load; if loading throws, it stays true.
		/// </summary>
		public static SettingsViewModel FromSettings(Infrastructure.Config.Settings settings, EwsSettings ewsSettings, CallController callController, ExchangeController exchangeController, PhoneNumberCache phoneNumberCache, MapiFolderCache mapiFolderCache)
		{
			var password = "";
			// Prefers the encrypted password and falls back to the plain Password field when no
			// encrypted value is saved.
			if (!String.IsNullOrEmpty(ewsSettings.EncryptedPassword))
			{
				password = PasswordEncryption.decrypt(ewsSettings.EncryptedPassword);
			}
			else
			{
				password = ewsSettings.Password;
			}
			
			// Private fields assigned here skip HasChanges. VersionNumber is the product version
			// of the assembly that contains MainControl.
			var viewModel = new SettingsViewModel
			{
				CountryCode = settings.CountryCode,
				UsePhoneNumberNormalization = settings.UsePhoneNumberNormalization,
				_logLevel = settings.LogLevel,
				_maxCountArchiveFiles = settings.MaxCountArchiveFiles,
				AreaCode = settings.AreaCode,
				MaxCallLogEntries = settings.MaxCallLogEntries,
				InternalNumberLength = settings.InternalNumberLength,
				EwsUser = ewsSettings.User,
				EwsUrl = ewsSettings.Url,
				EwsPassword = password,
				EwsExchangeVersion = ewsSettings.ExchangeVersion,
				IsCallPopupEnabledForExternalIncomingCalls = settings.IsCallPopupEnabledForExternalIncomingCalls,
				IsCallPopupEnabledForInternalIncomingCalls = settings.IsCallPopupEnabledForInternalIncomingCalls,				
				_callController = callController,
				_exchangeController = exchangeController,
				_phoneNumberCache = phoneNumberCache,
				_mapiFolderCache = mapiFolderCache,
				VersionNumber = System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(MainControl).Assembly.Location).ProductVersion
			};
			
			// Splits every known phone field, sorted, into chosen and available by membership in
			// SearchFields, and drops saved names that are not known. Example: known [C, A, B]
			// with SearchFields [B, D] gives chosen [B] and available [A, C].
			var allPhoneFields = ContactController.GetAllPhoneNumberFields().OrderBy(x => x).ToArray();
			viewModel.ChosenPhoneNumberFields = new ObservableCollection<String>(allPhoneFields.Where(x => settings.SearchFields.Contains(x)));
			viewModel.AvailablePhoneNumberFields = new ObservableCollection<String>(allPhoneFields.Where(x => !settings.SearchFields.Contains(x)));

			// Folder loading runs as a separate task so this method returns at once; until it
			// finishes, Folders is null and ToSettings falls back to the saved folders.
			Task.Factory.StartNew(() =>
			{
				try
				{
					var folders = new FolderManager(AddinModule.CurrentInstance.OutlookApp).GetPrivateContactsFolders();
					viewModel.Folders = MapFolders(folders, settings.SearchFolders, viewModel);
					// Runs UpdateRecursive on each selected folder, at any depth, after the whole
					// tree is built.
					foreach (var folder in viewModel.Folders.SelectDeep(x => x.SubFolders).Where(x => x.IsSelected))
					{
						folder.UpdateRecursive();
					}
					// Clears the HasChanges set by the property initializers above.
					viewModel.HasChanges = false;
				}
				catch(Exception ex)
				{
					logger.ErrorException("Cannot set all properties on viewmodel", ex);
				}
			});
			return viewModel;
		}

		/// <summary>
		/// Recursively turns the PrivateFolder tree into FolderViewModels, marking a node selected
		/// when searchFolders contains it by PrivateFolder equality. A null SubFolders stays null,
		/// and each node keeps a reference to mainViewModel. The lazy Select runs once, when it is
		/// copied into the ObservableCollection.
		/// </summary>
		private static ObservableCollection<FolderViewModel> MapFolders(List<PrivateFolder> allFolders, List<PrivateFolder> searchFolders, SettingsViewModel mainViewModel)
		{
			var folders = allFolders.Select(x => new FolderViewModel()
			{
				EntryId = x.EntryId,
				StoreId = x.StoreId,
				Name = x.Name,
				IsSelected = searchFolders.Contains(x),
				IsContactFolder = x.IsContactFolder,
				ParentViewModel = mainViewModel,
				SubFolders = x.SubFolders == null ? null : MapFolders(x.SubFolders.ToList(), searchFolders, mainViewModel)
			});			
			return new ObservableCollection<FolderViewModel>(folders);
		}

		/// <summary>
		/// Snapshot of the dialog as Settings with IsFirstRun always false. Selected folders at any
		/// depth are flattened into one list of PrivateFolders without subfolders, and while
		/// Folders is null the current saved list is reused.
		/// </summary>
		private Infrastructure.Config.Settings ToSettings()
		{
			return new Infrastructure.Config.Settings
			{
				AreaCode = AreaCode,
				CountryCode = CountryCode,
				InternalNumberLength = InternalNumberLength,
				IsFirstRun = false,
				MaxCallLogEntries = MaxCallLogEntries,
				SearchFields = ChosenPhoneNumberFields.ToList(),
				UsePhoneNumberNormalization = UsePhoneNumberNormalization,
				LogLevel = _logLevel,
				MaxCountArchiveFiles = _maxCountArchiveFiles,
				IsCallPopupEnabledForInternalIncomingCalls = IsCallPopupEnabledForInternalIncomingCalls,
				IsCallPopupEnabledForExternalIncomingCalls = IsCallPopupEnabledForExternalIncomingCalls,
				SearchFolders = Folders == null ? AddinModule.CurrentInstance.Settings.SearchFolders : Folders.SelectDeep(x => x.SubFolders).Where(x => x.IsSelected).Select(x => new PrivateFolder()
				{
					EntryId = x.EntryId,
					StoreId = x.StoreId,
					Name = x.Name,
					IsContactFolder = x.IsContactFolder
				}).ToList()
			};			
		}

		/// <summary>
		/// Blanks the plain Password and keeps only the encrypted form; FromSettings and CheckGal
		/// decrypt it again.
		/// </summary>
		private EwsSettings ToEwsSettings()
		{
			return new EwsSettings()
			{
				ExchangeVersion = EwsExchangeVersion,
				Password = "",
				EncryptedPassword = PasswordEncryption.encrypt(EwsPassword),
				Url = EwsUrl,
				User = EwsUser
			};
		}
	}
}
