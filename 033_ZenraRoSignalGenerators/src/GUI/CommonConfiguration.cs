using System;
using System.Windows.Forms;
using ZenraRo.SignalGenerators.Model;
using ZenraRo.SignalGenerators.Properties;
using System.ComponentModel;

namespace ZenraRo.SignalGenerators.GUI
{
	/// <summary>
	/// Dialog for configuring the common settings of one or more signal generators.
	/// </summary>
	internal partial class CommonConfiguration : Form
	{
		/// <summary>
		/// Stored CycleTime is the displayed cycle-time value times this factor, e.g. 250 in the
		/// text box is stored as 250,000,000. A display value up to int.MaxValue times this still
		/// fits in a long.
		/// </summary>
		private const long cCycleFactor = 1000000L;
		/// <summary>
		/// Display value used when a stored cycle time is zero. It is stored as 100 * 1,000,000 =
		/// 100,000,000.
		/// </summary>
		private const long cCycleTimeDef = 100L; 

		private SignalGeneratorList mGeneratorsToConfigure;
		private int mDisplayCycleTime;


		internal CommonConfiguration(SignalGeneratorList generators, bool allowActivate)
		{
			mGeneratorsToConfigure = generators;
			InitializeComponent();
			mCbActive.Enabled = allowActivate; //CheckBoxActive is always visible, but only activatable when all generators are not active
		}

		#region EventHandler

		private void CommonConfiguration_Load(object sender, EventArgs e)
		{
			// Every later step indexes the first generator, so an empty or null list must not get
			// past this point.
			if (mGeneratorsToConfigure == null || mGeneratorsToConfigure.Count == 0)
			{
				Close();
				SignalGeneratorMessages.ShowErrorMessage("Fatal: No Signal Generator selected!");
				return;
			}

			//fill types and preselect value
			if (CANoeServiceAdapter.IsMeasurementRunning) //only if measurement is running
			{
				mComboGenType.Enabled = false;
			}
			else
			{
				mComboGenType.Items.AddRange(GeneratorTypes.SelectableGeneratorItems);
			}

			bool allEqualTypes = true;
			JaldaNex.SignalGenerators.GeneratorType type = mGeneratorsToConfigure[0].Type;
			foreach (SignalGenerator generator in mGeneratorsToConfigure)
			{
				if (generator.Type != type)
				{
					allEqualTypes = false;
					break;
				}
			}
			mLbDifferentTypes.Visible = !allEqualTypes;
			// With mixed types nothing is selected, and UpdateControls then treats the selection
			// as not Logfile.
			mComboGenType.SelectedItem = (allEqualTypes) ? GeneratorTypes.GetGeneratorItem(type):null;

			//CycleTime is not configurable for this symbol type - hide it
			if (mGeneratorsToConfigure[0].Symbol.Type == JaldaNex.SignalGenerators.SymbolType.RpcPrototype)
			{
				mLbCycleTime.Visible = false;
				mTbCycleTime.Visible = false;
				mLbTimeMs.Visible = false;
				mLbTimeDifferent.Visible = false;
			}
			UpdateControls();
		}

		private void mComboGenType_SelectionChangeCommitted_1(object sender, EventArgs e)
		{
			GeneratorItem selItem = (mComboGenType.SelectedItem as GeneratorItem);
			foreach (SignalGenerator generator in mGeneratorsToConfigure)
			{
				generator.Type = selItem.GeneratorType;

				//set default value that is valid for all types
				if (generator.CycleTime == 0)
				{
					// UserDefined sets CycleTime to 0. This gives a value that is valid again when
					// switching to another type.
					generator.CycleTime = cCycleFactor*cCycleTimeDef;
				}

				if (selItem.GeneratorType == JaldaNex.SignalGenerators.GeneratorType.Logfile)
				{
					//remove invalid configuration settings	when type has been changed	
					generator.Repetitive = false;
					// These match UpdateControls, which disables both check boxes for Logfile so
					// they cannot be changed back here.
					generator.AutomaticStart = true;
				}
				else if (selItem.GeneratorType == JaldaNex.SignalGenerators.GeneratorType.Cyclic  ||
					     selItem.GeneratorType == JaldaNex.SignalGenerators.GeneratorType.SoftSignal )
				{
					generator.Repetitive = true;
				}
				else if (selItem.GeneratorType == JaldaNex.SignalGenerators.GeneratorType.UserDefined)
				{
					generator.Sampling = false;
					// With Sampling off the cycle-time field is left empty, and a zero is replaced
					// by the default when the type changes again.
					generator.CycleTime = 0; // fix display value
				}
			}
			// Every selected generator now has the same type.
			mLbDifferentTypes.Visible = false;
			UpdateControls();
		}

		private void mCbActive_CheckedChanged(object sender, EventArgs e)
		{
			// UpdateTriStatesButtons sets CheckState, which can raise this handler again. Skipping
			// Indeterminate keeps a mixed display from overwriting the generators' individual
			// values.
			if (mCbActive.CheckState != CheckState.Indeterminate)
			{
				foreach (SignalGenerator generator in mGeneratorsToConfigure)
				{
					generator.Active = mCbActive.CheckState == CheckState.Checked;
				}
				// All generators now hold the same value, so this turns the box into a definite
				// state.
				UpdateTriStatesButtons(); //removes the mixed state
			}
		}

		private void mCbRepetitive_CheckedChanged(object sender, EventArgs e)
		{
			if (mCbRepetitive.CheckState != CheckState.Indeterminate)
			{
				foreach (SignalGenerator generator in mGeneratorsToConfigure)
				{
					generator.Repetitive = mCbRepetitive.CheckState == CheckState.Checked; 
				}
				UpdateTriStatesButtons(); //removes the mixed state						
			}
		}

		private void mCbAutoStart_CheckedChanged(object sender, EventArgs e)
		{
			if (mCbAutoStart.CheckState != CheckState.Indeterminate)
			{
				foreach (SignalGenerator generator in mGeneratorsToConfigure)
				{
					generator.AutomaticStart = mCbAutoStart.CheckState == CheckState.Checked; 
				}
				UpdateTriStatesButtons(); //removes the mixed state						
			}
		}

		private void mTbCycleTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// ApplyVariablesCycleTime empties the text of a disabled field, which would fail
			// parsing. Skipping keeps ValidateChildren on OK from rejecting it.
			if (!mTbCycleTime.Enabled) //no errorbyte check if disabled control -> can not be focused
			{
				return;
			}

			if (!CycleTimeOK(out mDisplayCycleTime))
			{
				SetError(mTbCycleTime, e, Resources.SamplingTimeError);
			}
		}

		private void mTbCycleTime_Validated(object sender, EventArgs e)
		{
			if (!mTbCycleTime.Enabled) //no errorbyte check if disabled control -> can not be focused
			{
				return;
			}

			mErrorProvider.SetError(mTbCycleTime, string.Empty);
			foreach (SignalGenerator generator in mGeneratorsToConfigure)
			{
				// The int is promoted to long before multiplying, so the product cannot overflow
				// int.
				generator.CycleTime = mDisplayCycleTime*cCycleFactor;
			}
			UpdateControls();				
		}

		private void ConfigurationDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			//prevent to close dialog on invalid input
			//with this call it is possible to close the dialog with cancel
			if (this.DialogResult != System.Windows.Forms.DialogResult.OK ||
				mGeneratorsToConfigure[0].Symbol.Type != JaldaNex.SignalGenerators.SymbolType.RpcPrototype)
			{
				return;
			}

			//extra checks that are only available when the dialog is ok/not canceled and there is no other way to cancel the closing of the form with indirect changes to the measurement
			GeneratorItem selItem = (mComboGenType.SelectedItem as GeneratorItem);
			if ( selItem != null && 
				 selItem.GeneratorType == JaldaNex.SignalGenerators.GeneratorType.Logfile && 
				 !string.IsNullOrEmpty(mTbPath.Text) && !mTbPath.Text.Equals(Resources.ConfDifferentFiles))
			{
				//get all log file signal generators with the same path (even if not selected)
				SignalGeneratorList logFileAssoicatedGens = SignalGeneratorModel.Instance.ModelData.GetGeneratorsByLogfile(
															mGeneratorsToConfigure[0].File, JaldaNex.SignalGenerators.GeneratorType.Logfile, false);
				foreach (SignalGenerator sg in mGeneratorsToConfigure)
				{
					foreach(SignalGenerator LFgen in logFileAssoicatedGens)
					{		
						// Any RpcPrototype generator sharing the log file, selected or not, must
						// be on the same network as every selected generator. Otherwise closing is
						// cancelled.
						if (LFgen.Symbol.Type == JaldaNex.SignalGenerators.SymbolType.RpcPrototype && 
							LFgen.Symbol.Network != sg.Symbol.Network)
						{
							SignalGeneratorMessages.ShowErrorMessage(Resources.ErrorDifferentChannels);
							e.Cancel = true;
							return;
						}						
					}
				}
			}
		}

		#endregion

		#region EventHandler for Buttons 

		private void mBtBrowse_Click(object sender, EventArgs e)
		{
			string initialDir = mTbPath.Text;
			// The mixed-files placeholder text is not a path, so the browse dialog starts without
			// one.
			if (string.IsNullOrEmpty(mTbPath.Text) || mTbPath.Text.Equals(Resources.ConfDifferentFiles))
			{
				initialDir = null; //set field to no path if mixed state
			}
			File selectedLogfile = SignalGeneratorDialogs.SelectLogfileDialog(initialDir, false);

			if (selectedLogfile == null)
			{
				return;
			}

			//set log file to all generators
			foreach(SignalGenerator generator in mGeneratorsToConfigure)
			{
				generator.File = selectedLogfile.Clone() as File;
			}
			UpdateControls();
		}

		private void mBtVerify_Click(object sender, EventArgs e)
		{
			DoVerifyLogfile();
		}

		private void mBtHelp_Click(object sender, System.EventArgs e)
		{
			CANoeServiceAdapter.ShowOnlineHelp(13963);		
		}

		private void mBtOK_Click(object sender, EventArgs e)
		{
			if(!ValidateChildren())
			{
				SignalGeneratorMessages.ShowErrorMessage(Resources.InvalidInputGeneralError);
				// The OK button's DialogResult would close the form. None keeps it open after any
				// Validating handler cancelled.
				DialogResult = DialogResult.None; //prevent closing form
			}
		}

		#endregion

		#region input validation for generator type

		private void mComboGenType_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if ( !GeneratorTypeOK() )
			{
				SetError(mComboGenType, e, Resources.UserDefinedToManyError);
			}						
		}

		private void mComboGenType_Validated(object sender, EventArgs e)
		{
			mErrorProvider.SetError(mComboGenType, string.Empty);
		}
		#endregion

		#region control handling

		private void DoVerifyLogfile()
		{
			// There is nothing to verify for an empty path or the mixed-files placeholder.
			if (mTbPath.Text == "" || mTbPath.Text == Resources.ConfDifferentFiles)
			{
				return;
			}

			File selecteFile = new File(mTbPath.Text);
			// The verify dialog works on clones. Only Active is copied back, matched by
			// SignalGeneratorID, and clones without a match are ignored.
			SignalGeneratorList cloneGenerators = mGeneratorsToConfigure.Clone() as SignalGeneratorList;

			//verify file
			if(SignalGeneratorDialogs.ShowLogFileValidateDlg(selecteFile, cloneGenerators, mCbActive.Enabled) == DialogResult.OK)
			{
				//take over the active state
				SignalGenerator sgOrg;
				foreach(SignalGenerator sgClone in cloneGenerators)
				{
					sgOrg = mGeneratorsToConfigure.GetGeneratorByUniqueID(sgClone.SignalGeneratorID);
					if (sgOrg != null)
					{
						sgOrg.Active = sgClone.Active;
					}
				}
				UpdateControls();
			}
		}

		/// <summary>
		/// The first generator is the reference, so the list must not be empty. A box is
		/// Indeterminate as soon as one generator differs.
		/// </summary>
		private void UpdateTriStatesButtons()
		{
			//read first generator state for all, because we unlocked the mixed state with setting boolean !=null
			bool generator1Active = mGeneratorsToConfigure[0].Active;
			bool generator1Repetitive = mGeneratorsToConfigure[0].Repetitive;
			bool generator1AutomaticStart = mGeneratorsToConfigure[0].AutomaticStart;
			
			//check for mixed state of the other generators
			bool mixedActive = false;
			bool mixedRepeitiv = false;
			bool mixedAutoStart = false;
			foreach(SignalGenerator generator in mGeneratorsToConfigure)
			{
				if( generator1Active != generator.Active)
				{ mixedActive = true; }
				if( generator1Repetitive != generator.Repetitive)
				{ mixedRepeitiv = true; }
				if( generator1AutomaticStart != generator.AutomaticStart)
				{ mixedAutoStart = true; }
			}

			mCbActive.CheckState = (mixedActive) ? CheckState.Indeterminate: 
									((generator1Active) ? CheckState.Checked : CheckState.Unchecked);
			mCbRepetitive.CheckState = (mixedRepeitiv) ? CheckState.Indeterminate : 
									((generator1Repetitive) ? CheckState.Checked : CheckState.Unchecked);
			mCbAutoStart.CheckState = (mixedAutoStart) ? CheckState.Indeterminate : 
									((generator1AutomaticStart) ? CheckState.Checked : CheckState.Unchecked);
		}

		private void ApplyVariablesCycleTime(bool hasLogfile, bool hasUserDefined, bool hasUDNoSampling)
		{
			mLbTimeDifferent.Visible = false; //update in any case
			mTbCycleTime.Text = string.Empty; //admissible value

			//disable cycletime for logfile and UD
			mLbCycleTime.Enabled = false;
			mTbCycleTime.Enabled = false;
			mLbTimeMs.Enabled = false;

			// The field is editable only when no Logfile or UserDefined generator is selected. The
			// value is still shown for UserDefined with Sampling on.
			if ( mGeneratorsToConfigure[0].Symbol.Type != JaldaNex.SignalGenerators.SymbolType.RpcPrototype && 
				 !hasLogfile && !hasUserDefined)
			{
				mLbCycleTime.Enabled = true;
				mTbCycleTime.Enabled = true;
				mLbTimeMs.Enabled = true;
			}

			//CycleTime is only configurable for SoftSignals and UDC with UDC sampling -> hide for other types
			//but don't know if the one or the other is selected -> check all
			if ( mGeneratorsToConfigure[0].Symbol.Type != JaldaNex.SignalGenerators.SymbolType.RpcPrototype && 
				 !hasLogfile && !hasUDNoSampling)
			{
				long cycleTimeFirstGen = mGeneratorsToConfigure[0].CycleTime;
				// Integer division drops the remainder, e.g. 250,999,999 shows as 250. Any stored
				// value below the factor shows as the default 100.
				long absVal = cycleTimeFirstGen/cCycleFactor;
				if (absVal == 0)
				{
					absVal = cCycleTimeDef;
				}
				mTbCycleTime.Text = absVal.ToString();

				//check for mixed state of the other generators
				//care for same cycle time; e,g, copy & paste
				foreach(SignalGenerator generator in mGeneratorsToConfigure)
				{
					// Raw stored values are compared, so 250,000,000 and 250,000,001 both display
					// 250 but still count as different and blank the field.
					if( cycleTimeFirstGen != generator.CycleTime)
					{
						mTbCycleTime.Text = string.Empty;
						mLbTimeDifferent.Visible = true;
						break;
					}
				}
			}
		}

		private void UpdateControls()
		{
			// A null selection, meaning mixed types, takes the else branch and clears the path.
			if (mComboGenType.SelectedItem == GeneratorTypes.LogfileItem)
			{
				//enable log file controls
				mBtBrowse.Enabled = true;
				mLbLogfile.Enabled = true;
				mTbPath.Enabled = true;

				//find log file name for display
				string displayFileName = "";
				if (mGeneratorsToConfigure[0].File != null)
				{
					displayFileName = mGeneratorsToConfigure[0].File.ToString();
				}
				mTbPath.Text = displayFileName;
				
				foreach(SignalGenerator generator in mGeneratorsToConfigure)
				{
					// Generators without a file are not counted as different.
					if ( generator.File != null && !displayFileName.Equals(generator.File.ToString()) )
					{
						mTbPath.Text = Resources.ConfDifferentFiles;//different generator log files
						break;
					}
				}						
				
				// Verify is offered only for one concrete path, never for the placeholder.
				if ( !string.IsNullOrEmpty(mTbPath.Text) && !mTbPath.Text.Equals(Resources.ConfDifferentFiles) )
				{
					mBtVerify.Enabled = true;
				}
				else
				{
					mBtVerify.Enabled = false;
				}
			}
			else
			{
				//disable log file controls
				mBtBrowse.Enabled = false;
				mBtVerify.Enabled = false;
				mLbLogfile.Enabled = false;
				mTbPath.Enabled = false;
				mTbPath.Text = "";
			}

			// Both boxes are re-enabled and then disabled if any selected generator's type fixes
			// that flag.
			mCbRepetitive.Enabled = true;
			mCbAutoStart.Enabled = true;

			bool hasLogFile = false;
			bool hasUserDefined = false;
			bool hasUDNoSampling = false;
			foreach (SignalGenerator sg in mGeneratorsToConfigure)
			{
				if ( sg.Type == JaldaNex.SignalGenerators.GeneratorType.Cyclic ||  
					sg.Type == JaldaNex.SignalGenerators.GeneratorType.SoftSignal )
				{
					mCbRepetitive.Enabled = false;
				}
				else if (sg.Type == JaldaNex.SignalGenerators.GeneratorType.Logfile)
				{
					mCbRepetitive.Enabled = false;
					mCbAutoStart.Enabled = false;
					hasLogFile = true;
				}
				else if (sg.Type == JaldaNex.SignalGenerators.GeneratorType.UserDefined)
				{
					hasUserDefined = true;
					if ( !sg.Sampling )
					{
						hasUDNoSampling = true;
					}
				}
			}

			// The cycle-time step runs after the check boxes and reads the flags collected above.
			UpdateTriStatesButtons();
			ApplyVariablesCycleTime(hasLogFile, hasUserDefined, hasUDNoSampling);
		}

		private void SetError(Control ctrl, CancelEventArgs e, string errorText)
		{					
			// Cancel keeps focus on the invalid control, as the form's AutoValidate setting still
			// allows leaving it.
			e.Cancel = true;
			ctrl.Select();
			mErrorProvider.SetError(ctrl, string.Empty); //reset error icon
			mErrorProvider.SetError(ctrl, errorText);
		}
		#endregion

		#region input validation methods 

		private bool GeneratorTypeOK()
		{
			//check maximum of user defined generators
			GeneratorItem item = (mComboGenType.SelectedItem as GeneratorItem);
			if ( item != null && 
				 item.GeneratorType == JaldaNex.SignalGenerators.GeneratorType.UserDefined )
			{

				// The limit on UserDefined generators is decided by the model for the whole
				// selection.
				if ( !SignalGeneratorModel.Instance.IsChangeTypeToUDAllowed(mGeneratorsToConfigure) )
				{
					return false;					
				}
			}
			return true;
		}

		private bool CycleTimeOK(out int displayCycleTime)
		{
			//cycle time
			if ( !int.TryParse(mTbCycleTime.Text, out displayCycleTime))
			{
				return false;
			}
			// Zero and negative values are rejected. Text above int.MaxValue already fails
			// TryParse.
			if (displayCycleTime <= 0)
			{
				return false;
			}
			return true;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
