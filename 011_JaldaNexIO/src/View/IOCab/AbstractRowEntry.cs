/*
 * Wraps one configurable I/O pin as an editable grid row: name and mode reads and writes go
 * directly to the IIOPin, and each mode write in this class is passed on to one optional mode
 * observer and up to two exclusive observers so linked rows can react. Rows also check their own
 * name for the DevExpress error provider against a character rule, the other rows in the shared
 * list and the config's protected names. DigiRowEntry differs only in returning the digital group
 * label.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using JaldaNex.IO.IOCab;
using JaldaNex.IO.Properties;

namespace JaldaNex.IO.View.IOCab
{
	internal abstract class AbstractRowEntry : IRowEntry, IDXDataErrorInfo
	{
		protected IIOCabConfig mConfig;
		protected RepositoryItem[] mEditItems;
		/// <summary>
		/// Two fixed slots for observers that keep functions exclusive; empty slots are skipped
		/// when notifying.
		/// </summary>
		protected IModeObserver[] mExclusiveObservers;

		protected IIOPin mIOPin;

		//-------
		//member variables.
		//-------
		protected bool[] mMergedRows;
		protected IModeObserver mModeObserver;
		protected int mPin;
		protected bool mReadOnly;
		/// <summary>
		/// Shared list of all rows, used only by the duplicate-name check; it stays null until the
		/// Rows setter runs, so Rows must be assigned before any validation.
		/// </summary>
		protected List<IRowEntry> mRows;

		public AbstractRowEntry (int pin, IIOPin ioPin, IIOCabConfig config)
		{
			mPin = pin;
			mIOPin = ioPin;
			mConfig = config;
			mExclusiveObservers = new IModeObserver[2];
		}

		/// <summary>
		/// The single mode observer is told first, then each non-null exclusive slot, always with
		/// the pin's current mode, so observers see what the pin actually holds.
		/// </summary>
		protected void NotifyModeObservers ()
		{
			if (mModeObserver != null)
			{
				mModeObserver.OnSetMode (mIOPin.Mode, this);
			}
			foreach (IModeObserver observer in mExclusiveObservers)
			{
				if (observer != null)
				{
					observer.OnSetMode (mIOPin.Mode, this);
				}
			}
		}

		//-------
		//IRowEntry implementation.
		//-------
		//implementation
		public int Pin
		{
			get { return mPin; }
		}

		public string Name
		{
			get { return mIOPin.Name; }
			set { mIOPin.Name = value; }
		}

		public abstract string Group { get; }

		public bool ReadOnly
		{
			get { return mReadOnly; }
			set { mReadOnly = value; }
		}

		public IOMode Mode
		{
			get { return mIOPin.Mode; }
			set
			{
				mIOPin.Mode = value;
				NotifyModeObservers();
			}
		}

		public bool Disabled
		{
			get { return mIOPin.Mode == IOMode.Disabled; }
			// A false write is ignored because the four flags act like radio buttons: a mode is
			// left only by choosing another, for example Function1 = true makes Disabled read
			// false.
			set
			{
				//Don't allow 'setting' to false.
				if (value)
				{
					mIOPin.Mode = IOMode.Disabled;
					NotifyModeObservers();
				}
			}
		}

		public bool Function1
		{
			get { return mIOPin.Mode == IOMode.Function1; }
			set
			{
				//Don't allow 'setting' to false.
				if (value)
				{
					mIOPin.Mode = IOMode.Function1;
					NotifyModeObservers();
				}
			}
		}

		public bool Function2
		{
			get { return mIOPin.Mode == IOMode.Function2; }
			set
			{
				//Don't allow 'setting' to false.
				if (value)
				{
					mIOPin.Mode = IOMode.Function2;
					NotifyModeObservers();
				}
			}
		}

		public bool Function3
		{
			get { return mIOPin.Mode == IOMode.Function3; }
			set
			{
				//Don't allow 'setting' to false.
				if (value)
				{
					mIOPin.Mode = IOMode.Function3;
					NotifyModeObservers();
				}
			}
		}

		public RepositoryItem[] EditItems
		{
			get { return mEditItems; }
			set { mEditItems = value; }
		}

		public bool[] MergedRows
		{
			get { return mMergedRows; }
			set { mMergedRows = value; }
		}

		public IModeObserver ModeObserver
		{
			get { return mModeObserver; }
			set { mModeObserver = value; }
		}

		public IModeObserver[] ExclusiveObservers
		{
			get { return mExclusiveObservers; }
		}

		public List<IRowEntry> Rows
		{
			set { mRows = value; }
		}

		public bool IsValid
		{
			get
			{
				// Runs the full name check on a fresh ErrorInfo; the row is invalid only when a
				// check marks it Critical.
				var info = new ErrorInfo();
				GetError(info);

				return info.ErrorType != ErrorType.Critical;
			}
		}

		public void InitRow ()
		{
			// Sends the starting mode to the observers so linked rows settle before any edit.
			NotifyModeObservers();
		}

		public void GetError (ErrorInfo info)
		{
			GetPropertyError("Name", info);
		}

		public void GetPropertyError (string propertyName, ErrorInfo info)
		{
			// Only Name is checked. The three checks run in order and each failure overwrites
			// ErrorText, so a protected name shows that message even if it is also a duplicate or
			// has invalid characters.
			if (propertyName == "Name")
			{
				//Check if char are valid.
				bool validWithMessage = false;
				if (!SysVarChecker.CheckSysVarValidName(Name))
				{
					info.ErrorText = LocalStrings.SysVarNameInvalid;
					info.ErrorType = ErrorType.Critical;
				}


				//Check if name is multiple defined.
				if (!validWithMessage)
				{
					bool valid = true;
					foreach (IRowEntry e in mRows)
					{
						// The row itself and read-only rows, such as dummy rows, never count as
						// duplicates; Equals compares case-sensitively.
						if ((this != e) && (!e.ReadOnly))
						{
							if (e.Name.Equals(Name))
							{
								valid = false;
								break;
							}
						}
					}

					if (!valid)
					{
						info.ErrorText = LocalStrings.SysVarNameAlreadyDefined;
						info.ErrorType = ErrorType.Critical;
					}
				}


				//Check for protected / reserved names
				if (!validWithMessage)
				{
					bool found = false;
					string[] protectedNames = mConfig.GetProtectedSysVarNames();
					foreach (string s in protectedNames)
					{
						if (Name.Equals(s))
						{
							found = true;
							break;
						}
					}

					if (found)
					{
						info.ErrorText = LocalStrings.ProtectedName;
						info.ErrorType = ErrorType.Critical;
					}
				}
			}
		}
	}


	internal class DigiRowEntry : AbstractRowEntry
	{
		public DigiRowEntry (int pin, IIOPin ioPin, IIOCabConfig config)
			: base(pin, ioPin, config)
		{
		}

		//Override group.
		public override string Group
		{
			get { return LocalStrings.Digital; }
		}
	}
}
