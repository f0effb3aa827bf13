/*
 * Hosts a symbol selection control that lets the user pick symbols for mapping, filtered by the
 * settings of the MappingHelper singleton and fed by its symbol access source. The inner control
 * is built in Initialize, not in the constructor, so Initialize must run before SelectedItems is
 * read. A double-click on the inner control is raised as OnApply. Dispose unsubscribes and
 * disposes the inner control before the designer components and the base control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JaldaNex.BasicTypes;
using JaldaNex.DataExchange;
using Vector.SymbolAccess;
using Vector.SymbolSelection;
using Vector.SymbolSelection.Controls;

namespace JaldaNex.MappingDialog.GUI
{
	public class SymbolExplorerView : UserControl
	{
		/// <summary>
		/// Stays null until Initialize runs, and is set back to null in OnDispose.
		/// </summary>
		private SymbolSelectionControl mSymbolSelectionControl = null;

		private IContainer components = null;

        public IList SelectedItems 
        {
            // Returns the inner control's own list, which can hold several symbols because
            // MultiSelect is turned on.
            get { return mSymbolSelectionControl.SelectedItems; }
        }

		public SymbolExplorerView()
		{
            InitializeComponent();
		}

        internal void Initialize()
        {
            // 
            // mSymbolSelectionControl
            // 
            mSymbolSelectionControl = new SymbolSelectionControl();
            // Setting Parent adds the control to this view's Controls, so it is shown and fills
            // the view.
            mSymbolSelectionControl.Parent = this;
            mSymbolSelectionControl.Dock = DockStyle.Fill;
            mSymbolSelectionControl.Padding = new Padding(3);

            mSymbolSelectionControl.DoubleClick += SymbolExplorerControl_DoubleClick;

            // All filter settings and the data source below are applied between this call and
            // ResumeUpdate at the end; keep new configuration inside that pair.
            mSymbolSelectionControl.SuspendUpdate();

            // Configuration for filtering
            mSymbolSelectionControl.SelectableSymbolTypes = Helpers.MappingHelper.GetInstance().SymbolAccessSettings.AllowedSymbolTypes;
            mSymbolSelectionControl.Options.VisibleSignalDataTypes = Helpers.MappingHelper.GetInstance().SymbolAccessSettings.AllowedSignalDataTypes;
            mSymbolSelectionControl.Options.VisibleEnvVarDataTypes = Helpers.MappingHelper.GetInstance().SymbolAccessSettings.AllowedEnvVarDataTypes;
            mSymbolSelectionControl.Options.VisibleSysVarDataTypes = Helpers.MappingHelper.GetInstance().SymbolAccessSettings.AllowedSysVarDataTypes;
            // Access types are fixed to read and write here rather than taken from the settings.
            mSymbolSelectionControl.Options.VisibleSysVarAccessTypes = SysVarAccessTypes.Read | SysVarAccessTypes.Write;            
            mSymbolSelectionControl.Options.VisibleBusTypes = Helpers.MappingHelper.GetInstance().SymbolAccessSettings.AllowedSignalBusTypes;
            mSymbolSelectionControl.Options.VisibleSysVarAnlyzLocalModes = Helpers.MappingHelper.GetInstance().SymbolAccessSettings.AllowedSysVarAnlyzLocalModes;
            mSymbolSelectionControl.Options.ShowSymbolsWithoutTxNode = Helpers.MappingHelper.GetInstance().SymbolAccessSettings.ShowSymbolsWithoutTxNode;

            mSymbolSelectionControl.Options.MultiSelect = true;
            mSymbolSelectionControl.Options.ShowPredefinedSignals = false;
            mSymbolSelectionControl.Options.ShowSubCommunicationObjects = true;


            mSymbolSelectionControl.DataSources.AdviseDataSource(Helpers.MappingHelper.GetInstance().GetSymbolAccess());

            mSymbolSelectionControl.ResumeUpdate();
            
        }

		/// <summary>
		/// Called from Dispose whatever the disposing flag is; the null check lets it run more than
		/// once.
		/// </summary>
		protected void OnDispose(bool disposing)
		{
			//unsubscribe from events
			if(mSymbolSelectionControl != null)
			{
                mSymbolSelectionControl.DoubleClick -= SymbolExplorerControl_DoubleClick;
			    mSymbolSelectionControl.Dispose();
                mSymbolSelectionControl = null;
			}
		}

        private void SymbolExplorerControl_DoubleClick(object sender, EventArgs e)
        {
            // Passes on the inner control as sender, not this view.
            Fire_OnApply(sender, e);
        }

        public event EventHandler OnApply;
        private void Fire_OnApply(object sender, EventArgs e)
        {
            // Copying to a local keeps the null check and the call on the same delegate if a
            // subscriber is removed in between.
            EventHandler handler = OnApply;
            if (handler != null)
            {
                // Event will be null if there are no subscribers             
                handler(sender, e);
            }
        }
        protected override void Dispose(bool disposing)
        {
            OnDispose(disposing);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			this.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
