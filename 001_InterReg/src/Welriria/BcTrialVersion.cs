using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Globalization;
 
namespace Welriria
{
	/// <summary>
	/// Selects which rule IsExpired, GetDaysLeft and GetTriesLeft apply. The values 0, 1 and 2 are
	/// fixed.
	/// </summary>
	public enum TRIAL_TYPE
	{
		ttEXPIRES_IN_DAYS = 0,	//Expires after a certain period of time, like 30 days
		ttEXPIRES_ON_DATE = 1,	//Expires on a certain date
		ttNUMBER_OF_TRIES = 2	//Expires after a certain number of uses
	};

	public enum REG_KEY_TYPE
	{
		ktHKEY_CLASSES_ROOT,
		ktHKEY_CURRENT_CONFIG,
		ktHKEY_CURRENT_USER,
		ktHKEY_DYN_DATA,
		ktHKEY_LOCAL_MACHINE,
		ktHKEY_PERFORMANCE_DATA,
		ktHKEY_USERS
	}

	/// <summary>
	/// Handlers get the registry string by reference and replace it. When a handler is attached it
	/// is used instead of EncryptString or DecryptString, not as well as them.
	/// </summary>
	public delegate void ReadWriteValue(object sender, ref string val);

	//
	//Summary description for BcTrialVersion.
	//
	[System.Drawing.ToolboxBitmapAttribute(typeof(BcTrialVersion), "Welriria.BcTrialVersion.bmp")]
	public class BcTrialVersion : System.ComponentModel.Component
	{
		#region Class Declarations

		private string m_ExpiresOnDate;
		private int m_ExpiresInDays;
		private int m_NumberOfTries;
		private TRIAL_TYPE m_TrialType;
		private REG_KEY_TYPE m_RegRootKey;
		private string m_RegSubKey;
		private string m_ExpirationInfoVarKeyName;
		private string m_AlreadyExpiredFlagKeyName;

		//
		//Required designer variable.
		//
		private System.ComponentModel.Container components;

		#endregion

		#region Constructor/Destructor

		public BcTrialVersion(System.ComponentModel.IContainer container)
		{
			//
			//Required for Windows.Forms Class Composition Designer support
			//
			container.Add(this);
			InitializeComponent();
			Init();
		}

		public BcTrialVersion()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Init();

		}

		/// <summary>
		/// Shared by both constructors, so components made by the designer and by hand start from
		/// the same defaults.
		/// </summary>
		private void Init()
		{
			//
			//variable defaults
			//
			m_ExpiresOnDate = DateTime.Parse("01/01/1980",CultureInfo.InvariantCulture).ToString();
			m_ExpiresInDays = 0;
			m_NumberOfTries = 0;
			m_TrialType = TRIAL_TYPE.ttEXPIRES_IN_DAYS;
			m_RegRootKey = REG_KEY_TYPE.ktHKEY_LOCAL_MACHINE;
			m_RegSubKey = "SOFTWARE\\WelriRia\\AppName\\1.0";
			m_ExpirationInfoVarKeyName = "Expiration";
			m_AlreadyExpiredFlagKeyName = "Expired";
			OnBeforeWriteValue = null;
			OnAfterReadValue = null;
		}

		/// <summary>
		/// Maps RegRootKey to the matching Registry root. Callers open RegSubKey beneath the key
		/// this returns.
		/// </summary>
		public RegistryKey GetRegistryKey()
		{
			REG_KEY_TYPE n = m_RegRootKey;
			switch(n)
			{
				case REG_KEY_TYPE.ktHKEY_CLASSES_ROOT:
					return Registry.ClassesRoot;
				case REG_KEY_TYPE.ktHKEY_CURRENT_CONFIG:
					return Registry.CurrentConfig;
				case REG_KEY_TYPE.ktHKEY_CURRENT_USER:
					return Registry.CurrentUser;
				case REG_KEY_TYPE.ktHKEY_DYN_DATA:
					return Registry.DynData;
				case REG_KEY_TYPE.ktHKEY_LOCAL_MACHINE:
					return Registry.LocalMachine;
				case REG_KEY_TYPE.ktHKEY_PERFORMANCE_DATA:
					return Registry.PerformanceData;
				case REG_KEY_TYPE.ktHKEY_USERS:
					return Registry.Users;
			}

			return null;
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		//
		//DO NOT modify this code with the code editor. Instead,
		//use a Component designer.
		//
		private void InitializeComponent() {
			components = new System.ComponentModel.Container(); 
		}
		#endregion

		#region Properties
		[Bindable(true), DefaultValue("01/01/1980"), Category("Trial Mode"), Description("Expiration Date of the Application.")]
		public string ExpiresOnDate
		{
			get{return this.m_ExpiresOnDate;}
			
			set{ m_ExpiresOnDate = value;}
		}
		
		[DefaultValue("0"), Bindable(true), Category("Trial Mode"), Description("Expiration Period (in Days) for the Application.")]
		public int ExpiresInDays
		{
			get{return this.m_ExpiresInDays;}
			
			set{ m_ExpiresInDays = value;}
		}

		[DefaultValue("0"), Category("Trial Mode"), Bindable(true), Description("Number of times that the Application can be executed before the trial version expires.")]
		public int NumberOfTries
		{
			get{return this.m_NumberOfTries;}
			
			set{ m_NumberOfTries = value; }
		}

		[Category("Trial Mode"), DefaultValue(TRIAL_TYPE.ttEXPIRES_IN_DAYS), Bindable(true), Description("The trial mode you wish to use for your Application. Can be number of tries, or expire in days, or expire on a certain date for example.")]
		public TRIAL_TYPE TrialType
		{
			get { return this.m_TrialType; }
			
			set { m_TrialType = value; }
		}
		
		[DefaultValue(REG_KEY_TYPE.ktHKEY_LOCAL_MACHINE), Category("Registry"), Bindable(true), Description("The Windows registry root key to store application expiration information.")]
		public REG_KEY_TYPE RegRootKey
		{
			get { return this.m_RegRootKey; }
			
			set{ m_RegRootKey = value; }
		}
		
		[Bindable(true), Description("The Windows registry sub key to store application expiration information."), Category("Registry")]
		public string RegSubKey
		{
			get{ return this.m_RegSubKey; }
			
			set{ m_RegSubKey = value; }
		}
		
		[DefaultValue("Expiration"), Description("The Windows registry entry to store expiration information for the Application."),Bindable(true), Category("Registry")]
		public string ExpirationInfoVarKeyName
		{
			get{ return this.m_ExpirationInfoVarKeyName; }
			
			set{ m_ExpirationInfoVarKeyName = value; }
		}
		
		[Category("Registry"), Description("The value of the flag to store in Windows registry to indicate that the Application has expired."), DefaultValue("Expired"), Bindable(true)]
		public string AlreadyExpiredFlagKeyName
		{
			get{ return this.m_AlreadyExpiredFlagKeyName; }
			
			set{ m_AlreadyExpiredFlagKeyName = value; }
		}
		#endregion

		#region Events 
		[Category("Events"), Description("The event that is raised just before writing a value to the Windows registry. You can use this event to intercept and encrypt data.")]
		public event ReadWriteValue OnBeforeWriteValue;
		
		[Category("Events"), Description("The event that is raised just after reading a value from the Windows registry. You can use this event to intercept and decrypt data.")]
		public event ReadWriteValue OnAfterReadValue;
		#endregion

		#region Public Methods

		//Returns true if the program has expired that is the trial period. 
		public virtual bool IsExpired()
		{
			// Assumes RecordExpirationInfo has already created the sub key and both values.
			// Anything other than the decoded text Valid counts as expired before the trial type
			// is looked at.
			RegistryKey regKey = GetRegistryKey().OpenSubKey(RegSubKey, true);

			string expired = regKey.GetValue(AlreadyExpiredFlagKeyName).ToString();
			if(OnAfterReadValue != null)
				OnAfterReadValue(this, ref expired);
			else
				expired = DecryptString(expired);
					
			//if this is not a valid setup, assume it's expired.
			if(expired != "Valid")
				return true;

			switch(TrialType)
			{
					//
					//if expiration date has already passed, expired.
					//
				case TRIAL_TYPE.ttEXPIRES_ON_DATE:
					// Valid up to the instant of ExpiresOnDate. The stored date must parse with
					// the invariant culture.
					if(!(DateTime.Now > DateTime.Parse(ExpiresOnDate, CultureInfo.InvariantCulture)))
						return false;
					break;

					//
					//if expires period has elapsed, expired.
					//
				case TRIAL_TYPE.ttEXPIRES_IN_DAYS:
					// A start date in the future also counts as valid. TimeSpan.Days truncates, so
					// with ExpiresInDays 30 a start 30 days and 23 hours ago is still valid.
					if(((DateTime.Now - GetStartDate()).Days <= ExpiresInDays) || !(DateTime.Now >= GetStartDate()))
						return false;
					break;

					//
					//if tries number has passed, expired.
					//
				case TRIAL_TYPE.ttNUMBER_OF_TRIES:
				{
					int t = GetTriesLeft();
					if(t > 0)
					{
						// Writes back the number of uses including this one. With NumberOfTries 5
						// and a stored 2, t is 3 and 3 is written, so each valid call uses up one
						// try.
						expired = (NumberOfTries - t + 1).ToString();
						if(this.OnBeforeWriteValue != null)
							OnBeforeWriteValue(this, ref expired);
						else
							expired = EncryptString(expired);

						regKey = GetRegistryKey().OpenSubKey(RegSubKey, true);
						regKey.SetValue(this.ExpirationInfoVarKeyName, expired);

						return false;
					}
				}
					break;
			}

			//
			// Record this info in registry so that we know to stop this time
			//
			expired = "Expired";
			// Every expired case reaches this point. Overwriting the flag makes later calls return
			// true at the Valid check without looking at the trial type again.
			if(this.OnBeforeWriteValue != null)
				OnBeforeWriteValue(this, ref expired);
			else
				expired = EncryptString(expired);

			regKey = GetRegistryKey().OpenSubKey(RegSubKey, true);
			regKey.SetValue(this.AlreadyExpiredFlagKeyName, expired);			


			return true;
		}

		//
		//tells whether expiration info was found in registry or not.
		//
		public virtual bool InfoFound()
		{
			// Opened read-only. Only the sub key's existence is tested, not whether its values are
			// present.
			RegistryKey regKey = GetRegistryKey().OpenSubKey(RegSubKey);
			return (regKey != null);
		}

		//
		//get the number of days left until the expiration date.
		//
		public virtual int GetDaysLeft()
		{
			switch(m_TrialType)
			{
				case TRIAL_TYPE.ttEXPIRES_ON_DATE:
				{
					// TimeSpan.Days truncates toward zero, so less than one day left gives 0. The
					// result goes negative only after a full day past the date.
					TimeSpan t = DateTime.Parse(ExpiresOnDate, CultureInfo.InvariantCulture) - DateTime.Now;
					return t.Days;
				}

				case TRIAL_TYPE.ttEXPIRES_IN_DAYS:
					// With ExpiresInDays 30 and a start 10.5 days ago this returns 20.
					return ExpiresInDays - (DateTime.Now - GetStartDate()).Days;

				default:
					// Number-of-tries mode has no day count, so callers must check TrialType
					// before calling.
					throw new System.Exception("Selected Trial Type does not support DaysLeft function.");
			}
		}

		//
		//get the number of tries left. This function is only fine when the trial mode
		//is set to number of tries.
		//
		public virtual int GetTriesLeft()
		{
			int t;

			if(this.TrialType == TRIAL_TYPE.ttNUMBER_OF_TRIES)
			{
				RegistryKey regKey = GetRegistryKey().OpenSubKey(RegSubKey, true);
			
				string s = regKey.GetValue(this.ExpirationInfoVarKeyName).ToString();
				if(this.OnAfterReadValue != null)
					OnAfterReadValue(this, ref s);
				else
					s = DecryptString(s);

				//get error possible error, like non number.
				try
				{
					// The stored value is the number of uses so far. A value that does not parse
					// counts as zero uses.
					t = NumberOfTries - int.Parse(s);
				}
				catch(Exception)
				{
					t = NumberOfTries;
				}
			}
			else
			{
				throw new Exception("Selected Trial Type does not support TriesLeft function.");
			}
			return t;
		}

		//
		//Get the start date of the trial mode. All trial modes have an associated trial start date,
		//that is stored in the registry.
		//
		public virtual DateTime GetStartDate()
		{
			// Only meaningful in the date-based modes, where RecordExpirationInfo stores an
			// MM/dd/yyyy date. In number-of-tries mode this value holds a count.
			RegistryKey regKey = GetRegistryKey().OpenSubKey(RegSubKey, true);
			string sVal = regKey.GetValue(this.ExpirationInfoVarKeyName).ToString();
			if(this.OnAfterReadValue != null)
				OnAfterReadValue(this, ref sVal);
			else
				sVal = DecryptString(sVal);

			return DateTime.Parse(sVal, CultureInfo.InvariantCulture);
		}

		//
		//Encrypt a string, and returns the encrypted string.
		//
		
		public virtual string EncryptString(string str)
		{
			// Each byte of the UTF-16 text is XORed with its own index and the result is Base64
			// encoded. DecryptString applies the same XOR, so the two undo each other. Only the
			// low 8 bits of the index are used past 255.
			byte[] sBytes = System.Text.Encoding.Unicode.GetBytes(str);
			byte[] tmpBytes = new byte[sBytes.Length];

			for(int i = 0; i < sBytes.Length; i++)
				tmpBytes[i] = (byte)(sBytes[i] ^ i);

			return System.Convert.ToBase64String(tmpBytes);
		}

		//
		//Decrypt an already encrypted string, then returns the unencrypted string.
		//
		
		public virtual string DecryptString(string str)
		{
			// Throws FormatException if the stored value is not Base64, for example when a handler
			// wrote it but no handler is attached on reading.
			byte[]	tmpBytes = System.Convert.FromBase64String(str);
			byte[] sBytes = new byte[tmpBytes.Length];

			for(int i =0; i < tmpBytes.Length; i++)
				sBytes[i] = (byte)(tmpBytes[i] ^ i);

			return System.Text.Encoding.Unicode.GetString(sBytes);
		}

		//
		//Stores trial information into registry, also encrypts them as an extra security step :-)
		//
		public virtual void RecordExpirationInfo()
		{
			// Starts a new trial. Both values are overwritten, so calling this again resets the
			// start date or the try count.
			string expires = "";

			switch(m_TrialType)
			{

				case TRIAL_TYPE.ttEXPIRES_IN_DAYS:
					expires = DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
					break;
				case TRIAL_TYPE.ttNUMBER_OF_TRIES:
					// Zero uses so far. GetTriesLeft subtracts this from NumberOfTries.
					expires = "0";
					break;
				case TRIAL_TYPE.ttEXPIRES_ON_DATE:
					expires = DateTime.Now.ToString("MM/dd/yyyy",CultureInfo.InvariantCulture);
					break;
				default:
					throw new System.Exception("Selected Trial Type does not support RecordExpirationInfo function.");
			}
			
			//encrypt data
			if(this.OnBeforeWriteValue != null)
				OnBeforeWriteValue(this, ref expires);
			else
				expires = EncryptString(expires);

			//save info into registry
			RegistryKey regKey = GetRegistryKey().OpenSubKey(RegSubKey, true);

			if(regKey == null)
			{
				System.Console.WriteLine("Key was null.");
				System.Console.WriteLine("1 Sub Key Path is: " + RegSubKey );
				// The key returned here is not kept. It is reopened for writing below in both
				// branches.
				GetRegistryKey().CreateSubKey(RegSubKey);
			}
			else
			{
				System.Console.WriteLine("Key was NOT null.");
			}

			regKey = GetRegistryKey().OpenSubKey(RegSubKey, true);
			regKey.SetValue(m_ExpirationInfoVarKeyName, expires);

			expires = "Valid";
			if(this.OnBeforeWriteValue != null)
				OnBeforeWriteValue(this, ref expires);
			else
				expires = EncryptString(expires);

			// Written last, so the flag reads Valid only once the expiration value is in place.
			regKey.SetValue(m_AlreadyExpiredFlagKeyName, expires);
		}

		//
		//Removes trial information stored in registry, kind of removing tampering evidence.
		//
		public virtual void ClearRegistryInfo()
		{
			// Passing false means a missing sub key is not an error. The call still fails if the
			// key has child keys.
			GetRegistryKey().DeleteSubKey(RegSubKey, false);
		}
		#endregion
	}
}
