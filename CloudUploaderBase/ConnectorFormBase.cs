/*
 * A base dialog for connector configuration with two modes: job configuration edits only a
 * settings file, and destination configuration also edits a destination file. Derived forms set
 * the mode, the paths and _Settings, call Initialize to load, and wire ApplySettings or
 * CancelSettings to their buttons. ApplySettings validates, copies the UI into _Settings through
 * UI2Settings, then saves, and records any failure in LastUIError.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using CloudUploaderBase.Resources;

namespace CloudUploaderBase
{
	public class ConnectorFormBase : FormBase
	{
		public FormMode Mode;
		
		public string JobID;
		public string DestinationID;
		public string SettingFilePath;
		public string DestinationFilePath;
		public ConnectorFormBase()
		{
		}
		
		/// <summary>
		/// Holds the reason the last ApplySettings call failed. Only Initialize resets it to
		/// NoError, so a later success leaves the earlier value in place.
		/// </summary>
		public UIError LastUIError;
		
		/// <summary>
		/// Starts null, so a derived form must assign a concrete settings object before Initialize
		/// or ApplySettings use it.
		/// </summary>
		protected SettingBase _Settings = null;
		protected DestinationInfo _Destination = new DestinationInfo();
		
		/// <summary>
		/// The destination name typed by the user, which a derived form fills in before
		/// ApplySettings checks and stores it.
		/// </summary>
		protected string _UIDestinationName;
		
		protected void Initialize()
		{
			// Both modes load the settings file; job configuration also shrinks the layout, while
			// destination configuration also loads the destination file.
			if(Mode==FormMode.JobConfigure)
			{
				_Settings.Load(SettingFilePath);
				ChangeToJobConfigMode();
				CenterToParent();
			}
			else
			{
				_Settings.Load(SettingFilePath);
				_Destination.Load(DestinationFilePath);
			}
			LastUIError = UIError.NoError;
		}
		
		protected bool VerifyDestinationName()
		{	
			if(string.IsNullOrEmpty(_UIDestinationName))
			{
				MessageBox.Show(this, CloudUploaderBaseResource.GetString("ErrorEmptyDestName"), CloudUploaderBaseResource.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			
			// An empty stored name means a new destination, so the typed name must not match any
			// existing one.
			if(string.IsNullOrEmpty(_Destination.Name))
			{
				if(ServiceManager.GetConfiguration().AvailableDestinations.Contains(_UIDestinationName.ToUpper()))
				{
					MessageBox.Show(this, CloudUploaderBaseResource.GetString("ErrorDuplicatedDestName"), CloudUploaderBaseResource.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				return true;
			}
			
			// A rename of an existing destination is checked for clashes only when the name
			// changes by more than letter case; for example, stored "Backup" and typed "BACKUP"
			// compare equal here and pass without a lookup.
			if(string.Compare(_Destination.Name, _UIDestinationName, true) != 0)
			{
				if(ServiceManager.GetConfiguration().AvailableDestinations.Contains(_UIDestinationName.ToUpper()))
				{
					MessageBox.Show(this, CloudUploaderBaseResource.GetString("ErrorDuplicatedDestName"), CloudUploaderBaseResource.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				return true;
			}
			
			return true;
		}
		
		protected bool CancelSettings()
		{
			if(Mode == FormMode.DestinationConfigure)
			{
				DialogResult = DialogResult.Cancel;
			}
			return true;
		}
		protected bool ApplySettings()
		{
			if(Mode == FormMode.DestinationConfigure)
			{
				if(!VerifyDestinationName())
				{
					LastUIError = UIError.DestinationNameError;
					return false;
				}
				if(!VerifySettings())
				{	
					LastUIError = UIError.MissingSettings;
					return false;
				}
				
				// UI2Settings runs only after both checks pass, so only checked values are saved;
				// the parent folder is created first so the save has a directory to write into.
				UI2Settings();
				
				DirectoryInfo directory = System.IO.Directory.GetParent(SettingFilePath);
				if(!directory.Exists)
				{
					directory.Create();
				}	
				
				if(!_Settings.Save(SettingFilePath))
				{
					MessageBox.Show(this, CloudUploaderBaseResource.GetString("ErrorFailedToSaveSettings"), CloudUploaderBaseResource.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					LastUIError = UIError.SavingSettingError;
					return false;
				}

				_Destination.ID = DestinationID;
				_Destination.Name = _UIDestinationName;
				_Destination.ConnectorID = _Settings.Id;
				if(!_Destination.Save(DestinationFilePath))
				{
					MessageBox.Show(this, CloudUploaderBaseResource.GetString("ErrorFailedToSaveSettings"), CloudUploaderBaseResource.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					LastUIError = UIError.SavingSettingError;
					return false;
				}
				DialogResult = DialogResult.OK;
			}
			else
			{	
				if(!VerifySettings())
				{	
					LastUIError = UIError.MissingSettings;
					return false;
				}
				
				UI2Settings();
				
				DirectoryInfo directory = System.IO.Directory.GetParent(SettingFilePath);
				if(!directory.Exists)
				{
					directory.Create();
				}	
				
				if(!_Settings.Save(SettingFilePath))
				{
					MessageBox.Show(this, CloudUploaderBaseResource.GetString("ErrorFailedToSaveSettings"), CloudUploaderBaseResource.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					LastUIError = UIError.SavingSettingError;
					return false;
				}
			}
			return true;
		}
	
		private void ChangeToJobConfigMode()
		{
			// Only direct children move up 30 pixels along with the form's height; nested controls
			// keep their place inside their containers.
			Height -= 30;
			
			foreach(Control childControl in Controls)
			{
				childControl.Top -= 30;
			}
		}
		
		//********************************//
		//Methods need to be overrided
		//********************************//
		protected virtual bool VerifySettings()
		{
			return false;
		}
		protected virtual void UI2Settings()
		{
        }
		protected virtual void Settings2UI()
		{
        }
	}
}
