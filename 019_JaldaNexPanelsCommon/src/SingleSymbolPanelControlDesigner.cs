/*
 * Designer for panel controls bound to one symbol. It adds Symbol, Array Index Qualifier and
 * Symbol Filter entries to the property grid, all backed by one SymbolDisplay that is created on
 * first access and then reused. Drops and selection changes lead into SymbolChanged, which decides
 * whether to reset the attached symbol and passes the first configuration to the SymbolDisplay.
 * Reset and detach requests go to the same object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
	/// <summary>
	/// designer for panel controls with a single symbol
	/// </summary>
    public class SingleSymbolPanelControlDesigner : PanelControlDesigner
    {
		/// <summary>
		/// panelcontrol this designer is bound to
		/// </summary>
        private SingleSymbolPanelControl mSingleSymbolControl = null;

        /// <summary>
        /// the symbol display thats represented inside the designer
        /// </summary>
        private SymbolDisplay mSymbolDisplay = null;

        #region Initializing / Disposing Designer

		/// <summary>
		/// Initialize the Designer
		/// </summary>
		/// <param name="component">the control that gets designed</param>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // Typed reference the symbol callbacks use to read the designed control's current
            // configuration.
            mSingleSymbolControl = this.Control as SingleSymbolPanelControl;
        }

        /// <summary>
        /// Dispose the designer
        /// </summary>
		/// <param name="disposing">if true all managed and unmanaged ressources will be released, if false only unmanaged ressources will be released</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion Initializing / Disposing Designer
    
        #region Symbol Selection

        /// <summary>
        /// Returns the symbol display control
        /// </summary>
		[Category("Symbol ")]
		[DisplayName("Symbol")]
        [LocalizedDescription(LocalizedDescription.Symbol)]
		[MainProperty()]
        public SymbolDisplay DesignerSymbolDisplay
        {
            get
            {
                // Returns null, and creates nothing, when the control does not implement
                // ISymbolControl; the callbacks check for null before using it.
                ISymbolControl symbolControl = mControl as ISymbolControl;
                if (symbolControl != null)
                {
                    // symboldisplay shall always be unchanged when a property grid is showing this
                    // so we create it once and then never change it.
                    if (mSymbolDisplay == null)
                    {
                        IDesignerHost designerHost = null;
                        // The designer host is looked up only when a service provider exists;
                        // otherwise null is passed on to the display.
                        if (mDesignerHost != null)
                        {
                            designerHost = mDesignerHost.GetService(typeof(IDesignerHost)) as IDesignerHost;
                        }
                        // Created once for the lifetime of this designer, so every later call
                        // returns the same object the grid is showing.
                        mSymbolDisplay = new SymbolDisplay(symbolControl, designerHost, -1, "Symbol");
                    }
                }
                return mSymbolDisplay;
            }
        }
        
        [Category("Symbol ")]
        [DisplayName("Array Index Qualifier")]
        [MainProperty()]
        public string DesignerPathArray
        {
            get
            {
                // Both pass-through properties work only after DesignerSymbolDisplay has created
                // the display. Before that the getters return an empty string or Unknown, and the
                // setters do nothing.
                if (mSymbolDisplay != null)
                {
                    return mSymbolDisplay.PathArray;
                }
                return "";

            }
            set
            {
                if (mSymbolDisplay != null)
                {
                    mSymbolDisplay.PathArray = value;
                }
            }
        }

        [LocalizedDescription(LocalizedDescription.SymbolFilter)]
        [DisplayName("Symbol Filter")]
		[TypeConverter(typeof(SymbolDisplay.SymbolFilterDisplay.SymbolFilterConverter))]
		[MainProperty()]
		[DefaultValue(SymbolTypes.Signal)]
		[Category("Symbol ")]
        public SymbolTypes DesignerSymbolFilter
        {
            get
            {
                if (mSymbolDisplay != null)
                {
                    return mSymbolDisplay.Filter.SelectedFilter;
                }
                return SymbolTypes.Unknown;

            }
            set
            {
                if (mSymbolDisplay != null)
                {
                    mSymbolDisplay.Filter.SelectedFilter = value;
                }
            }
        }

        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);
            // Controls that do not support symbols lose all three entries.
            if (!Utility.SupportsSymbols(mControl))
            {
                properties.Remove("DesignerSymbolDisplay");
                properties.Remove("DesignerPathArray");
                properties.Remove("DesignerSymbolFilter");
            }
            else
            {          
				PropertyDescriptor propertyDescr = TypeDescriptor.GetProperties(this).Find("DesignerSymbolDisplay", false);
				if(propertyDescr != null)
				{
					// PreFilterProperties is called twice and the list is sorted after the first time (I don't know how but this 
					// seems to be quite reliable). Therefore we delete the entry and readd it AFTER the list was sorted to get precedence.
					properties.Remove("DesignerSymbolDisplay");
					properties.Add("DesignerSymbolDisplay", TypeDescriptor.GetProperties(this).Find("DesignerSymbolDisplay", false));
				}
			  
				propertyDescr = TypeDescriptor.GetProperties(this).Find("DesignerPathArray", false);
				if(propertyDescr != null)
				{
					// PreFilterProperties is called twice and the list is sorted after the first time (I don't know how but this 
					// seems to be quite reliable). Therefore we delete the entry and readd it AFTER the list was sorted to get precedence.
					properties.Remove("DesignerPathArray");
					properties.Add("DesignerPathArray", TypeDescriptor.GetProperties(this).Find("DesignerPathArray", false));
				}

				propertyDescr = TypeDescriptor.GetProperties(this).Find("DesignerSymbolFilter", false);
				if(propertyDescr != null)
				{
					// PreFilterProperties is called twice and the list is sorted after the first time (I don't know how but this 
					// seems to be quite reliable). Therefore we delete the entry and readd it AFTER the list was sorted to get precedence.
					properties.Remove("DesignerSymbolFilter");
					properties.Add("DesignerSymbolFilter", TypeDescriptor.GetProperties(this).Find("DesignerSymbolFilter", false));
				}	
			}
        }

		/// <summary>
		/// Occurs before dialogbox for multi symbol drop or before dialogbox shows (when applying the )
		/// </summary>
		/// <param name="sender">the control</param>
		/// <param name="e">EventArgs</param>
    	public override void OnResetSymbol(object sender, EventArgs e)
        {
            // Reapplies the control's Symbol configuration with reset set to true.
            if (DesignerSymbolDisplay == null)
            {
                return;
            }
            DesignerSymbolDisplay.SymbolChanged(mSingleSymbolControl.GetSymbolConfiguration("Symbol"), true, "");
        }

		/// <summary>
		/// Detach the symbol unconditionally
		/// </summary>
		/// <param name="sender">the control</param>
		/// <param name="e">EventArgs</param>
		public override void OnDetachSymbols(object sender, EventArgs e)
        {
            if (DesignerSymbolDisplay == null)
            {
                return;
            }
            // Detaching passes a null configuration with reset set to true, then refreshes the
            // grid if one is available.
            DesignerSymbolDisplay.SymbolChanged(null, true, "");
            // refresh ObjectInspector, because the symbol has been detached and properties shall be actualized.
            System.Windows.Forms.PropertyGrid pg = this.GetService(typeof(PropertyGrid)) as PropertyGrid;
            if (pg != null)
            {
                pg.Refresh();
            }
        }

		/// <summary>
		/// Detach the symbol if selected from context menu in the panel editor
		/// </summary>
		/// <param name="sender">the control</param>
		/// <param name="e">EventArgs</param>
		public override void OnDetachSelectedSymbols(object sender, EventArgs e)
        {
		}

        /// <summary>
		///  callback for 'ISymbolSelectionService.SelectionChanged" within the panelcontrol
        ///  start of drag 'n drop of symbol from SymbolExplorer to a controller inside panel 
        /// </summary>
        public override void SymbolProviderService_SymbolSelectionChanged(IList<SymbolConfiguration> args)
        {
            if (DesignerSymbolDisplay == null)
            {
                return;
            }
            // Asks for a reset when the display holds no configuration yet.
            SymbolChanged(args, DesignerSymbolDisplay.SymbolConfiguration == null); 
        }
		
		/// <summary>
        ///  callback for 'SymbolWasChanged' within the panelcontrol
        ///  end of drag 'n drop of symbol from SymbolExplorer to a controller inside panel 
		/// </summary>
		public override void SymbolChanged(IList<SymbolConfiguration> args, bool shiftKeyPressed)
		{
            bool resetSymbol = false;
            
            // reset Symbol when control has no symbol attached
            // don't reset Symbol if control already has one (e.g when only subelement should be changed)
            if (mSingleSymbolControl.SymbolConfiguration == null)
            {
                resetSymbol = true;
            }
            else
            {
                resetSymbol = shiftKeyPressed;
            }
            if (args != null)
            {
				// Only the first configuration is used, even when several symbols are dropped.
				if (args.Count > 0)
				{
					// update the FunctionBusMethodConfiguration with the correct FunctionBusName
					if (args[0] is FunctionBusMethodConfiguration && Control is PanelControl)
					{
						PanelControl panelControl = Control as PanelControl;
						FunctionBusMethodConfiguration functionBusMethod = args[0] as FunctionBusMethodConfiguration;
						// The key name is built as "::" plus panel file plus "::" plus control
						// name; panel file A.xvp and control btn1 give ::A.xvp::btn1.
						functionBusMethod.UpdateKeyName("::" + panelControl.Panel.PanelFile + "::" + panelControl.Name);
					}
					
					DesignerSymbolDisplay.SymbolChanged(args[0], resetSymbol, "");	
				}
			}
		}

        private void mSingleSymbolControl_SymbolSelectionChanged(string propname, SymbolConfiguration config)
        {
            bool shiftKeyPressed;
            // The equality test counts Shift only when it is the sole modifier, so Shift with Ctrl
            // gives false.
            shiftKeyPressed = (Control.ModifierKeys == Keys.Shift);
            List<SymbolConfiguration> args = new List<SymbolConfiguration> { config };
            SymbolChanged(args, shiftKeyPressed);
        }
       
        #endregion Symbol Selection
    }
}
