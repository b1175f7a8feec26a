/*
 * Represents a folder node in the settings folder tree, where selection cascades down to
 * subfolders. Selecting a folder marks the parent SettingsViewModel as changed, then deselects and
 * disables every descendant. Clearing the selection re-enables all descendants.
 */
using System.Collections.ObjectModel;

namespace OutlookConnector.ViewModels.Settings
{
	public class FolderViewModel : ViewModelBase
	{
		/// <summary>
		/// This flag is static, so it is shared by every folder. While a cascade runs,
		/// UpdateRecursive calls made by nested IsSelected setters return at once.
		/// </summary>
		private static bool isRecursiveUpdateEnabled = true;

		private string _storeId;
		private string _entryId;
		private string _name;
		private bool _isSelected;
		private ObservableCollection<FolderViewModel> _subFolders;
		private bool _isContactFolder;
		private bool _isEnabled;

		public bool IsEnabled
		{
			get
			{
				return _isEnabled;
			}
			set
			{
				_isEnabled = value;
				NotifyPropertyChanged(() => IsEnabled);
			}
		}

		public ObservableCollection<FolderViewModel> SubFolders
		{
			get
			{
				return _subFolders;
			}
			set
			{
				_subFolders = value;
				NotifyPropertyChanged(() => SubFolders);
			}
		}

		public string StoreId
		{
			get
			{
				return _storeId;
			}
			set
			{
				_storeId = value;
				NotifyPropertyChanged(() => StoreId);
			}
		}

		public string EntryId
		{
			get
			{
				return _entryId;
			}
			set
			{
				_entryId = value;
				NotifyPropertyChanged(() => EntryId);
			}
		}

		public string Name
		{
			get
			{
				return _name; 
			}
			set
			{
				_name = value;
				NotifyPropertyChanged(() => Name);
			}
		}

		public bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			set
			{
				// Returning early on an unchanged value stops a redundant set from flagging
				// changes or re-running the cascade.
				if (_isSelected == value)
				{
					return;
				}

				_isSelected = value;

				if(ParentViewModel != null)
				{
					ParentViewModel.HasChanges = true;
				}

				UpdateRecursive();

				NotifyPropertyChanged(() => IsSelected);
			}
		}

		public bool IsContactFolder
		{
			get
			{
				return _isContactFolder;
			}
			set
			{
				_isContactFolder = value;
				NotifyPropertyChanged(() => IsContactFolder);
			}
		}

		public SettingsViewModel ParentViewModel { get; set; }

		public void UpdateRecursive()
		{
			if (!isRecursiveUpdateEnabled)
			{
				return;
			}

			isRecursiveUpdateEnabled = false;

			if (IsSelected)
			{
				IsEnabled = true;
				SetEnabledRecursive(false);
				SetSelectedRecursive(false);
			}
			else
			{
				SetEnabledRecursive(true);
			}

			isRecursiveUpdateEnabled = true;
		}

		private void SetEnabledRecursive(bool value)
		{
			// A folder whose SubFolders is null is treated as having no subfolders.
			foreach (var folder in SubFolders ?? new ObservableCollection<FolderViewModel>())
			{
				folder.IsEnabled = value;
				folder.SetEnabledRecursive(value);
			}
		}

		private void SetSelectedRecursive(bool value)
		{
			foreach (var folder in SubFolders ?? new ObservableCollection<FolderViewModel>())
			{
				// This child setter may flag changes, but its own UpdateRecursive is suppressed by
				// the flag, so this method performs the descent.
				folder.IsSelected = value;
				folder.SetSelectedRecursive(value);
			}
		}

		public FolderViewModel()
		{
			// Folders start enabled until a selected ancestor disables them.
			IsEnabled = true;
		}
	}
}
