/*
 * Edits the simple trigger of one monitored signal in a modal form. The constructor copies the
 * trigger's action, condition and limits into working fields, fills the condition box and the two
 * limit boxes from bound lists, and enables the limit boxes to suit the condition. While the user
 * edits, the condition handler keeps mCondition and the enabled state in step, and the Validated
 * handlers turn typed text into list entries or show an error icon. On OK, ValidateData parses the
 * box texts into mValue, and only on success are the working values written back to the signal's
 * trigger and the configuration marked dirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitor.Trigger;

namespace JaldaNex.StateMonitor.Controls.Trigger
{
	//--------------------------------------------------------------------------------------------	
	//	Class: SimpleTriggerEditDialog																
	/// <summary>
	/// This class implements the dialog for editing the trigger setting.
	/// </summary>
	internal class SimpleTriggerEditDialog : Form
	{
		#region Constructor

		//------------------------------------------------------------------------------------	
		//	Method: SimpleTriggerEditDialog	/ Constructor												
		/// <summary>
		/// Creates a new instance of the <b>SimpleTriggerEditDialog</b> class.
		/// </summary>
		/// <param name="item">The <see cref="IMonitoredSignal"/> item to be edited. </param>
		/// <param name="sm">The <see cref="IStateMonitor">IStateMonitor</see> object. </param>
		public SimpleTriggerEditDialog( IMonitoredSignal item, IStateMonitor sm )
			: base()
		{
			// Must run first, since every control used below is created here.
			InitializeComponent();

			mStateMonitor = sm;

			mItem = item;
			mLabelItemInfo.Image = mItem.Symbol;
			mLabelItemText.Text = mItem.DisplayName;

			// Working copies; the signal's trigger is only written in mButtonOK_Click, so Cancel
			// leaves it as it was. mAction is carried through unchanged, as no handler here edits
			// it.
			mAction = mItem.SimpleTrigger.Action;
			mCondition = mItem.SimpleTrigger.Condition;
			// A new ValueField built from the two stored limits, so edits made while validating do
			// not reach the trigger's own Value until OK copies them back.
			mValue = new ValueField( mItem.SimpleTrigger.Value.LowerLimit, mItem.SimpleTrigger.Value.UpperLimit );
			mConditionsDataSource = new BindingList<SimpleTriggerConditionPresenter>();
			// The lists are bound before they are filled, so every later Add shows up in the
			// matching combo box.
			mCBCondition.DataSource = mConditionsDataSource;
			mLowerValueDataSource = new BindingList<SymbolicValueSelectionPresenter>();
			mCBLowerLimit.DataSource = mLowerValueDataSource;
			mUpperValueDataSource = new BindingList<SymbolicValueSelectionPresenter>();
			mCBUpperLimit.DataSource = mUpperValueDataSource;

			// Conditions are read before the limit boxes are filled; selecting a condition raises
			// mCBCondition_SelectedIndexChanged, which sets mCondition.
			ReadConditions();
					
			mErrorProviderLowerLimit.SetIconAlignment( mCBLowerLimit, ErrorIconAlignment.MiddleLeft );
			mErrorProviderUpperLimit.SetIconAlignment( mCBUpperLimit, ErrorIconAlignment.MiddleLeft );

			InitComboBoxControls();
						
			// Recomputed once all selection events have settled, using the same rule as
			// mCBCondition_SelectedIndexChanged.
			mCBLowerLimit.Enabled = !Utils.Common.ConditionNoValue( mCondition );
			mCBUpperLimit.Enabled = Utils.Common.ConditionDoubleValue( mCondition );
		}

		#endregion

		#region Methods

		//------------------------------------------------------------------------------------	
		//	Method: ReadConditions											
		/// <summary>
		/// This method is responsible for reading the condition and to show them in the dialog
		/// </summary>
		private void ReadConditions()
		{
			mConditionsDataSource.Clear();
			// Stays -1 when no listed condition equals the stored one, in which case the first
			// entry is selected below.
			int selectedIndex = -1;
			foreach ( SimpleTriggerConditionPresenter c in SimpleTriggerConditionPresenter.GetValues() )
			{
				mConditionsDataSource.Add( c );
				// Adding the first entry to the bound list already selects it (Mono's ListControl),
				// which rewrites mCondition, so the list is matched against the stored condition.
				if ( c.Condition == mItem.SimpleTrigger.Condition )
				{
					// The entry just added sits at Count - 1.
					selectedIndex = mConditionsDataSource.Count - 1;
				}
			}
			// Setting SelectedIndex raises mCBCondition_SelectedIndexChanged, which copies the
			// chosen condition into mCondition; with no match, index 0 makes the first listed
			// condition the working one.
			mCBCondition.SelectedIndex = ( selectedIndex != -1 ) ? selectedIndex : 0;
		}

		//------------------------------------------------------------------------------------	
		//	Method: InitComboBoxControls										
		/// <summary>
		/// This method is responsible for initializing all combo boxes.
		/// </summary>
		private void InitComboBoxControls()
		{						
			//	Limits
			
			mLowerValueDataSource.Clear();
			// Maps each symbolic value's lower limit to its presenter so the stored limit can be
			// found by value; if two symbolic values share a limit, the later one wins in the map
			// but both stay in the list.
			Dictionary<double, SymbolicValueSelectionPresenter> dict = new Dictionary<double, SymbolicValueSelectionPresenter>();
			SymbolicValueSelectionPresenter svsp;
			foreach ( SymbolicValue symbolicValue in mItem.ValueDescription.GetSymbolicValues() )
			{
				svsp = new SymbolicValueSelectionPresenter( symbolicValue, symbolicValue.LowerLimit, mItem );
				dict[symbolicValue.LowerLimit] = svsp;
				mLowerValueDataSource.Add( svsp );				
			}

			// A stored limit that matches no symbolic lower limit gets an extra entry, which is
			// selected. Example: symbolic lower limits 0 and 10 with a stored limit of 5 give
			// three entries, and index 2 is selected.
			if ( !dict.ContainsKey( mValue.LowerLimit ) )
			{
				mLowerValueDataSource.Add( new SymbolicValueSelectionPresenter( mItem.ValueDescription.GetSymbolicValue( mValue.LowerLimit ), mValue.LowerLimit, mItem ) );
				mCBLowerLimit.SelectedIndex = mLowerValueDataSource.Count - 1;
			}
			else
			{
				// IndexOf finds the presenter kept in the map, so the existing entry is selected
				// rather than a duplicate added.
				mCBLowerLimit.SelectedIndex = mLowerValueDataSource.IndexOf( dict[mValue.LowerLimit] );
			}
						
			mUpperValueDataSource.Clear();
			// The map is reused, so it is cleared first; lower-limit keys would otherwise be taken
			// as upper-limit matches.
			dict.Clear();
			SymbolicValueSelectionPresenter svsp2;
			foreach ( SymbolicValue symbolicValue in mItem.ValueDescription.GetSymbolicValues() )
			{
				// Same scheme as the lower box, but each presenter carries the symbolic value's
				// upper limit.
				svsp2 = new SymbolicValueSelectionPresenter( symbolicValue, symbolicValue.UpperLimit, mItem );
				dict[symbolicValue.UpperLimit] = svsp2;
				mUpperValueDataSource.Add( svsp2 );
			}

			if ( !dict.ContainsKey( mValue.UpperLimit ) )
			{
				// Appends and selects an entry for a stored upper limit that no symbolic value
				// has.
				mUpperValueDataSource.Add( new SymbolicValueSelectionPresenter( mItem.ValueDescription.GetSymbolicValue( mValue.UpperLimit ), mValue.UpperLimit, mItem ) );
				mCBUpperLimit.SelectedIndex = mUpperValueDataSource.Count - 1;
			}
			else
			{
				mCBUpperLimit.SelectedIndex = mUpperValueDataSource.IndexOf( dict[mValue.UpperLimit] );
			}

		}

		//------------------------------------------------------------------------------------	
		//	Method: ValidateData														
		/// <summary>
		/// This method is responsible for validating the data. 
		/// </summary>
		private bool ValidateData()
		{
			// Stays false unless a branch accepts the input.
			bool result = false;
			// The display mode decides whether ParseValue is told to expect the physical input
			// format.
			bool isPhysicalExpected = mItem.DisplayMode.PhysicalInputFormatExpected();
			if ( Utils.Common.ConditionSingleValue( mCondition ) )
			{
				// For CanFrameBase items the text must parse as a CAN identifier into a uint;
				// there is no fallback to the selected entry.
				if ( mItem is CanFrameBase )
				{
					uint uintValue = 0;

					if ( Utils.Parser.ParseCANIdFromString( mCBLowerLimit.Text, ref uintValue ) )
					{
						mValue.LowerLimit = uintValue;
						result = true;
					}
				}
				else
				{
					double doubleValue;
					// Typed text is tried first; if it does not parse, the selected presenter's
					// SelectedValue is used, which covers entries that show a symbolic name.
					if ( Utils.Parser.ParseValue( mCBLowerLimit.Text, isPhysicalExpected, out doubleValue ) )
					{
						mValue.LowerLimit = doubleValue;
						result = true;
					}
					else if ( mCBLowerLimit.SelectedItem is SymbolicValueSelectionPresenter )
					{
						SymbolicValueSelectionPresenter selectedValue = mCBLowerLimit.SelectedItem as SymbolicValueSelectionPresenter;
						mValue.LowerLimit = selectedValue.SelectedValue;
						result = true;
					}
				}
			}
			else if ( Utils.Common.ConditionDoubleValue( mCondition ) )
			{
				if ( mItem is CanFrameBase)
				{ 
					uint uint1 = 0;
					uint uint2 = 0;

					// Both boxes must parse. For CondValueChanged any pair is taken; otherwise
					// lower must be strictly below upper, so 5 and 5 are rejected.
					if ( Utils.Parser.ParseCANIdFromString( mCBLowerLimit.Text, ref uint1 ) && Utils.Parser.ParseCANIdFromString( mCBUpperLimit.Text, ref uint2))
					{
						if ( mCondition == SimpleTriggerCondition.CondValueChanged )
						{
							mValue.LowerLimit = uint1;
							mValue.UpperLimit = uint2;
							result = true;
						}
						else if ( uint1 < uint2 )
						{
							mValue.LowerLimit = uint1;
							mValue.UpperLimit = uint2;
							result = true;
						}
					}
				}
				else
				{
					double doubleValue1 = 0;
					double doubleValue2 = 0;
					// If either text fails to parse, three fallbacks are tried in order: lower
					// parsed with upper selected, upper parsed with lower selected, then both
					// selected. Each re-parse reassigns its out variable.
					if ( !Utils.Parser.ParseValue( mCBLowerLimit.Text, isPhysicalExpected, out doubleValue1 ) || !Utils.Parser.ParseValue( mCBUpperLimit.Text, isPhysicalExpected, out doubleValue2 ) )
					{
						if ( Utils.Parser.ParseValue( mCBLowerLimit.Text, isPhysicalExpected, out doubleValue1 ) &&
							( mCBUpperLimit.SelectedItem is SymbolicValueSelectionPresenter ) )
						{
							SymbolicValueSelectionPresenter selectedValue = mCBUpperLimit.SelectedItem as SymbolicValueSelectionPresenter;
							doubleValue2 = selectedValue.SelectedValue;
						}
						else if ( Utils.Parser.ParseValue( mCBUpperLimit.Text, isPhysicalExpected, out doubleValue2 ) &&
							( mCBLowerLimit.SelectedItem is SymbolicValueSelectionPresenter ) )
						{
							SymbolicValueSelectionPresenter selectedValue = mCBLowerLimit.SelectedItem as SymbolicValueSelectionPresenter;
							doubleValue1 = selectedValue.SelectedValue;
						}
						else if ( ( mCBLowerLimit.SelectedItem is SymbolicValueSelectionPresenter ) &&
							( mCBUpperLimit.SelectedItem is SymbolicValueSelectionPresenter ) )
						{
							SymbolicValueSelectionPresenter selectedValueLower = mCBLowerLimit.SelectedItem as SymbolicValueSelectionPresenter;
							SymbolicValueSelectionPresenter selectedValueUpper = mCBUpperLimit.SelectedItem as SymbolicValueSelectionPresenter;
							doubleValue1 = selectedValueLower.SelectedValue;
							doubleValue2 = selectedValueUpper.SelectedValue;
						}
					}
					// CondValueChanged skips the order check; other two-value conditions need
					// doubleValue1 < doubleValue2, so 2 and 8 are accepted and 8 and 2 are not.
					if ( mCondition == SimpleTriggerCondition.CondValueChanged )
					{
						mValue.LowerLimit = doubleValue1;
						mValue.UpperLimit = doubleValue2;
						result = true;
					}
					else if ( doubleValue1 < doubleValue2 )
					{
						mValue.LowerLimit = doubleValue1;
						mValue.UpperLimit = doubleValue2;
						result = true;
					}
				}
			}
			else
			{
				// Conditions that need neither one nor two values are accepted without reading the
				// boxes.
				result = true;
			}

			return result;
		}

		#endregion	

		#region Event Handlers

		//------------------------------------------------------------------------------------	
		//	Method: mButtonOK_Click										
		/// <summary>
		/// This method will be executed, if a user pressed the OK button
		/// </summary>
		private void mButtonOK_Click( object sender, EventArgs e )
		{
			if ( !ValidateData() )
			{
				MessageBox.Show( this, Strings.STR_MSG_INVALID_INPUT + System.Environment.NewLine + Strings.STR_MSG_SEE_ERROR_SYMBOL,
									   Strings.STR_MSG_INVALID_INPUT, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				// mButtonOK has DialogResult.OK, which would close the form after this click;
				// resetting it to None keeps the dialog open so the user can correct the input.
				DialogResult = DialogResult.None;
				return;
			}

			// Reached only after ValidateData succeeded, so mValue holds parsed limits.
			mItem.SimpleTrigger.Action = mAction;
			mItem.SimpleTrigger.Condition = mCondition;
			mItem.SimpleTrigger.Value.LowerLimit = mValue.LowerLimit;

			// The upper limit is written only for two-value conditions; for other conditions the
			// trigger keeps its stored upper limit.
			if ( Utils.Common.ConditionDoubleValue( mCondition ) )
			{
				mItem.SimpleTrigger.Value.UpperLimit = mValue.UpperLimit;
			}

			// Tells the state monitor that the configuration has changed.
			mStateMonitor.SetConfigurationDirty();
		}
		
		//------------------------------------------------------------------------------------	
		//	Method: mCBCondition_SelectedIndexChanged										
		/// <summary>
		/// This method is executed, if a user changes the condition in the combobox.
		/// </summary>
		private void mCBCondition_SelectedIndexChanged( object sender, EventArgs e )
		{
			// Also the place where mCondition is first set, through the selections made in
			// ReadConditions.
			mCondition = ( mCBCondition.SelectedItem as SimpleTriggerConditionPresenter ).Condition;

			// The lower box is disabled when ConditionNoValue holds, and the upper box is enabled
			// only when ConditionDoubleValue holds.
			mCBLowerLimit.Enabled = !Utils.Common.ConditionNoValue( mCondition );
			mCBUpperLimit.Enabled = Utils.Common.ConditionDoubleValue( mCondition );
		}

		//------------------------------------------------------------------------------------	
		//	Method: mCBLowerLimit_Validated										
		private void mCBLowerLimit_Validated( object sender, EventArgs e )
		{
			// Runs after focus leaves the box and validation has passed.
			bool isPhysicalExpected = mItem.DisplayMode.PhysicalInputFormatExpected();
			// SelectedItem is null when the box holds typed text rather than a chosen entry, so
			// the text is parsed and turned into an entry.
			if ( mCBLowerLimit.SelectedItem == null )
			{
				double n;
				if ( mItem is CanFrameBase )
				{
					uint result = 0;
					if ( Utils.Parser.ParseCANIdFromString( mCBLowerLimit.Text, ref result ) )
					{
						n = result;
						SymbolicValueSelectionPresenter symbolicValuePresenter = null;
						// Linear search for an entry with the same value; the last match wins.
						// Typing 10 when an entry for 10 exists selects that entry instead of
						// adding another.
						foreach ( SymbolicValueSelectionPresenter item in mLowerValueDataSource )
						{
							if ( item.SelectedValue == n )
							{
								symbolicValuePresenter = item;
							}
						}
						if ( symbolicValuePresenter == null )
						{
							// A presenter with a null symbolic value carries just the number.
							symbolicValuePresenter = new SymbolicValueSelectionPresenter( null, n, mItem );
							mLowerValueDataSource.Add( symbolicValuePresenter );
						}
						// Selecting the entry raises mCBLowerLimit_SelectedIndexChanged, which
						// clears the lower box's error icon.
						mCBLowerLimit.SelectedIndex = mLowerValueDataSource.IndexOf( symbolicValuePresenter );
						mErrorProviderUpperLimit.SetError( mCBLowerLimit, String.Empty );
					}
					else
					{
						// The icon stays until a later selection change, or a Validated pass with
						// a chosen entry, clears it.
						mErrorProviderLowerLimit.SetError( mCBLowerLimit, Strings.STR_SEARCH_ENTERED_VALUE_ERROR );
					}
				}
				else
				{ 
					// Non-CAN items use ParseValue with the display-mode flag, as ValidateData
					// does.
					if ( Utils.Parser.ParseValue( mCBLowerLimit.Text, isPhysicalExpected, out n ) )
					{						
						SymbolicValueSelectionPresenter symbolicValuePresenter = null;
						foreach ( SymbolicValueSelectionPresenter item in mLowerValueDataSource )
						{
							if ( item.SelectedValue == n )
							{
								symbolicValuePresenter = item;
							}
						}
						if ( symbolicValuePresenter == null )
						{
							symbolicValuePresenter = new SymbolicValueSelectionPresenter( null, n, mItem );
							mLowerValueDataSource.Add( symbolicValuePresenter );
						}
						mCBLowerLimit.SelectedIndex = mLowerValueDataSource.IndexOf( symbolicValuePresenter );
						mErrorProviderUpperLimit.SetError( mCBLowerLimit, String.Empty );
					}
					else
					{
						mErrorProviderLowerLimit.SetError( mCBLowerLimit, Strings.STR_SEARCH_ENTERED_VALUE_ERROR );
					}
				}
			}
			else
			{
				// A chosen entry needs no parsing, so any error icon is cleared.
				mErrorProviderLowerLimit.SetError( mCBLowerLimit, String.Empty );
			}
		}

		//------------------------------------------------------------------------------------	
		//	Method: mCBLowerLimit_SelectedIndexChanged										
		private void mCBLowerLimit_SelectedIndexChanged( object sender, EventArgs e )
		{
			// Any change of selection removes the lower box's error icon.
			mErrorProviderLowerLimit.SetError( mCBLowerLimit, String.Empty );
		}

		//------------------------------------------------------------------------------------	
		//	Method: mCBUpperLimit_Validated										
		private void mCBUpperLimit_Validated( object sender, EventArgs e )
		{
			// Mirrors mCBLowerLimit_Validated for the upper box and mUpperValueDataSource.
			bool isPhysicalExpected = mItem.DisplayMode.PhysicalInputFormatExpected();
			if ( mCBUpperLimit.SelectedItem == null )
			{
				double n;
				if ( mItem is CanFrameBase )
				{
					uint result = 0;
					if ( Utils.Parser.ParseCANIdFromString( mCBUpperLimit.Text, ref result ) )
					{
						n = result;
						SymbolicValueSelectionPresenter symbolicValuePresenter = null;
						// Reuses an existing entry with the same value; the last match wins.
						foreach ( SymbolicValueSelectionPresenter item in mUpperValueDataSource )
						{
							if ( item.SelectedValue == n )
							{
								symbolicValuePresenter = item;
							}
						}
						if ( symbolicValuePresenter == null )
						{
							symbolicValuePresenter = new SymbolicValueSelectionPresenter( null, n, mItem );
							mUpperValueDataSource.Add( symbolicValuePresenter );
						}
						// Raises mCBUpperLimit_SelectedIndexChanged, which clears the upper error
						// icon.
						mCBUpperLimit.SelectedIndex = mUpperValueDataSource.IndexOf( symbolicValuePresenter );
						mErrorProviderUpperLimit.SetError( mCBUpperLimit, String.Empty );
					}
					else
					{
					// Parse failure marks the upper box with an error icon.
					mErrorProviderUpperLimit.SetError( mCBUpperLimit, Strings.STR_SEARCH_ENTERED_VALUE_ERROR );
					}
				}
				else
				{
					// Same parse as ValidateData uses for non-CAN items.
					if ( Utils.Parser.ParseValue( mCBUpperLimit.Text, isPhysicalExpected, out n ) )
					{
						SymbolicValueSelectionPresenter symbolicValuePresenter = null;
						foreach ( SymbolicValueSelectionPresenter item in mUpperValueDataSource )
						{
							if ( item.SelectedValue == n )
							{
								symbolicValuePresenter = item;
							}
						}
						if ( symbolicValuePresenter == null )
						{
							symbolicValuePresenter = new SymbolicValueSelectionPresenter( null, n, mItem );
							mUpperValueDataSource.Add( symbolicValuePresenter );
						}
						mCBUpperLimit.SelectedIndex = mUpperValueDataSource.IndexOf( symbolicValuePresenter );
						mErrorProviderUpperLimit.SetError( mCBUpperLimit, String.Empty );
					}
					else
					{
						mErrorProviderUpperLimit.SetError( mCBUpperLimit, Strings.STR_SEARCH_ENTERED_VALUE_ERROR );
					}
				}
			}
			else
			{
				mErrorProviderUpperLimit.SetError( mCBUpperLimit, String.Empty );
			}
		}

		//------------------------------------------------------------------------------------	
		//	Method: mCBUpperLimit_SelectedIndexChanged										
		private void mCBUpperLimit_SelectedIndexChanged( object sender, EventArgs e )
		{
			// Any change of selection removes the upper box's error icon.
			mErrorProviderUpperLimit.SetError( mCBUpperLimit, String.Empty );
		}

		//------------------------------------------------------------------------------------	
		//	Method: mButtonHelp_Click										
		private void mButtonHelp_Click( object sender, EventArgs e )
		{
			// The Help button and the form's HelpRequested event both open the main help.
			mStateMonitor.ShowMainHelp();
		}

		/// <summary>
		/// WinForms raises HelpRequested when the user presses F1 in the form.
		/// </summary>
		private void SimpleTriggerEditDialog_HelpRequested( object sender, HelpEventArgs hlpevent )
		{
			mStateMonitor.ShowMainHelp();
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// components owns the two error providers created with it in InitializeComponent, so
			// disposing it disposes them too.
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SimpleTriggerEditDialog ) );
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.mButtonOK = new System.Windows.Forms.Button();
			this.mButtonCancel = new System.Windows.Forms.Button();
			this.mButtonHelp = new System.Windows.Forms.Button();
			this.mLabelItemInfo = new System.Windows.Forms.Label();
			this.mLabelItemText = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.mCBCondition = new System.Windows.Forms.ComboBox();
			this.mCBLowerLimit = new System.Windows.Forms.ComboBox();
			this.mCBUpperLimit = new System.Windows.Forms.ComboBox();
			this.mErrorProviderLowerLimit = new System.Windows.Forms.ErrorProvider( this.components );
			this.mErrorProviderUpperLimit = new System.Windows.Forms.ErrorProvider( this.components );
			( (System.ComponentModel.ISupportInitialize)( this.mErrorProviderLowerLimit ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.mErrorProviderUpperLimit ) ).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources( this.label1, "label1" );
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources( this.label2, "label2" );
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources( this.label3, "label3" );
			this.label3.Name = "label3";
			// 
			// mButtonOK
			// 
			resources.ApplyResources( this.mButtonOK, "mButtonOK" );
			this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mButtonOK.Name = "mButtonOK";
			this.mButtonOK.UseVisualStyleBackColor = true;
			this.mButtonOK.Click += new System.EventHandler( this.mButtonOK_Click );
			// 
			// mButtonCancel
			// 
			resources.ApplyResources( this.mButtonCancel, "mButtonCancel" );
			this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mButtonCancel.Name = "mButtonCancel";
			this.mButtonCancel.UseVisualStyleBackColor = true;
			// 
			// mButtonHelp
			// 
			resources.ApplyResources( this.mButtonHelp, "mButtonHelp" );
			this.mButtonHelp.Name = "mButtonHelp";
			this.mButtonHelp.UseVisualStyleBackColor = true;
			this.mButtonHelp.Click += new System.EventHandler( this.mButtonHelp_Click );
			// 
			// mLabelItemInfo
			// 
			resources.ApplyResources( this.mLabelItemInfo, "mLabelItemInfo" );
			this.mLabelItemInfo.Name = "mLabelItemInfo";
			// 
			// mLabelItemText
			// 
			resources.ApplyResources( this.mLabelItemText, "mLabelItemText" );
			this.mLabelItemText.AutoEllipsis = true;
			this.mLabelItemText.Name = "mLabelItemText";
			// 
			// label4
			// 
			resources.ApplyResources( this.label4, "label4" );
			this.label4.Name = "label4";
			// 
			// mCBCondition
			// 
			resources.ApplyResources( this.mCBCondition, "mCBCondition" );
			this.mCBCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mCBCondition.FormattingEnabled = true;
			this.mCBCondition.Name = "mCBCondition";
			this.mCBCondition.SelectedIndexChanged += new System.EventHandler( this.mCBCondition_SelectedIndexChanged );
			// 
			// mCBLowerLimit
			// 
			resources.ApplyResources( this.mCBLowerLimit, "mCBLowerLimit" );
			this.mCBLowerLimit.FormattingEnabled = true;
			this.mCBLowerLimit.Name = "mCBLowerLimit";
			this.mCBLowerLimit.SelectedIndexChanged += new System.EventHandler( this.mCBLowerLimit_SelectedIndexChanged );
			this.mCBLowerLimit.Validated += new System.EventHandler( this.mCBLowerLimit_Validated );
			// 
			// mCBUpperLimit
			// 
			resources.ApplyResources( this.mCBUpperLimit, "mCBUpperLimit" );
			this.mCBUpperLimit.FormattingEnabled = true;
			this.mCBUpperLimit.Name = "mCBUpperLimit";
			this.mCBUpperLimit.SelectedIndexChanged += new System.EventHandler( this.mCBUpperLimit_SelectedIndexChanged );
			this.mCBUpperLimit.Validated += new System.EventHandler( this.mCBUpperLimit_Validated );
			// 
			// mErrorProviderLowerLimit
			// 
			this.mErrorProviderLowerLimit.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.mErrorProviderLowerLimit.ContainerControl = this;
			// 
			// mErrorProviderUpperLimit
			// 
			this.mErrorProviderUpperLimit.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.mErrorProviderUpperLimit.ContainerControl = this;
			// 
			// SimpleTriggerEditDialog
			// 
			this.AcceptButton = this.mButtonOK;
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.mButtonCancel;
			this.Controls.Add( this.mCBUpperLimit );
			this.Controls.Add( this.mCBLowerLimit );
			this.Controls.Add( this.mCBCondition );
			this.Controls.Add( this.label4 );
			this.Controls.Add( this.mLabelItemText );
			this.Controls.Add( this.mLabelItemInfo );
			this.Controls.Add( this.mButtonOK );
			this.Controls.Add( this.mButtonCancel );
			this.Controls.Add( this.mButtonHelp );
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.label1 );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SimpleTriggerEditDialog";
			this.ShowInTaskbar = false;
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler( this.SimpleTriggerEditDialog_HelpRequested );
			( (System.ComponentModel.ISupportInitialize)( this.mErrorProviderLowerLimit ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.mErrorProviderUpperLimit ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		#region Fields

		/// <summary>
		/// The monitored signal to be edited.
		/// </summary>
		private IMonitoredSignal mItem;

		/// <summary>
		/// The datasource of the combo box of the limits
		/// </summary>
		BindingList<SymbolicValueSelectionPresenter> mLowerValueDataSource;
		/// <summary>
		/// Entries for the upper limit box, filled by InitComboBoxControls and extended by
		/// mCBUpperLimit_Validated.
		/// </summary>
		BindingList<SymbolicValueSelectionPresenter> mUpperValueDataSource;

		/// <summary>
		/// Condition entries bound to mCBCondition, refilled by ReadConditions from
		/// SimpleTriggerConditionPresenter.GetValues.
		/// </summary>
		BindingList<SimpleTriggerConditionPresenter> mConditionsDataSource;

		/// <summary>
		/// The variable to store the selected trigger action.
		/// </summary>
		SimpleTriggerAction mAction;
		/// <summary>
		/// The variable to store the selected trigger condition.
		/// </summary>
		SimpleTriggerCondition mCondition;
		/// <summary>
		/// The variable to store the selected trigger value.
		/// </summary>
		ValueField mValue;

		/// <summary>
		/// Reference to the State Monitor instance.
		/// </summary>
		private IStateMonitor mStateMonitor;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button mButtonOK;
		private System.Windows.Forms.Button mButtonCancel;
		private System.Windows.Forms.Button mButtonHelp;
		private System.Windows.Forms.Label mLabelItemInfo;
		private System.Windows.Forms.Label mLabelItemText;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox mCBCondition;
		private System.Windows.Forms.ComboBox mCBLowerLimit;
		private System.Windows.Forms.ComboBox mCBUpperLimit;
		/// <summary>
		/// Set to NeverBlink in InitializeComponent; the constructor places their icons to the left
		/// of the limit boxes.
		/// </summary>
		private System.Windows.Forms.ErrorProvider mErrorProviderLowerLimit;
		private System.Windows.Forms.ErrorProvider mErrorProviderUpperLimit;

		#endregion
	}
}
