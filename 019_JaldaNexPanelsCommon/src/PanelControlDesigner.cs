/*
 * A design-time designer for panel controls that hands almost all of its work to a
 * PanelControlDesignerCore, created in the constructor with this designer as its callback target.
 * Initialize gives the core the control and the designer host. Property filtering, designer verbs,
 * the control-name and display-only properties, and drag-and-drop all go through the core. Most
 * members fall back to defaults once Dispose has released the core. Subclasses implement the
 * symbol callbacks declared by IPanelControlDesignerCallbacks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Vector.WinFormsMvvm;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Abstract because the five symbol callbacks at the end are left to subclasses.
    /// </summary>
    public abstract class PanelControlDesigner : ControlDesigner, IPanelControlDesignerCallbacks
    {
        #region Member variables

        /// <summary>
        /// Fetched in Initialize from the designer's services. It stays null if no host service is
        /// available.
        /// </summary>
        protected IDesignerHost mDesignerHost = null;
        protected Control mControl = null;
        /// <summary>
        /// Set to null by Dispose, which is why most members check it before use.
        /// </summary>
        protected PanelControlDesignerCore mPanelControlDesignerCore = null;

        #endregion

        #region Constructor

        public PanelControlDesigner()
        {
            // Passing this lets the core call back into this designer's overrides.
            mPanelControlDesignerCore = new PanelControlDesignerCore(this);
        }
        #endregion

        #region Public methods

        //<summary>
        // Initializes the designer.
        //</summary>
        //<param name="component">The primary component associated with this designer.</param>
        public override void Initialize(IComponent component)
        {
            // The base is initialized first, so GetService can resolve the host afterwards.
            base.Initialize(component);
            // The as-cast gives null for a component that is not a Control, and that null is
            // handed to the core.
            mControl = component as Control;
            if (mPanelControlDesignerCore != null)
            {
                mDesignerHost = GetService(typeof(IDesignerHost)) as IDesignerHost;
                mPanelControlDesignerCore.Initialize(mControl, mDesignerHost, false);
            }
        }

        /// <summary>
        /// Makes sure the core is disposed only once, though base.Dispose runs on every call.
        /// </summary>
        private bool mDisposed = false;
        //<summary>
        // Releases the resources used by the PanelControlDesigner.
        //</summary>
        //<param name="disposing">true to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (!mDisposed)
            {
                if (disposing && mPanelControlDesignerCore != null)
                {
                    mPanelControlDesignerCore.Dispose();
                    mPanelControlDesignerCore = null;
                }
                mDisposed = true;
            }
            base.Dispose(disposing);
        }

        [LocalizedDescriptionAttribute(LocalizedDescription.ControlName)]
        [Category("General ")]
        [DisplayName("Control Name")]
        [MainProperty]
        public string DesignerControlName
        {
            get
            {
                // After Dispose the name reads as empty and writes are dropped.
                if (mPanelControlDesignerCore != null)
                {
                    return mPanelControlDesignerCore.DesignerControlName;
                }
                return "";
            }
            set
            {
                if (mPanelControlDesignerCore != null)
                {
                    mPanelControlDesignerCore.DesignerControlName = value;
                }
            }
        }

        [Category("General ")]
        [DisplayName("Display Only")]
        [MainProperty]
        [DefaultValue(false)]
        [TypeConverter(typeof(DisplayOnlyConverter))]
        [LocalizedDescriptionAttribute(LocalizedDescription.DisplayOnly)]
        public virtual bool DesignerDisplayOnly
        {
            get
            {
                // Without a core this reads true, not the declared default of false, and writes
                // are dropped.
                if (mPanelControlDesignerCore != null)
                {
                    return mPanelControlDesignerCore.DesignerDisplayOnly;
                }
                return true;
            }
            set
            {
                if (mPanelControlDesignerCore != null)
                {
                    mPanelControlDesignerCore.DesignerDisplayOnly = value;
                }
            }
        }
        
        //<summary>
        // Filters the properties of the control designer. 
    	//</summary>
        protected override void PreFilterProperties(IDictionary properties)
        {
            // Base filtering runs first, then the core adjusts the set and receives this designer.
            base.PreFilterProperties(properties);

            if (mPanelControlDesignerCore != null)
            {
                mPanelControlDesignerCore.PreFilterProperties(properties, this);
            }
        }

        protected void SetReadOnlyAttribute(string propertyName, bool readOnly, IDictionary properties)
        {
            // Swaps the named descriptor for a copy carrying ReadOnlyAttribute. The loop breaks
            // right after the change, because enumerating a changed dictionary further would throw
            // for common implementations. A name that is not present leaves the set unchanged.
            foreach (PropertyDescriptor propertyDesc in properties.Values)
            {
                if (propertyDesc.Name == propertyName)
                {
                    properties.Remove(propertyName);
                    properties[propertyName] = TypeDescriptor.CreateProperty(propertyDesc.ComponentType, propertyDesc, new ReadOnlyAttribute(readOnly));
                    break;
                }
            }
        }

        protected void SetBrowsableAttribute(string propertyName, bool isBrowsable, IDictionary properties)
        {
            // Same pattern as SetReadOnlyAttribute, but it sets BrowsableAttribute, which shows or
            // hides the property in the property grid.
            foreach (PropertyDescriptor propertyDesc in properties.Values)
            {
                if (propertyDesc.Name == propertyName)
                {
                    properties.Remove(propertyName);
                    properties[propertyName] = TypeDescriptor.CreateProperty(propertyDesc.ComponentType, propertyDesc, new BrowsableAttribute(isBrowsable));
                    break;
                }
            }
        }
        
        //<summary>
        // Filters the properties of the control designer after the base filtering. 
        //</summary>
        protected override void PostFilterProperties(IDictionary properties)
        {
            // The core runs before the base here, the reverse of PreFilterProperties, following
            // the usual designer order of Pre* calling the base first and Post* calling it last.
            if (mPanelControlDesignerCore != null)
            {
                mPanelControlDesignerCore.PostFilterProperties(properties);
            }

            base.PostFilterProperties(properties);
        }

        public override DesignerVerbCollection Verbs
        {
            get
            {
                // The core's verbs, or the base verbs once the core has been released.
                if (mPanelControlDesignerCore != null)
                {
                    return mPanelControlDesignerCore.Verbs;
                }
                return base.Verbs;
            }
        }

        #region Drag and drop

        protected override void OnDragEnter(DragEventArgs de)
        {
            // The core gets the first chance, and the default handling runs only when the core
            // reports the event as not handled. The same holds for the other three drag handlers,
            // which expect the core to still exist.
            bool handled = mPanelControlDesignerCore.OnDragEnter(de);
            if (!handled)
            {
                base.OnDragEnter(de);
            }
        }

        protected override void OnDragOver(DragEventArgs de)
        {
            bool handled = mPanelControlDesignerCore.OnDragOver(de);
            if (!handled)
            {
                base.OnDragOver(de);
            }
        }

        protected override void OnDragLeave(EventArgs e)
        {
            bool handled = mPanelControlDesignerCore.OnDragLeave();
            if (!handled)
            {
                base.OnDragLeave(e);
            }
        }

        protected override void OnDragDrop(DragEventArgs de)
        {
            bool handled = mPanelControlDesignerCore.OnDragDrop(de);
            if (!handled)
            {
                base.OnDragDrop(de);
            }
        }
        #endregion

        #region IPanelControlDesignerCallbacks

        public abstract void OnResetSymbol(object sender, EventArgs e);
        public abstract void OnDetachSymbols(object sender, EventArgs e);
        public abstract void OnDetachSelectedSymbols(object sender, EventArgs e);
        public abstract void SymbolProviderService_SymbolSelectionChanged(IList<SymbolConfiguration> args);
        public abstract void SymbolChanged(IList<SymbolConfiguration> args, bool shiftKeyPressed);

        #endregion
        #endregion
    }
}
