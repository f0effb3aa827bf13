/*
 * Hosts panel controls in a Windows Forms user control and connects them to application services
 * at run time and to the designer at design time. Initialize takes services from the
 * ServiceContainer singleton, then walks the control tree, registering and checking symbol
 * configurations and disabling controls whose symbols fail. All errors gather in m_PanelErrors,
 * which DisplayErrorProvider turns into icons. Database disconnect and reconnect tear down and
 * rebuild these registrations, measurement events switch value-not-set icons, and a locked GUI
 * defers setup until GuiLockEnd. At design time it keeps proportional or grid-snapped sizes,
 * serializes a few properties and wraps edits in designer transactions.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using JaldaNex.Panels;

namespace JaldaNex.Panels.Runtime
{
    using System.ComponentModel.Design;

    using JaldaNex.Panels.Common;
    using ServiceContainer = JaldaNex.Panels.Common.ServiceContainer;
    using JaldaNex.Panels.Design.Properties;

    /// <summary>
    /// Panel serves as a parent control for a set of other controls.
    /// </summary>
    [ToolboxName("Panel")]
    [ToolboxBitmap(typeof(panelResfinder), "JaldaNex.Panels.Common.Images.ToolboxPanel.png")]
    [Designer(typeof(PanelRootDesigner), typeof(IRootDesigner))]
    public class Panel : System.Windows.Forms.UserControl, IPanel, IHostPanel, ISerializableControl, IRibbonPropertiesPagePanel, IRibbonPropertiesPage, IRibbonPropertyPanelName, IRibbonPropertySourceFilePath, IRibbonPropertyCommonColor1, IRibbonPropertyBorderStyle, IRibbonPropertyIsProportional, IRibbonPropertySize, IRibbonPropertyFitImageSize, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Path of the panel file. Initialize assigns it directly and the PanelFile setter assigns
        /// it with side effects. OnDatabaseReconnect hands it to ReloadPanel when ReloadNecessary
        /// is set.
        /// </summary>
        private string m_PanelFile = "";
        /// <summary>
        /// Starts as the default name. While it still equals cDefaultPanelName, assigning PanelFile
        /// replaces it with the file name without extension. Once the panel has another name, later
        /// PanelFile changes leave it alone.
        /// </summary>
        private string m_PanelName = cDefaultPanelName;
        private static string cDefaultPanelName = "Panel";
        #region Services
            // Services
            private JaldaNex.Panels.Common.ISymbolService m_SymbolService = null;
            /// <summary>
            /// These references, like the symbol service above, stay null until Initialize fetches
            /// them from the ServiceContainer. Registration steps guarded by null checks are
            /// skipped when the container does not provide a service.
            /// </summary>
            private JaldaNex.Panels.Common.IApplicationService m_ApplicationService = null;
            private JaldaNex.Panels.Common.IPanelControlService m_PanelControlService = null;
            private JaldaNex.Panels.Common.IApplicationEventsService m_ApplicationEventsService = null;
            private JaldaNex.Panels.Common.IPanelAccessService m_PanelAccessService = null;
            private JaldaNex.Panels.Common.IPanelSignalGeneratorService m_SignalGeneratorService = null;
            private JaldaNex.Panels.Common.ITransparencyService m_TransparencyService = null;
        #endregion

        #region Errors
            /// <summary>
            /// Shared error list. Initialize copies the errors of the first pass into it.
            /// GuiLockEnd, reconnect and deinitialization pass it by reference, so their errors
            /// land here directly. OnDatabaseDisconnect strips symbol and control errors from it,
            /// and DisplayErrorProvider maps the remaining entries to icons.
            /// </summary>
            private List<JaldaNex.Panels.Common.GeneralError> m_PanelErrors; // Lists all errors (Initalization, Consistency etc)
        #endregion

        /// <summary>
        /// Holds all available signale generator state controller.
        /// </summary> 
        List<ISignalGeneratorStateController> mSignalGeneratorStateController = null;

        /// <summary>
        /// Holds all sygnal generator symbol controls.
        /// </summary> 
        private List<JaldaNex.Panels.Common.ISymbolControl> mSignalGeneratorControls = null;

        /// <summary>
        /// Holds the information if the signal generator overlay icon should be visible (depending on the panel setting).
        /// </summary> 
        private bool m_ShowSignalGeneratorsInPanel = false;

        /// <summary>
        /// Holds the information if the value not set icon should be visible (depending on the panel setting).
        /// </summary> 
        private bool m_ShowValueNotSetIndicatorsInPanel =false;

        /// <summary>
        /// Stores the symbol control which is registered to a control in the panel runtime instance. This is necessary because of our dynamic tooltip feature.
        /// </summary>
        private Dictionary<Control, JaldaNex.Panels.Common.ISymbolControl> m_ControlToDynamicTooltipSymbolMap = null;

        /// <summary>
        /// Ratio of AutoScaleDimensions to a 6 by 13 base, computed once in the constructor and
        /// exposed unchanged through ScaleFactor.
        /// </summary>
        private System.Drawing.SizeF mScaleFactor;

        /// <summary>
        /// Holds the information if panel name changed to send event to database window.
        /// </summary> 
        private bool mPanelNameChanged = false;
        /// <summary>
        /// Re-entry guard for OnResize. The method sets it while snapping the size to the grid, so
        /// the resize caused by its own Size assignment returns at once instead of snapping again.
        /// </summary>
        private bool mBlockResize = false;
        /// <summary>
        /// Height divided by width. WndProc recomputes it after free resizes and reads it to hold
        /// the aspect when the panel is proportional or Shift is held. Deserialize resets it from
        /// the loaded size when an IsProportional entry exists.
        /// </summary>
        private double mRatio = 1d;
        /// <summary>
        /// While true, OnResize skips grid snapping, so sizes read from a panel file are kept
        /// exactly.
        /// </summary>
        private bool mIsDeserializing = false;
        /// <summary>
        /// Also suppresses grid snapping in OnResize, so a size restored by undo is not rounded
        /// again.
        /// </summary>
        private bool mIsUndo = false;
        /// <summary>
        /// Grid step used by OnResize when UsePanelSizeGrid is on. With a grid width of 10, a width
        /// of 457 becomes 450.
        /// </summary>
        private System.Drawing.Size mPanelSizeGrid;
        private bool mUsePanelSizeGrid = false;
        /// <summary>
        /// Created lazily by the ImageFileName setter or by Deserialize. While it is null,
        /// ImageFileName returns an empty string and Serialize writes no image entry.
        /// </summary>
        private RelativePath mImageFile = null;
        /// <summary>
        /// When true, WndProc makes the height follow the width through mRatio. SetToImageSize
        /// clears it temporarily so the fitted size is not bent back to the old ratio.
        /// </summary>
        private bool mIsProportional = false;
        /// <summary>
        /// True only while InitializePanel has deferred its work because the GUI was locked. The
        /// GuiLockEnd handler runs the full initialization only when it is set, and that full run
        /// clears it again.
        /// </summary>
        private bool mPanelLoaded = false;

        /// <summary>
        /// Initializes a new instance of the panel.
        /// </summary>
        public Panel()
        {
            // InitializeComponent must run first because it creates the tooltips and providers
            // that the following steps configure. The tooltip titles it assigns are replaced below
            // by localized resource strings.
            InitializeComponent();
            // Owner drawing with double buffering makes repaints of the stretched background image
            // draw off screen first, which avoids flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.MinimumSize = CommonConst.cPanelMinimumSize;
            // InitializeComponent has just set AutoScaleDimensions to 6 by 13, so at this point
            // the factor is 1 by 1.
            mScaleFactor = new System.Drawing.SizeF(this.AutoScaleDimensions.Width / 6f, this.AutoScaleDimensions.Height / 13f);
            m_PanelErrors = new List<JaldaNex.Panels.Common.GeneralError>();
            // The capacities of 10 and 20 only presize the collections; they are not limits.
            mSignalGeneratorStateController = new List<ISignalGeneratorStateController>(10);
            mSignalGeneratorControls = new List<JaldaNex.Panels.Common.ISymbolControl>(10);
            m_ControlToDynamicTooltipSymbolMap = new Dictionary<Control, JaldaNex.Panels.Common.ISymbolControl>(20);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            // The property is public. A true value makes the next database reconnect reload the
            // panel file instead of showing error icons, and OnDatabaseReconnect resets it before
            // that reload.
            this.ReloadNecessary = false;
            m_SignalTooltip.ToolTipTitle = StringResources.ToolTipSignalHeader;
            m_EnvVarTooltip.ToolTipTitle = StringResources.ToolTipEnvVarHeader;
            m_SysVarTooltip.ToolTipTitle = StringResources.ToolTipSysVarHeader;
            m_DiagParamTooltip.ToolTipTitle = StringResources.ToolTipDiagParamHeader;
            m_LabelToolTip.ToolTipTitle = StringResources.ToolTipLabelHeader;
            m_ServiceParamToolTip.ToolTipTitle = StringResources.ToolTipServiceParamHeader;
            m_FunctionBusTooltip.ToolTipTitle = StringResources.ToolTipFunctionBusValue;
            // The starting aspect ratio comes from the current size. With the 450 by 320 size from
            // InitializeComponent that is about 0.711, unless MinimumSize has enlarged the
            // control.
            mRatio = (double)this.Height / (double)this.Width;
        }

        // Design-Time
        [Browsable(false)]
        internal bool IsPanelProportional 
        {
            get { return this.mIsProportional; }
            set { this.mIsProportional = value; }
        }

        [Browsable(false)]
        internal double Ratio 
        {
            get { return this.mRatio; }
            set { this.mRatio = value; }
        }

        /// <summary>
        /// ForeColor and Font are overridden only to hide them from the property grid. Deserialize
        /// still applies stored values for both, and Serialize passes their stored entries through.
        /// </summary>
        [Browsable(false)]
        public override System.Drawing.Color ForeColor
        {
            get 
            {
                return base.ForeColor;
            }
            set 
            {
                base.ForeColor = value;
            }
        }

        [Browsable(false)]
        public override System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        [Browsable(false)]
        public Size PanelSizeGrid
        {
            get { return mPanelSizeGrid; }
            set { mPanelSizeGrid = value; }
        }

        [Browsable(false)]
        public bool UsePanelSizeGrid
        {
            get { return mUsePanelSizeGrid; }
            set { mUsePanelSizeGrid = value; }
        }

        [Browsable(false)]
        public bool IsUndo
        {
            get { return mIsUndo; }
            set { mIsUndo = value; }
        }

        /// <summary>
        /// Property-grid and ribbon view of BackColor. The getter returns BackColor directly, and
        /// the setter filters some values.
        /// </summary>
        [DefaultValue(typeof(Color), "White")]
        [Category("Appearance ")]
        [EditorAttribute(typeof(JaldaNex.Panels.Common.ColorEditorUI), typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedDescriptionAttribute(LocalizedDescription.ControlBackColor)]
        [DisplayName("Background Color")]
        public Color ControlBackColor
        {
            get { return this.BackColor; }
            set
            {
                // Transparent is refused and an unchanged color is skipped, so no empty designer
                // transaction or change notification is created. For example, setting White on a
                // white panel does nothing.
                if (value != this.BackColor && value != Color.Transparent)
                {
                    // The change runs inside a designer transaction so it can be undone as one
                    // step. The Transaction helper receives Site and DesignMode and decides from
                    // them how the transaction is handled.
                    DesignerTransaction tr = this.StartTransaction("Panel Backcolor");
                    this.BackColor = value;
                    this.CommitTransaction(tr);
                    // An empty property name tells PropertyChanged listeners that any property may
                    // have changed. NotifyPropertyChanged raises it only in design mode.
                    NotifyPropertyChanged("");
                }
            }
        }

        [DefaultValue(BorderStyle.None)]
        [Category("Appearance ")]
        [LocalizedDescriptionAttribute(LocalizedDescription.ControlBorderStyle)]
        [DisplayName("Border Style")]
        public BorderStyle ControlBorderStyle
        {
            get { return this.BorderStyle; }
            set
            {
                // Unlike ControlBackColor, every assignment opens a transaction and notifies
                // listeners, even when the style is unchanged.
                DesignerTransaction tr = this.StartTransaction("Panel Border Style");
                this.BorderStyle = value;
                this.CommitTransaction(tr);
                NotifyPropertyChanged("");
            }
        }

        [Browsable(false)]
        public string ImageFileName
        {
            get
            {
                // Returns the absolute form of the stored path. A panel without an image yields an
                // empty string, and FitImageSizeEnabled tests for exactly that.
                if (mImageFile != null)
                    return mImageFile.GetAbsolutePath();
                return "";
            }
            set
            {
                // RelativePath is created with this panel as its argument. GetPath gives the
                // stored form that Serialize writes, and GetAbsolutePath gives the form used for
                // loading. The old absolute path is kept so it can be restored if loading fails in
                // the designer.
                if (mImageFile == null)
                    mImageFile = new RelativePath(this);
                string err = "";
                string oldValue = mImageFile.GetAbsolutePath();
                // If SetAbsolutePath rejects the value, the setter throws and nothing else is
                // changed. The err text from either SetAbsolutePath call is not used.
                if (mImageFile.SetAbsolutePath(value, out err))
                {
                    // An empty path clears the image. The old bitmap is disposed before the
                    // reference is dropped, so its resources are released at once.
                    if (string.IsNullOrEmpty(mImageFile.GetAbsolutePath()))
                    {
                        if (this.BackgroundImage != null)
                            this.BackgroundImage.Dispose();
                        this.BackgroundImage = null;
                    }
                    else
                    {
                        try
                        {
                            // Image.FromFile keeps the source file locked for as long as the image
                            // lives.
                            Image image = Image.FromFile(mImageFile.GetAbsolutePath());
                            this.BackgroundImage = image;
                        }
                        catch (System.IO.FileNotFoundException exc)
                        {
                            // In the designer a missing file is reported, the path is rolled back
                            // to oldValue and the exception is rethrown so the property edit
                            // fails. At run time the exception is not rethrown, and the new path
                            // stays stored although no image was loaded.
                            if (DesignMode)
                            {
                                System.Windows.Forms.MessageBox.Show(string.Format(StringResources.ErrorImageNotFound, exc.Message), "Panel Designer",
                                                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                mImageFile.SetAbsolutePath(oldValue, out err);
                                throw;
                            }
                        }
                        catch (Exception exc)
                        {
                            // Any other load failure takes the same route in the designer: report,
                            // roll back, rethrow.
                            if (DesignMode)
                            {
                                System.Windows.Forms.MessageBox.Show(string.Format(StringResources.ErrorCantLoadImage, exc.Message), "Panel Designer",
                                                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                mImageFile.SetAbsolutePath(oldValue, out err);
                                throw;
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception();
                }
            }
        }

        [Browsable(false)]
        public bool ShowValueNotSetIndicators
        {
            get 
            {
                return m_ShowValueNotSetIndicatorsInPanel;
            }
            set 
            {
                // Only a real change is handled. The field is forced to true first because
                // SetValueNotSetIndicator acts only while ShowValueNotSetIndicators reads true;
                // this lets a switch to false still remove icons. The new value goes in as
                // fromSymbol with toSet false. Enabling re-reads each symbol's
                // ValueNotSetIndicator, and disabling removes every indicator. Finally the field
                // takes the requested value.
                if (value != m_ShowValueNotSetIndicatorsInPanel)
                {
                    // check before disconnect!
                    m_ShowValueNotSetIndicatorsInPanel = true;
                    IApplicationService appSvc = ServiceContainer.Instance().ApplicationService;
                    if (appSvc != null)
                    {
                        // Icons are refreshed at once only when a measurement is running or the
                        // host is the HostApplications value tested here. Otherwise only the field
                        // changes, and the icons follow at the next measurement event.
                        if (appSvc.IsMeasurementRunning || appSvc.HostApplication == HostApplications.CANape)
                        {
                            SetValueNotSetIndicatorForAllControls(this.Controls, value, false);
                        }
                    }
                    m_ShowValueNotSetIndicatorsInPanel = value;
                }
            }
        }

        #region Properties registered for Ribbon

        /// <summary>
        /// Gets or sets the panel name.
        /// </summary>
        [LocalizedDescriptionAttribute(LocalizedDescription.PanelName)]
        [DisplayName("Panel Name")]
        [Category("Panel ")]
        [MainProperty]
        public string PanelName
        {
            get { return this.m_PanelName; }
            set
            {
                // Equal names are ignored. Otherwise, inside one transaction, the new name is
                // stored, PanelNameChanged is set and PanelNameUpdated is raised. Property
                // listeners are told after the commit.
                if (this.m_PanelName != value)
                {
                    DesignerTransaction tr = this.StartTransaction("PanelName");
                    this.m_PanelName = value;
                    this.mPanelNameChanged = true;
                    OnPanelNameUpdated();
                    this.CommitTransaction(tr);
                    NotifyPropertyChanged("");
                }
            }
        }
        #endregion
        /// <summary>
        /// Gets or sets the information if panel name changed to send event to database window.
        /// </summary>
        [Browsable(false)]
        public bool PanelNameChanged
        {
            get 
            {
                return mPanelNameChanged;
            }
            set
            {
                mPanelNameChanged = value;
            }
        }

        #region IPanel Members

        /// <summary>
        /// PanelFile
        /// </summary>
        public string PanelFile
        {
            get { return m_PanelFile; }
            set
            {
                // Only a changed path is handled. The path service, if one is registered, is told
                // of the change after the default name may have been replaced.
                if (m_PanelFile != value)
                {
                    m_PanelFile = value;
                    // Comparing with the static default means a panel the user has renamed keeps
                    // its name. For a file Panels\Main.xml, GetFileNameWithoutExtension gives
                    // Main.
                    if (m_PanelName == cDefaultPanelName)
                    {
                        m_PanelName = System.IO.Path.GetFileNameWithoutExtension(m_PanelFile);
                    }
                    
                    IPathService p = ServiceContainer.Instance().PathService;
                    if (p != null)
                        p.PathChanged(this);
                }
            }
        }

        public event EventHandler PanelNameUpdated;

        /// <summary>
        /// Rises the PanelNameUpdated event
        /// </summary>
        public void OnPanelNameUpdated()
        {
            // The event is raised with null arguments, not EventArgs.Empty, so handlers must not
            // dereference e.
            if (PanelNameUpdated != null)
            {
                this.PanelNameUpdated(this, null);
            }
        }

        /// <summary>
        /// Gets the number of controls currently in the panel (recursive).
        /// </summary>
        private int
        GetControlsCount(Control ctrl)
        {
            // Counts only descendants that implement IPanelControl, and descends only through such
            // controls. Children of a plain container are not counted, even if they are panel
            // controls.
            int
                count = 0;

            foreach (Control c in ctrl.Controls)
            {
                if (c is JaldaNex.Panels.Common.IPanelControl)
                {
                    count++;
                    count += this.GetControlsCount(c);
                }
            }
            return count;
        }

        /// <summary>
        /// Gets the number of panel controls in the panel (recursive).
        /// </summary>
        public int ControlsCount
        {
            get
            {
                int
                    controlsCount = 0;
                // Same rule as GetControlsCount, applied from the top level. A top-level group
                // that is a panel control and holds two panel controls adds 3.
                foreach (Control c in this.Controls)
                {
                    if (c is JaldaNex.Panels.Common.IPanelControl)
                    {
                        controlsCount++;
                        controlsCount += this.GetControlsCount(c);
                    }
                }
                return controlsCount;
            }
        }

        /// <summary>
        /// These explicit interface events forward to the inherited Control events, so IPanel
        /// consumers subscribe to the real HandleCreated and MouseDoubleClick of this control.
        /// </summary>
        event EventHandler IPanel.HandleCreated
        {
            add { this.HandleCreated += value; }
            remove { this.HandleCreated -= value; }
        }

        event MouseEventHandler IPanel.MouseDoubleClick
        {
            add { this.MouseDoubleClick += value; }
            remove { this.MouseDoubleClick -= value; }
        }
        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether is deserializing.
        /// </summary>
        [Browsable(false)]
        public bool IsDeserializing
        {
            get
            {
                return mIsDeserializing;
            }
            set
            {
                mIsDeserializing = value;
            }
        }

        #region UpdateData

        public event EventHandler DeserializeEnds;

        /// <summary>
        /// Raises DeserializeEnds with null arguments. The caller decides when loading is complete;
        /// this does not read or change IsDeserializing.
        /// </summary>
        public void DeserializeIsEnding()
        {
            if (this.DeserializeEnds != null)
            {
                this.DeserializeEnds(this, null);
            }
        }
        #endregion

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize(string fileName, ref IList<JaldaNex.Panels.Common.GeneralError> errors)
        {
            // ServiceContainer.Instance() must exist before a panel is initialized; without it
            // Initialize throws before touching any state.
            if (JaldaNex.Panels.Common.ServiceContainer.Instance() == null)
            {
                throw new Exception("PanelRuntime ServiceContainer must not be null.");
            }

            // Assigning the field directly bypasses the PanelFile setter. Neither the default-name
            // replacement nor the path service notification happens here.
            m_PanelFile = fileName;

            // Get Services
            m_SymbolService = JaldaNex.Panels.Common.ServiceContainer.Instance().GetService(typeof(JaldaNex.Panels.Common.ISymbolService)) as JaldaNex.Panels.Common.ISymbolService;
            m_ApplicationService = JaldaNex.Panels.Common.ServiceContainer.Instance().GetService(typeof(JaldaNex.Panels.Common.IApplicationService)) as JaldaNex.Panels.Common.IApplicationService;
            m_PanelControlService = JaldaNex.Panels.Common.ServiceContainer.Instance().GetService(typeof(JaldaNex.Panels.Common.IPanelControlService)) as JaldaNex.Panels.Common.IPanelControlService;
            m_ApplicationEventsService = JaldaNex.Panels.Common.ServiceContainer.Instance().GetService(typeof(JaldaNex.Panels.Common.IApplicationEventsService)) as JaldaNex.Panels.Common.IApplicationEventsService;
            m_TransparencyService = JaldaNex.Panels.Common.ServiceContainer.Instance().GetService(typeof(JaldaNex.Panels.Common.ITransparencyService)) as JaldaNex.Panels.Common.ITransparencyService;
            m_SignalGeneratorService = JaldaNex.Panels.Common.ServiceContainer.Instance().GetService(typeof(JaldaNex.Panels.Common.IPanelSignalGeneratorService)) as JaldaNex.Panels.Common.IPanelSignalGeneratorService;
            m_PanelAccessService = JaldaNex.Panels.Common.ServiceContainer.Instance().GetService(typeof(JaldaNex.Panels.Common.IPanelAccessService)) as JaldaNex.Panels.Common.IPanelAccessService;

            // Database events are wired before InitializePanel, so a later disconnect can tear the
            // registrations down. Deinitialize removes them with new delegates, which works
            // because delegates to the same method and target compare equal.
            if (m_SymbolService != null)
            {
                m_SymbolService.DatabaseDisconnect += new EventHandler(OnDatabaseDisconnect);
                m_SymbolService.DatabaseReconnect += new EventHandler(OnDatabaseReconnect);
            }

            // dbChanged false makes InitializePanel register the panel with the transparency
            // service. The reconnect path passes true to skip that.
            InitializePanel(ref errors, false);

            // InitializePanel appended to the caller's list. Those entries are copied here so
            // DisplayErrorProvider and the disconnect handling see them, while the caller keeps
            // its own list with the same errors.
            foreach (JaldaNex.Panels.Common.GeneralError error in errors)
            {
                m_PanelErrors.Add(error);
            }
        }

        /// <summary>
        /// Deinitializes this instance.
        /// </summary>
        public void Deinitialize()
        {
            // Deinitialize reverses Initialize. The database handlers are removed first, so a
            // reconnect cannot re-register controls during teardown.
            if (m_SymbolService != null)
            {
                m_SymbolService.DatabaseDisconnect -= new EventHandler(OnDatabaseDisconnect);
                m_SymbolService.DatabaseReconnect -= new EventHandler(OnDatabaseReconnect);
            }         

            IList<JaldaNex.Panels.Common.GeneralError> errors = m_PanelErrors;
            // Deinitialization errors go straight into m_PanelErrors because the same list object
            // is passed by reference.
            DeinitializePanel(false, ref errors);

            // Dispose is called to release icon resource.
            Dispose(true);

            // Dispose(true) releases the provider icons and components here, so the panel must not
            // be used after Deinitialize. Suppressing finalization keeps the runtime from calling
            // the finalizer afterwards.
            GC.SuppressFinalize(this);
        }

        #region Error Provider

        /// <summary>
        /// Displays the error provider.
        /// </summary>
        public void DisplayErrorProvider()
        {
            // The public overload always shows icons. The private overload with false is used only
            // on database disconnect, to hide them.
            DisplayErrorProvider(true);
        }

        #region Pending state

        /// <summary>
        /// Displays or hides the pending state indicator for a particular Symbol control.
        /// </summary>
        public void SetPendingState(ISymbolControl symbolControl, bool pendingState)
        {
            // Only symbol controls that are also Windows Forms controls can carry the provider
            // icon; any other symbol control is ignored.
            Control control = symbolControl as Control;
            if (control != null)
            {
                if (pendingState)
                {
                    m_PendingStateProvider.SetError(control, "Signal value not yet sent!");
                    m_PendingStateProvider.SetIconAlignment(control, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
                }
                else
                {
                    // An empty message is how ErrorProvider removes an icon, so this hides the
                    // pending indicator for that control.
                    m_PendingStateProvider.SetError(control, "");
                }
            }
        }

        #endregion

        /// <summary>
        /// Displays the error provider.
        /// </summary>
        private void DisplayErrorProvider(bool bDisplay)
        {
            // Walks the shared error list and sets or clears one provider entry per error. Errors
            // without a control, and severities other than Error and Warning, are passed over.
            foreach (GeneralError error in m_PanelErrors)
            {
                Control currentControl = null;
                // Three error kinds can carry a control. They are tried in turn, and the first
                // match supplies it.
                JaldaNex.Panels.Common.SerializationUnknownControlError serializationErr = error as JaldaNex.Panels.Common.SerializationUnknownControlError;
                if (serializationErr != null)
                {
                    currentControl = serializationErr.Control;
                }
                else if (error is JaldaNex.Panels.Common.ControlError)
                {
                    currentControl = (error as JaldaNex.Panels.Common.ControlError).Control;
                }
                else
                {
                    JaldaNex.Panels.Common.SymbolError symbolErr = error as JaldaNex.Panels.Common.SymbolError;
                    if (symbolErr != null)
                    {
                        currentControl = symbolErr.Control;
                    }
                }

                if (currentControl != null)
                {
                    // Error severity uses m_ErrorProvider, which never blinks, and warnings use
                    // m_WarningProvider. Because they are separate providers, both icons can
                    // appear on the same control.
                    if (error.Severity == JaldaNex.Panels.Common.Severity.Error)
                    {
                        if (bDisplay)
                        {
                            // this icon padding setting is done for each entry
                            // because the order of errorpprovider control (dropping to the back)
                            // changes at the moment the first error is shown (and could be hidden
                            // by current.Control.Parent).
                            m_ErrorProvider.SetIconPadding(currentControl, error.ErrorPadding);
                            m_ErrorProvider.SetError(currentControl, error.ErrorDescription);
                        }
                        else
                        {
                            // Hiding clears the text but keeps the error in the list, so a later
                            // DisplayErrorProvider(true) can show it again.
                            m_ErrorProvider.SetError(currentControl, "");
                        }
                    }
                    else if (error.Severity == JaldaNex.Panels.Common.Severity.Warning)
                    {
                        if (bDisplay)
                        {
                            // this icon padding setting is done for each entry
                            // because the order of errorpprovider control (dropping to the back)
                            // changes at the moment the first error is shown (and could be hidden
                            // by current.Control.Parent).
                            m_WarningProvider.SetIconPadding(currentControl, error.ErrorPadding);
                            m_WarningProvider.SetError(currentControl, error.ErrorDescription);
                        }
                        else
                        {
                            m_WarningProvider.SetError(currentControl, "");
                        }
                    }
                }
            }
        }
        #endregion

        #region Missing Symbol Indicator
        /// <summary>
        /// Adds the control value not set indicator provider.
        /// </summary>
        /// <param name="panelControl">The panel control.</param>
        public void AddControlValueNotSetIndicatorProvider(JaldaNex.Panels.Common.IPanelControl panelControl)
        {
            // On a PanelControl, ValueNotSetProviderShown prevents setting the same icon twice.
            // Controls that are not PanelControl are set on every call.
            JaldaNex.Panels.Common.PanelControl myControl = panelControl as JaldaNex.Panels.Common.PanelControl;

            if (myControl != null && myControl.ValueNotSetProviderShown == true)
            {
                return;
            }
            Control control = panelControl as Control;
            if (control != null)
            {
                // The icon carries the localized NoSymbolValue text.
                m_ValueNotSetIndicatorProvider.SetError(control, StringResources.NoSymbolValue);
                
                if (myControl != null)
                {
                    myControl.ValueNotSetProviderShown = true;
                }
            }
        }

        /// <summary>
        /// Removes the control value not set indicator provider.
        /// </summary>
        /// <param name="panelControl">The panel control.</param>
        public void RemoveControlValueNotSetIndicatorProvider(JaldaNex.Panels.Common.IPanelControl panelControl)
        {
            JaldaNex.Panels.Common.PanelControl myControl = panelControl as JaldaNex.Panels.Common.PanelControl;

            // Mirror of the add method. A PanelControl whose flag says no icon is shown returns
            // early, and the flag is cleared after removal.
            if (myControl != null && myControl.ValueNotSetProviderShown == false)
            {
                return;
            }
            Control control = panelControl as Control;
            if (control != null)
            {
                m_ValueNotSetIndicatorProvider.SetError(control, "");

                if (myControl != null)
                {
                    myControl.ValueNotSetProviderShown = false;
                }
            }
        }
        #endregion

        #region Control Warnings
        /// <summary>
        /// Control warnings share m_WarningProvider with warning-severity errors. This message
        /// replaces any warning text already set on the same control, and removal clears both
        /// kinds.
        /// </summary>
        public void AddControlErrorProvider(JaldaNex.Panels.Common.IPanelControl panelControl, string message)
        {
            Control control = panelControl as Control;

            if (control != null)
            {
                m_WarningProvider.SetError(control, message);
            }
        }

        public void RemoveControlErrorProvider(JaldaNex.Panels.Common.IPanelControl panelControl)
        {
            Control control = panelControl as Control;

            if (control != null)
            {
                m_WarningProvider.SetError(control, "");
            }
        }
        #endregion

        #region SymbolHitTest

        public JaldaNex.Panels.Common.Symbol SymbolHitTest(System.Drawing.Point point)
        {
            // Invisible children are skipped, so hidden controls cannot be hit.
            Control child = this.GetChildAtPoint(point, GetChildAtPointSkip.Invisible);

            if (child != null)
            {
                // The point is converted to screen coordinates once, then into each nested child's
                // client coordinates while descending.
                System.Drawing.Point pScreen = this.PointToScreen(point);

                ISymbolControl childSymbolControl = null;

                // Descends as long as a child lies under the point and remembers the deepest
                // symbol control passed. For a symbol control inside a group, the inner one wins
                // even if the group is also a symbol control.
                while (child != null)
                {
                    ISymbolControl childSC = child as ISymbolControl;
                    if (childSC != null)
                    {
                        childSymbolControl = childSC;
                    }
                    child = child.GetChildAtPoint(child.PointToClient(pScreen), GetChildAtPointSkip.Invisible);
                }

                // The symbol is whatever the symbol service has subscribed for that control. With
                // no symbol service, or no symbol control under the point, the result is null.
                if (childSymbolControl != null && m_SymbolService != null)
                    return m_SymbolService.GetSubscribedSymbol(childSymbolControl);
            }
            return null;
        }
        #endregion SymbolHitTest

        #region Consistency Rules

        /// <summary>
        /// Check Consistency
        /// </summary>
        public void ConsistencyCheck(ref IList<JaldaNex.Panels.Common.ControlError> errors)
        {
            // ClientRectangle has not to be used because it does not contain the border and 
            // therefor the size of the panel.
            bool isOutside = false;
            // Only direct children are checked; controls nested inside containers are not tested
            // against the panel bounds.
            foreach (Control control in this.Controls)
            {
                isOutside = false;

                JaldaNex.Panels.Common.IPanelControl panelControl = control as JaldaNex.Panels.Common.IPanelControl;
                if (panelControl != null)
                {
                    // Both rectangles are converted to screen coordinates so they can be compared,
                    // although each starts relative to its own control. A child with any part
                    // beyond the panel rectangle counts as outside.
                    System.Drawing.Rectangle panelRect = this.RectangleToScreen(this.ClientRectangle);
                    System.Drawing.Rectangle controlRect = control.RectangleToScreen(control.ClientRectangle);
                    isOutside = !(panelRect.Contains(controlRect));
                    if (isOutside)
                    {
                        // Each outside control adds a Warning-severity ControlError with an empty
                        // category. The caller's list is appended to, not replaced.
                        errors.Add(new JaldaNex.Panels.Common.ControlError(JaldaNex.Panels.Common.Severity.Warning, "", control, 
                                                                  panelControl.ControlName, JaldaNex.Panels.Design.Properties.StringResources.ControlOutside));
                    }
                }
            }
        }
        #endregion

        #region Control Initialization and Deinitialization

        /// <summary>
        /// Gets or sets a value indicating whether the tooltip is shown or not.
        /// </summary>
        public bool ShowSymbolTooltips
        {
            set 
            { 
                // The multi-symbol tooltip is not switched here, so it stays active regardless of
                // this setting. The property has no getter.
                m_EnvVarTooltip.Active = value;
                m_LabelToolTip.Active = value;
                m_SignalTooltip.Active = value;
                m_SysVarTooltip.Active = value;
                m_DiagParamTooltip.Active = value;
                m_ServiceParamToolTip.Active = value;
                m_FunctionBusTooltip.Active = value;
            }
        }

        #endregion

        // "Diagram background color" or "Screen background color"
        /// <summary>
        /// Gets the background color of the panel.
        /// </summary>
        public System.Drawing.Color BackgroundColor
        {
            get
            {
                return this.BackColor;
            }
        }

        #region IHostPanel Members

        /// <summary>
        /// Gets the window handle of this instance.
        /// </summary>
        public IntPtr WindowHandle
        {
            get { return this.Handle; }
        }

        /// <summary>
        /// The user control of the panel.
        /// </summary>
        public UserControl PanelUserControl
        {
            get { return this; }
        }

        /// <summary>
        /// Gets or sets the information if signal generator overlay icons are shown in the panel.
        /// </summary>
        public bool ShowSignalGeneratorsInPanel
        {
            get 
            {
                return m_ShowSignalGeneratorsInPanel;
            }
            set 
            {
                // Existing overlay icons are updated only when the value changes. New icons read
                // the field when they are created.
                if (m_ShowSignalGeneratorsInPanel != value)
                {
                    m_ShowSignalGeneratorsInPanel = value;
                    UpdateSignalGeneratorStateControllerVisible();
                }
            }
        }

        /// <summary>
        /// Adds the or update the signal generator.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="symbolName">Name of the symbol.</param>
        /// <param name="uniqueId">The unique id.</param>
        /// <param name="state">The state.</param>
        public JaldaNex.Panels.Common.ISignalGeneratorStateController AddOrUpdateSignalGeneratorController(JaldaNex.Panels.Common.ISymbolControl control,
            string symbolName,
            int uniqueId,
            JaldaNex.Panels.Common.SignalGeneratorState state)
        {
            // A null control returns null. A controller enters the list only once, because
            // CreateOrUpdateSignalGeneratorStateController returns the same overlay icon for every
            // call on the same symbol control.
            if (control == null)
            {
                return null;
            }
            JaldaNex.Panels.Common.ISignalGeneratorStateController controller = 
                CreateOrUpdateSignalGeneratorStateController(control, symbolName, uniqueId, state);

            if (controller != null && !mSignalGeneratorStateController.Contains(controller))
            {
                mSignalGeneratorStateController.Add(controller);
            }

            return controller;
        }

        /// <summary>
        /// Removes the signal generator controller.
        /// </summary>       
        public void RemoveSignalGeneratorController(JaldaNex.Panels.Common.ISignalGeneratorStateController stateController, int uniqueId)
        {
            if (stateController == null)
            {
                return;
            }
            // The controller leaves the list and its parent only after its last unique id is
            // removed.
            DestroySignalGeneratorStateController(stateController, uniqueId);
        }

        /// <summary>
        /// Assigns the tooltip to controls that e.g. have children or not.
        /// </summary>
        public void AssignTooltip(Control control, ISymbolControl symbolControl)
        {
            // Forwards to ShowControlTooltip, which chooses a tooltip by symbol type and applies
            // it to the control and its descendants.
            ShowControlTooltip(control, symbolControl);
        }

        #endregion

        /// <summary>
        /// Auto-property with no logic of its own. The constructor sets it false, and
        /// OnDatabaseReconnect reads and clears it.
        /// </summary>
        public bool ReloadNecessary { get; set; }


        #region Initialization and Deinitialization

        /// <summary>
        /// Initializes the panel.
        /// </summary>
        private void InitializePanel(ref IList<JaldaNex.Panels.Common.GeneralError> errors, bool dbChanged)
        {
            // dbChanged is true only on database reconnect. In that case the transparency
            // registration kept through the disconnect is not repeated.
            IApplicationService appSvc = ServiceContainer.Instance().ApplicationService;
            if (m_TransparencyService != null && dbChanged == false)
            {
                m_TransparencyService.RegisterPanel(this);
            }

            // A locked GUI defers all control work: the panel marks itself loaded and waits for
            // GuiLockEnd. Removing the handler before adding it keeps exactly one subscription
            // however often this runs.
            if (appSvc != null
             && appSvc.IsGuiLocked == true)
            {
                mPanelLoaded = true;
                ServiceContainer.Instance().ApplicationEventsService.GuiLockEnd -= new EventHandler(ApplicationEventsService_GuiLockEnd);
                ServiceContainer.Instance().ApplicationEventsService.GuiLockEnd += new EventHandler(ApplicationEventsService_GuiLockEnd);
                return;
            }
            // From here on the full initialization runs, so the GuiLockEnd handler has nothing
            // deferred to repeat.
            mPanelLoaded = false;


            // Each handler is removed and then added, which keeps one subscription per event when
            // InitializePanel runs again after GuiLockEnd or a reconnect.
            ServiceContainer.Instance().ApplicationEventsService.GuiLockEnd -= new EventHandler(ApplicationEventsService_GuiLockEnd);
            ServiceContainer.Instance().ApplicationEventsService.MeasurementStarted -= new EventHandler(this.MeasurementStarted);
            ServiceContainer.Instance().ApplicationEventsService.MeasurementStopped -= new EventHandler(this.MeasurementStopped);


            ServiceContainer.Instance().ApplicationEventsService.MeasurementStarted += new EventHandler(this.MeasurementStarted);
            ServiceContainer.Instance().ApplicationEventsService.MeasurementStopped += new EventHandler(this.MeasurementStopped);
            ServiceContainer.Instance().ApplicationEventsService.GuiLockEnd += new EventHandler(ApplicationEventsService_GuiLockEnd);

            // clear the sig generator controls list
            mSignalGeneratorControls.Clear();
            // Both collections are cleared so a repeated initialization starts empty.
            // InitializeSymbolControl refills the control list, and later
            // AddOrUpdateSignalGeneratorController calls refill the overlay map.
            mSymbolControl2OverlayIcon.Clear();

            // initilize controls and register symbol controls to the signal gen service
            InitializeControls(this, this, ref errors);

            // Register all remaining signal generator supporting controls to the service
            foreach (JaldaNex.Panels.Common.ISymbolControl symbolControl in mSignalGeneratorControls)
            {
                // Controls are registered with the signal generator service only after the whole
                // tree has been walked, so each symbol control already has its configurations
                // registered.
                if (m_SignalGeneratorService != null)
                {
                    m_SignalGeneratorService.RegisterControl(this, symbolControl);
                }
            }

            if (appSvc != null)
            {
                // With a running measurement, or the host tested here, each top-level panel
                // control takes its value-not-set icon from its symbol (fromSymbol true).
                // SetValueNotSetIndicator recurses into children itself.
                if (appSvc.IsMeasurementRunning || appSvc.HostApplication == HostApplications.CANape)
                {
                    foreach (Control control in this.Controls)
                    {
                        JaldaNex.Panels.Common.IPanelControl panelControl = control as JaldaNex.Panels.Common.IPanelControl;
                        if (panelControl != null)
                        {
                            SetValueNotSetIndicator(panelControl, true, false);                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initializes all symblol and panel controls.
        /// </summary>
        /// <param name="panel">The panel.</param>
        /// <param name="parentControl">The parent control.</param>
        /// <param name="errors">The errors.</param>
        private void InitializeControls(JaldaNex.Panels.Common.IPanel panel, System.Windows.Forms.Control parentControl, ref IList<JaldaNex.Panels.Common.GeneralError> errors)
        {
            // Recursion follows only IPanelControl children. Controls nested inside a non-panel
            // control are not initialized.
            if (parentControl == null)
            {
                return;
            }

            foreach (Control control in parentControl.Controls)
            {
                JaldaNex.Panels.Common.IPanelControl panelControl = control as JaldaNex.Panels.Common.IPanelControl;
                if (panelControl != null)
                {
                    JaldaNex.Panels.Common.ISymbolControl symbolControl = control as JaldaNex.Panels.Common.ISymbolControl;

                    // Initialize controls
                    InitializeControl(panel, control, panelControl, symbolControl, ref errors);

                    // Recursively initialize child conrols. This has to be done independend if this control is ok or not.
                    InitializeControls(panel, control, ref errors);
                }
            }
        }

        /// <summary>
        /// Initializes each control of the panel.
        /// </summary>
        /// <param name="panel">The panel.</param>
        /// <param name="control">The control.</param>
        /// <param name="panelControl">The panel control.</param>
        /// <param name="symbolControl">The symbol control.</param>
        /// <param name="errors">The errors.</param>
        private void InitializeControl(JaldaNex.Panels.Common.IPanel panel, 
                                       System.Windows.Forms.Control control, 
                                       JaldaNex.Panels.Common.IPanelControl panelControl, 
                                       JaldaNex.Panels.Common.ISymbolControl symbolControl, 
                                       ref IList<JaldaNex.Panels.Common.GeneralError> errors)
        {
            if (control == null || panel == null)
            {
                return;
            }

            // Enabled is reset first, so a control disabled in an earlier pass, for example before
            // a reconnect, gets a fresh decision from the checks that follow.
            control.Enabled = true;

            // Init symbols
            IApplicationService appSvc = ServiceContainer.Instance().ApplicationService;
            // Symbols are set up only when the application service exists and the GUI is unlocked.
            // A null application service skips symbol setup, but the control is still initialized.
            if (appSvc != null
             && appSvc.IsGuiLocked == false)
            {
                InitializeSymbolControl(panel, control, panelControl, symbolControl, ref errors);
            }


            //make the control default displayonly if it is a member of a panel type A
            // this control may be enabled later depending on the symbol type validation
            bool restricted = JaldaNex.Panels.Common.Utility.IsControlRestricted(control, false);
            // DisplayOnly comes from the restriction rule. Restricted controls are always
            // display-only, and the others get back the value read from the panel file.
            ISupportsDefaultProperties panelSettingsControl = control as ISupportsDefaultProperties;
            if (panelSettingsControl != null)
            {
                if (restricted == true)
                {
                    panelSettingsControl.DisplayOnly = true;
                }
                else
                {
                    // take the manually changed displayOnly settings out of the panel file
                    panelSettingsControl.DisplayOnly = panelSettingsControl.DeserializedDisplayOnly;
                }
            }

            // General initialization runs after DisplayOnly is set. The prohibition check runs
            // last, so it overrides any Enabled state left by panelControl.Initialize or the
            // symbol checks.
            InitializeGeneralControl(control, panelControl, symbolControl, ref errors);

            // update the control.Enable value for prohibited panel type
            bool prohibited = JaldaNex.Panels.Common.Utility.IsControlProhibited(control, false);
            if (prohibited == true)
            {
                control.Enabled = false;
            }

            // Every panel control is registered with the access service, including disabled ones.
            if (panelControl != null && m_PanelAccessService != null)
            {
                m_PanelAccessService.RegisterControl(this, panelControl);
            }
        }

        /// <summary>
        /// Initializes the type of the symbol control.
        /// </summary>
        /// <param name="panel">The panel.</param>
        /// <param name="control">The control.</param>
        /// <param name="panelControl">The panel control.</param>
        /// <param name="symbolControl">The symbol control.</param>
        /// <param name="errors">The errors.</param>
        private void InitializeSymbolControl(JaldaNex.Panels.Common.IPanel panel, System.Windows.Forms.Control control, JaldaNex.Panels.Common.IPanelControl panelControl, JaldaNex.Panels.Common.ISymbolControl symbolControl, ref IList<JaldaNex.Panels.Common.GeneralError> errors)
        {
            if (control == null)
            {
                return;
            }

            // Three preconditions apply: a control, symbol support as judged by
            // Utility.SupportsSymbols, and an ISymbolControl. If any one is missing, the control
            // gets no symbol setup.
            if (JaldaNex.Panels.Common.Utility.SupportsSymbols(control) == false)
            {
                return;
            }

            if (symbolControl == null)
            {
                return;
            }

            // Sets the default values for all symbol configurations so dynamic symbol properties
            // (NumericValue, NumericMinimum, NumericMaximum...) can be registered to the symbol service.
            symbolControl.InitializeSymbolConfigurations();

            // add available signal generator support symbol controls to our local list
            if (m_SignalGeneratorService != null)
            {
                // Controls are collected only when a signal generator service exists.
                // InitializePanel registers them with it after the tree walk.
                mSignalGeneratorControls.Add(symbolControl);
            }

            GeneralError error = null;

            // allSymbolsInvalid starts true and turns false at the first configuration that passes
            // the runtime check. oneSymbolValid turns true when a non-null configuration fails. A
            // control with no configurations keeps both start values and stays enabled.
            bool allSymbolsInvalid = true;
            bool oneSymbolValid = false;
            foreach (KeyValuePair<string, SymbolConfiguration> pair in symbolControl.SymbolConfigurations)
            {
                // attach symbol to control and register it in the symbol service
                RegisterSingleSymbolConfiguration(pair.Key, pair.Value, control, symbolControl, ref errors);

                // get the corresponding runtime symbol 
                // e.g. there is no available VT in this measurement
                error = symbolControl.CheckRuntimeSymbol(pair.Value);
                // A failing configuration is unregistered right after
                // RegisterSingleSymbolConfiguration registered it, and its error is recorded. One
                // failing and one passing configuration leave the control enabled; two failing
                // non-null ones disable it.
                if (error != null)
                {
                    // if any error occurs within the control - unregister it
                    if (m_SymbolService != null)
                    {
                        // Unregister symbol from control, because symbol control can't connect symbol.
                        m_SymbolService.UnregisterSymbolFromControl(panel, symbolControl, pair.Value);
                    }

                    // add error to error list
                    errors.Add(error);

                    // this flag is used to switch off a control automatically
                    // if there is at least one symbol configuration, but all symbols are invalid
                    if (pair.Value != null)
                    {
                        oneSymbolValid = true;
                    }
                }
                else
                {
                    allSymbolsInvalid = false;
                }
            }

            // switch off control, if all symbols are invalid
            if (allSymbolsInvalid == true && oneSymbolValid == true)
            {
                // The control ends disabled only when at least one non-null configuration failed
                // the runtime check and no configuration passed it.
                control.Enabled = false;
            }

            // Error if control and symbol doesn't match. e.g. a ans leber control is not allowed to
            // be configured with a floating point symbol.
            error = symbolControl.CheckSymbolDataTypes();
            // A data-type mismatch affects the whole control. Every configuration is unregistered,
            // including those that passed the runtime check, and the control is disabled.
            if (error != null)
            {
                if (m_SymbolService != null)
                {
                    foreach (SymbolConfiguration symConfig in symbolControl.SymbolConfigurations.Values)
                    {
                        // Unregister symbol from control, because symbol control can't connect symbol.
                        m_SymbolService.UnregisterSymbolFromControl(panel, symbolControl, symConfig);
                    }
                }
                // Switch off control
                control.Enabled = false;

                // add error to error list
                errors.Add(error);
            }
        }

        /// <summary>
        /// Registers the single symbol configuration.
        /// </summary>
        private void RegisterSingleSymbolConfiguration(string propertyName, SymbolConfiguration symbolConfiguration, System.Windows.Forms.Control control, 
                                                       JaldaNex.Panels.Common.ISymbolControl symbolControl, ref IList<JaldaNex.Panels.Common.GeneralError> errors)
        {
            // Null configurations are not registered. They still reach CheckRuntimeSymbol in the
            // caller.
            if (symbolConfiguration == null)
            {
                return;
            }

            if (m_SymbolService != null)
            {
                // Register symbol to control
                m_SymbolService.RegisterControl(this, symbolControl, propertyName, symbolConfiguration);
            }
        }

        /// <summary>
        /// Initializes the general control.
        /// </summary>
        private void InitializeGeneralControl(System.Windows.Forms.Control control, JaldaNex.Panels.Common.IPanelControl panelControl, JaldaNex.Panels.Common.ISymbolControl symbolControl, ref IList<JaldaNex.Panels.Common.GeneralError> errors)
        {
            if (control == null)
            {
                return;
            }
            string controlName = "";

            // Any exception from Initialize, or from pushing values, becomes an Error-severity
            // ControlError and disables the control. The caller still processes siblings and
            // children.
            try
            {
                // Initialize control
                if (panelControl != null)
                {
                    controlName = panelControl.ControlName;
                    panelControl.Initialize(this);
                }

                // Update control with runtime settings (e.g. displayeduiutils)
                if (symbolControl != null)
                {
                    // BeginUpdate and EndUpdate bracket one OnRxValue per non-null configuration
                    // that has a runtime symbol, so the control starts out showing current values.
                    // If OnRxValue throws, EndUpdate is not reached and the catch below takes
                    // over.
                    symbolControl.BeginUpdate();
                    foreach (SymbolConfiguration config in symbolControl.SymbolConfigurations.Values)
                    {
                        if (config != null)
                        {
                            Symbol actSymbol = symbolControl.GetRuntimeSymbol(config);
                            if (actSymbol != null)
                            {
                                symbolControl.OnRxValue(actSymbol);
                            }
                        }
                    }
                    symbolControl.EndUpdate();
                }
            }
            catch (Exception exc)
            {
                // Errors
                if (errors != null)
                {
                    string message = string.Format("An error occured during initialization of component ({0})!", exc.Message);
                    JaldaNex.Panels.Common.ControlError
                        error = new JaldaNex.Panels.Common.ControlError(JaldaNex.Panels.Common.Severity.Error, 
                                                                                "Initialization", 
                                                                                control, 
                                                                                controlName, 
                                                                                message);
                    errors.Add(error);
                }
                // Switch off control
                control.Enabled = false;
            }
        }

        /// <summary>
        /// Gets the runtime symbol.
        /// </summary>
        private JaldaNex.Panels.Common.Symbol GetRuntimeSymbol(JaldaNex.Panels.Common.ISymbolControl symbolControl)
        {
            JaldaNex.Panels.Common.Symbol symbol = null;
            // Only the configuration stored under the key "Symbol" is consulted. Controls without
            // it yield null here, which turns off dynamic tooltips and symbol-based value-not-set
            // icons for them.
            SymbolConfiguration symbolConfiguration = symbolControl.GetSymbolConfiguration("Symbol");

            if (symbolConfiguration != null)
            {
                symbol = symbolControl.GetRuntimeSymbol(symbolConfiguration);
            }

            return symbol;
        }
        #endregion Initialization and Deinitialization

        /// <summary>
        /// Shows the control tooltip.
        /// </summary>
        private void ShowControlTooltip(Control control, JaldaNex.Panels.Common.ISymbolControl symbolControl)
        {
            if (symbolControl == null)
            {
                return;
            }


            string value = "";
            ToolTip tooltipGeneral = null;
            JaldaNex.Panels.Common.SymbolTypes type = JaldaNex.Panels.Common.SymbolTypes.Unknown;
            // The symbol control fills in both the type and the text. The type stays Unknown if
            // the control sets none.
            symbolControl.GetControlTooltip(ref type, ref value);

            // Multi-symbol controls use one shared tooltip, and only when there is text. Other
            // controls choose by symbol type, and a type without a case, such as Unknown, gets no
            // tooltip.
            if (control is JaldaNex.Panels.Common.MultiSymbolPanelControl)
            {
                if (!string.IsNullOrEmpty(value))
                {
                    tooltipGeneral = m_MultiSymbolTooltip;
                }
            }
            else
            {
                switch (type)
                {
                    case JaldaNex.Panels.Common.SymbolTypes.FunctionBusPort:
                        tooltipGeneral = m_FunctionBusTooltip;
                        break;

                    case JaldaNex.Panels.Common.SymbolTypes.EnvironmentVariable:
                        tooltipGeneral = m_EnvVarTooltip;
                        break;

                    case JaldaNex.Panels.Common.SymbolTypes.Signal:
                        tooltipGeneral = m_SignalTooltip;
                        break;

                    // Both system variable kinds share one tooltip.
                    case JaldaNex.Panels.Common.SymbolTypes.SystemVariable:
                    case JaldaNex.Panels.Common.SymbolTypes.SystemVariableMember:
                        tooltipGeneral = m_SysVarTooltip;
                        break;

                    case JaldaNex.Panels.Common.SymbolTypes.Label:
                        tooltipGeneral = m_LabelToolTip;
                        break;

                    case JaldaNex.Panels.Common.SymbolTypes.DiagnosticParameter:
                        tooltipGeneral = m_DiagParamTooltip;
                        break;

                    case JaldaNex.Panels.Common.SymbolTypes.ServiceSignal:
                        tooltipGeneral = m_ServiceParamToolTip;
                        break;
                }
            }
            if (tooltipGeneral != null)
            {
                SetControlTooltip(control, value, tooltipGeneral, symbolControl);
            }
        }

        /// <summary>
        /// Sets the control tooltip, if control contains the specific symbol.
        /// </summary>
        private void SetControlTooltip(Control control, string tooltip, ToolTip tt, JaldaNex.Panels.Common.ISymbolControl symbolControl)
        {
            // The text goes on this control and, through the recursion below, on each descendant,
            // so hovering over an inner part shows the same tooltip.
            tt.SetToolTip(control, tooltip);

            Symbol symbol = this.GetRuntimeSymbol(symbolControl);
            if (symbolControl != null && symbol != null)
            {
                // Symbols with a dynamic tooltip are mapped so tooltip_Popup can rebuild the text
                // when the tooltip opens. TryGetValue keeps the first mapping: a control already
                // mapped keeps its earlier symbol control.
                if (symbol.HasDynamicToolTip)
                {
                    ISymbolControl symbControl = null;
                    if (!m_ControlToDynamicTooltipSymbolMap.TryGetValue(control, out symbControl))
                    {
                        m_ControlToDynamicTooltipSymbolMap.Add(control, symbolControl);
                    }
                }
            }

            // Recursion stops at tab pages. A tab page gets the tooltip, but its children keep
            // whatever tooltip they had.
            if (!(control is TabPage))
            {
                foreach (Control child in control.Controls)
                {
                    SetControlTooltip(child, tooltip, tt, symbolControl);
                }
            }
        }

        /// <summary>
        /// InitializeComponent wires this handler to the signal, environment variable, system
        /// variable, diagnostic, label and service tooltips, but not to the multi-symbol or
        /// function bus ones. For a mapped control, it asks the symbol service for fresh text just
        /// before display.
        /// </summary>
        private void tooltip_Popup(object sender, System.Windows.Forms.PopupEventArgs e)
        {
            ISymbolControl mappedSymbControl = null;
            if (m_ControlToDynamicTooltipSymbolMap.TryGetValue(e.AssociatedControl, out mappedSymbControl))
            {
                if (mappedSymbControl != null)
                {
                    Symbol symbol = this.GetRuntimeSymbol(mappedSymbControl);
                    if (symbol != null)
                    {                
                        string updatedToolTip = m_SymbolService.GetDynamicToolTip(symbol);

                        ToolTip tt = (ToolTip)sender;

                        // The handler is detached around SetToolTip, so changing the text of the
                        // showing tooltip cannot re-enter this method.
                        tt.Popup -= tooltip_Popup;
                        tt.SetToolTip(e.AssociatedControl, updatedToolTip);
                        tt.Popup += tooltip_Popup;
                    }
                }
            }
        }

        /// <summary>
        /// Deinitializes the panel.
        /// </summary>
        private void DeinitializePanel(bool dbChanged, ref IList<JaldaNex.Panels.Common.GeneralError> errors)
        {
            // Teardown mirrors InitializePanel in reverse: events first, then every control, then
            // the panel-wide registrations in the services.
            ServiceContainer.Instance().ApplicationEventsService.MeasurementStarted -= new EventHandler(this.MeasurementStarted);
            ServiceContainer.Instance().ApplicationEventsService.MeasurementStopped -= new EventHandler(this.MeasurementStopped);
            ServiceContainer.Instance().ApplicationEventsService.GuiLockEnd -= new EventHandler(ApplicationEventsService_GuiLockEnd);

            DeinitializeControls(this, this, ref errors);

            // Unregister the child controls.
            if (m_SymbolService != null)
            {
                m_SymbolService.UnregisterPanel(this);
            }
            if (m_SignalGeneratorService != null)
            {
                m_SignalGeneratorService.UnregisterPanel(this);
            }
            if (m_PanelAccessService != null)
            {
                m_PanelAccessService.UnregisterPanel(this);
            }

            // On a database change the transparency registration survives, because reconnect calls
            // InitializePanel with dbChanged true, which does not register again.
            if (dbChanged == false && m_TransparencyService != null)
            {
                m_TransparencyService.UnregisterPanel(this);
            }
        }

        /// <summary>
        /// Deinitializes panel controls.
        /// </summary>
        private void DeinitializeControls(JaldaNex.Panels.Common.IPanel panel, System.Windows.Forms.Control parentControl, ref IList<JaldaNex.Panels.Common.GeneralError> errors)
        {
            if (parentControl == null)
            {
                return;
            }

            // As in InitializeControls, only IPanelControl children are visited and recursed into.
            foreach (Control control in parentControl.Controls)
            {
                JaldaNex.Panels.Common.IPanelControl panelControl = control as JaldaNex.Panels.Common.IPanelControl;
                if (panelControl != null)
                {
                    // Deinitialize controls
                    DeinitializeControl(panel, control, panelControl, ref errors);

                    // Recursively deinitialize child conrols. This has to be done independend if this control is ok or not.
                    DeinitializeControls(panel, control, ref errors);
                }
            }
        }

        /// <summary>
        /// Deinitializes a panel control.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="control"></param>
        /// <param name="panelControl"></param>
        /// <param name="errors"></param>
        private void DeinitializeControl(JaldaNex.Panels.Common.IPanel panel, System.Windows.Forms.Control control, JaldaNex.Panels.Common.IPanelControl panelControl, ref IList<JaldaNex.Panels.Common.GeneralError> errors)
        {
            if (control == null || panel == null)
            {
                return;
            }
            string controlName = "";
            // A failing Deinitialize is recorded as an Error-severity ControlError. Unlike at
            // initialization, the control stays enabled.
            try
            {
                // Deinit control
                if (panelControl != null)
                {
                    controlName = panelControl.ControlName;
                    panelControl.Deinitialize(panel);
                }
            }
            catch (Exception exc)
            {
                // Errors
                if (errors != null)
                {
                    string message = string.Format("An error occured during deinitialization of component ({0})!", exc.Message);
                    JaldaNex.Panels.Common.ControlError
                        error = new JaldaNex.Panels.Common.ControlError(JaldaNex.Panels.Common.Severity.Error, 
                                                                                "Deinitialization", 
                                                                                control, 
                                                                                controlName, 
                                                                                message);
                    errors.Add(error);
                }
            }
        }

        /// <summary>
        /// Handles the MeasurementStopped event of the ApplicationEventsService.
        /// </summary>
        private void MeasurementStopped(object sender, EventArgs e)
        {
            // do not refresh for CANape, because panel will not be closed
            IApplicationService appSvc = ServiceContainer.Instance().ApplicationService;
            // When a measurement stops, every panel control bound to a "Symbol" configuration, at
            // any depth, loses its value-not-set icon (fromSymbol false, toSet false). The host
            // tested here is excluded, so its icons stay.
            if (appSvc != null && appSvc.HostApplication != HostApplications.CANape)
            {
                foreach (Control control in this.Controls)
                {
                    JaldaNex.Panels.Common.IPanelControl panelControl = control as JaldaNex.Panels.Common.IPanelControl;
                    if (panelControl != null)
                    {
                        SetValueNotSetIndicator(panelControl, false, false); 
                    }
                }
            }
        }

        /// <summary>
        /// Handles the GuiLockEnd event of the ApplicationEventsService.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void ApplicationEventsService_GuiLockEnd(object sender, EventArgs e)
        {
            // Acts only if InitializePanel was deferred by a locked GUI, and errors are appended
            // to m_PanelErrors. The full run clears mPanelLoaded, so later GuiLockEnd events do
            // nothing until a locked GUI defers initialization again.
            if (mPanelLoaded)
            {
                IList<JaldaNex.Panels.Common.GeneralError> errors = m_PanelErrors;

                InitializePanel(ref errors, false);
            }
        }

        /// <summary>
        /// Handles the MeasurementStarted event of the ApplicationEventsService control.
        /// </summary>
        private void MeasurementStarted(object sender, EventArgs e)
        {
            // do not invalidate, because take action if measurement ends
            IApplicationService appSvc = ServiceContainer.Instance().ApplicationService;
            // At measurement start, every panel control bound to a "Symbol" configuration gets the
            // icon (fromSymbol false, toSet true). It stays until measurement stop or a
            // symbol-based refresh removes it.
            if (appSvc != null && appSvc.HostApplication != HostApplications.CANape)
            {
                foreach (Control control in this.Controls)
                {
                    JaldaNex.Panels.Common.IPanelControl panellControl = control as JaldaNex.Panels.Common.IPanelControl;
                    if (panellControl != null)
                    {
                        SetValueNotSetIndicator(panellControl, false, true);
                    }
                }
            }
        }

        /// <summary>
        /// Applies SetValueNotSetIndicator to each IPanelControl in the collection. Deeper levels
        /// are reached because SetValueNotSetIndicator calls back here with the control's own
        /// children.
        /// </summary>
        private void SetValueNotSetIndicatorForAllControls(System.Windows.Forms.Control.ControlCollection controls, bool fromSymbol, bool toSet)
        {
            foreach (Control childControl in controls)
            {
                JaldaNex.Panels.Common.IPanelControl panelControl = childControl as JaldaNex.Panels.Common.IPanelControl;
                if (panelControl != null)
                {
                    SetValueNotSetIndicator(panelControl, fromSymbol, toSet);
                }
            }
        }

        /// <summary>
        /// This only acts while ShowValueNotSetIndicators is true and the control has a "Symbol"
        /// configuration. With fromSymbol false, the icon is added when toSet is true and removed
        /// otherwise. With fromSymbol true, toSet is ignored and the runtime symbol's
        /// ValueNotSetIndicator decides; nothing happens without a runtime symbol.
        /// </summary>
        private void SetValueNotSetIndicator(JaldaNex.Panels.Common.IPanelControl control, bool fromSymbol, bool toSet)
        {
            JaldaNex.Panels.Common.ISymbolControl controlAsSymbolControl = control as JaldaNex.Panels.Common.ISymbolControl;

            bool ctrlHasSymbol = false;

            // Controls without a "Symbol" configuration never get an icon from here, but their
            // children are still visited.
            if (controlAsSymbolControl !=null)
            {
                if (controlAsSymbolControl.GetSymbolConfiguration("Symbol") != null)
                {
                    ctrlHasSymbol = true;
                }
            }
            if (ShowValueNotSetIndicators)
            {
                if (ctrlHasSymbol)
                {// if there is no symbol at all -> no symbol old value
                    if (fromSymbol == false)
                    {
                        if (toSet)
                        {
                            AddControlValueNotSetIndicatorProvider(control);
                        }
                        else
                        {
                            RemoveControlValueNotSetIndicatorProvider(control);
                        }
                    }
                    else if (control != null)
                    {                       
                        JaldaNex.Panels.Common.Symbol symbol = GetRuntimeSymbol(controlAsSymbolControl);
                        if (symbol != null)
                        {
                            if (symbol.ValueNotSetIndicator)
                            {
                                AddControlValueNotSetIndicatorProvider(control);
                            }
                            else
                            {
                                RemoveControlValueNotSetIndicatorProvider(control);
                            }
                        }
                    }
                }
            }

            // This must be done independend from each other
            SetValueNotSetIndicatorForAllControls(((Control)control).Controls, fromSymbol, toSet);
        }
        #region Database Handling

        /// <summary>
        /// Executed on the event DatabaseDisconnect. Prepares the panel for a defined disconnect
        /// from the database.
        /// </summary>
        private void OnDatabaseDisconnect(object sender, EventArgs e)
        {
            // do not delete errors, because deinitialization errors are also set
            DisplayErrorProvider(false);
            // Icons are hidden before the errors are removed, because DisplayErrorProvider(false)
            // can only clear controls named by errors still in the list.
            RemoveSymbolAndControlErrors();

            IList<JaldaNex.Panels.Common.GeneralError> errors = m_PanelErrors;
            // dbChanged true keeps the transparency registration for the coming reconnect.
            DeinitializePanel(true, ref errors);

            // remove all remaining signale generator overlay icons
            if (m_SignalGeneratorService != null)
            {                
                // Drains all overlay icons. Each pass destroys every id of the first controller.
                // When its last id goes, DestroySignalGeneratorStateController removes it from the
                // list, and the loop ends once the list is empty.
                while (mSignalGeneratorStateController.Count > 0)
                {
                    foreach (int id in mSignalGeneratorStateController[0].UniqueIds_ReadOnly)
                    {
                        DestroySignalGeneratorStateController(mSignalGeneratorStateController[0], id);
                    }                    
                }
            }
        }

        /// <summary>
        /// Executed on the event DatabaseReconnect. Reinitializes the panel for a defined reconnect 
        /// from the database.
        /// </summary>
        private void OnDatabaseReconnect(object sender, EventArgs e)
        {
            IList<JaldaNex.Panels.Common.GeneralError> errors = m_PanelErrors;
            InitializePanel(ref errors, true);

            // A pending reload replaces the error display. The flag is cleared first, then the
            // panel control service reloads the file named by PanelFile.
            if (this.ReloadNecessary)
            {
                this.ReloadNecessary = false;
                ServiceContainer.Instance().PanelControlService.ReloadPanel(this.PanelFile);
            }
            else
            {
                // do not delete errors, because initialization errors are also set
                DisplayErrorProvider(true);
            }
        }

        /// <summary>
        /// Removes the symbol- and contol errors out the m_PanelError list.
        /// </summary>
        private void RemoveSymbolAndControlErrors()
        {
            // Matching errors are collected first and removed afterwards, because removing from a
            // List while enumerating it throws. GeneralError entries of other kinds stay.
            List<GeneralError> errorsToDelete = new List<GeneralError>(m_PanelErrors.Count);

            foreach (GeneralError error in m_PanelErrors)
            {
                if (error is JaldaNex.Panels.Common.SymbolError || error is JaldaNex.Panels.Common.ControlError)
                {
                    // remove error from list
                    errorsToDelete.Add(error);
                }
            }

            foreach (GeneralError error in errorsToDelete)
            {
                m_PanelErrors.Remove(error);
            }
        }
        #endregion


        #region Signal Generator Icon Functions
        /// <summary>
        /// updates the Visible state of all signal generator state controllers
        /// </summary>
        private void UpdateSignalGeneratorStateControllerVisible()
        {
            // Each entry is cast to SigGeneratorOverlayIcon. The list is filled only from
            // CreateOrUpdateSignalGeneratorStateController, which creates that type.
            foreach (ISignalGeneratorStateController sigStateControl in mSignalGeneratorStateController)
            {
                (sigStateControl as SigGeneratorOverlayIcon).Visible = m_ShowSignalGeneratorsInPanel;
            }
        }

        /// <summary>
        /// Destroys the signal generator state controller.
        /// </summary>        
        private void DestroySignalGeneratorStateController(ISignalGeneratorStateController stateController, int uniqueId)
        {
            // Only controllers that are user controls are handled. After the id is removed, the
            // icon leaves the list and its parent only when no ids remain, so one icon can serve
            // several generators.
            if (stateController != null && stateController is UserControl)
            {
                UserControl overlayIcon = stateController as UserControl;

                // remove overlay icon from the sig generator controller
                stateController.RemoveSigGenerator(uniqueId);

                // only remove overlayIcon if there are no more sig generators
                if (stateController.UniqueIds_ReadOnly.Count == 0)
                {
                    mSignalGeneratorStateController.Remove(stateController);
                    overlayIcon.Parent.Controls.Remove(overlayIcon);
                }
            }
        }


        /// <summary>
        /// One overlay icon per symbol control, so several generators on the same control share an
        /// icon. InitializePanel clears the map on each full run.
        /// </summary>
        Dictionary<JaldaNex.Panels.Common.ISymbolControl, SigGeneratorOverlayIcon> 
            mSymbolControl2OverlayIcon = new Dictionary<ISymbolControl, SigGeneratorOverlayIcon>();

        /// <summary>
        /// Creates the or update SignalGenerator state controller.
        /// </summary> 
        private JaldaNex.Panels.Common.ISignalGeneratorStateController CreateOrUpdateSignalGeneratorStateController(ISymbolControl control, 
                                                                                              string symbolName, int uniqueId, SignalGeneratorState state)
        {
            // No icon is made for a None state, or for symbol controls that are not user controls.
            if (control == null || state == SignalGeneratorState.None || !(control is UserControl))
            {
                return null;
            }
            
            UserControl userControl = control as UserControl;

            SigGeneratorOverlayIcon overlayIcon = null;
            // create a new state controller for the control you want to add an signalGenerator aka symbol

            if(!mSymbolControl2OverlayIcon.TryGetValue(control, out overlayIcon))
            {
                overlayIcon = new SigGeneratorOverlayIcon(m_SignalGeneratorService);
                mSymbolControl2OverlayIcon.Add(control, overlayIcon);
            }
            if (overlayIcon != null)
            {
                // The symbol is added to the icon, whether new or reused, before the icon is
                // positioned.
                overlayIcon.AddSymbol(symbolName, state, uniqueId);
                int pos_x;
                int pos_y;

                // calculate our icon position depending on the control position
                pos_x = userControl.Location.X  + userControl.Width - overlayIcon.Width;
                // The icon sits above the control's right edge. For a control at (100, 50) that is
                // 80 wide, and a 16 by 16 icon, it lands at (164, 34). A control at y 10 would
                // give -6, which the check below clamps to 0.
                pos_y = userControl.Location.Y - overlayIcon.Height;

                // check new position - and set it to our new calculated location
                if (pos_y < 0)
                {
                    pos_y = 0;
                }

                // check if we should display the overlay icon
                if (!m_ShowSignalGeneratorsInPanel)
                {
                    // A hidden icon is still created and attached, so switching
                    // ShowSignalGeneratorsInPanel on later only has to make it visible.
                    overlayIcon.Visible = false;
                }
                // attach the overlay icon to the control parent, so the control and overlay icon has access to the panel controls
                userControl.Parent.Controls.Add(overlayIcon);

                // update the overlay icon position to the new calculated value
                overlayIcon.Location = new System.Drawing.Point(pos_x, pos_y);

                // make sure the overlay icon is on top :-)
                overlayIcon.BringToFront();
            }
            // The icon is returned even when it already existed, and the caller's Contains check
            // keeps it from being listed twice.
            return overlayIcon;        
        }
        #endregion

        /// <summary>
        /// Intercepts WM_WINDOWPOSCHANGING, before a new size takes effect, and edits the proposed
        /// size in the WINDOWPOS structure that lParam points to.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Proportional panels keep mRatio fixed. Otherwise the ratio follows each accepted
            // size, unless Shift is held.
            bool changeRatio = !mIsProportional;
            // 70 is 0x46, the Win32 message id of WM_WINDOWPOSCHANGING.
            const int WM_WINDOWPOSCHANGING = 70;
            if (m.Msg == WM_WINDOWPOSCHANGING)
            {
                WINDOWPOS winPos = new WINDOWPOS();
                // The structure is copied out, edited, and written back with StructureToPtr, so
                // the system goes on with the edited size.
                winPos = (WINDOWPOS)Marshal.PtrToStructure(m.LParam, typeof(WINDOWPOS));
                if (mIsProportional)
                {
                    if (this.Width != winPos.cx)
                    {
                        // A changed width drags the height along: with mRatio 0.5, a proposed
                        // width of 400 gives a height of 200. A height-only change is not
                        // corrected in this branch.
                        winPos.cy = (int)(mRatio * winPos.cx);
                        Marshal.StructureToPtr(winPos, m.LParam, true);
                    }
                }
                else
                { // Holding the "Shift" key keeps the current aspect ratio
                    // Compared with ==, so only Shift alone counts; Shift combined with another
                    // modifier does not.
                    if (ModifierKeys == Keys.Shift)
                    {
                        changeRatio = false;
                        // only Width has changed
                        if (winPos.cx > this.Width || winPos.cx < this.Width)
                        {
                            // Width-only change, so the height follows. At 450 by 320 (ratio about
                            // 0.711), a new width of 600 gives (int)426.7 = 426. If both
                            // dimensions changed, neither branch edits the size.
                            if (winPos.cy == this.Height)
                            {
                                winPos.cy = (int)(mRatio * winPos.cx);
                                Marshal.StructureToPtr(winPos, m.LParam, true);
                            }
                        }
                        // only Height has changed
                        if (winPos.cy > this.Height || winPos.cy < this.Height)
                        {
                            if (winPos.cx == this.Width)
                            {
                                // Height-only change, so the width is the height divided by the
                                // ratio. A new height of 400 at ratio 0.711 gives (int)562.5 =
                                // 562.
                                winPos.cx = (int)(winPos.cy / mRatio);
                                Marshal.StructureToPtr(winPos, m.LParam, true);
                            }
                        }
                    }
                }
                if (changeRatio)
                {
                    // Multiplying by 1d makes the division floating point. A free resize to 500 by
                    // 250 stores 0.5.
                    mRatio = winPos.cy * 1d / winPos.cx;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Mirrors the Win32 WINDOWPOS layout field for field. C# structs use sequential layout by
        /// default, so Marshal can copy this one to and from lParam.
        /// </summary>
        private struct WINDOWPOS
        {
            public IntPtr hwnd;
            public IntPtr hwndInsertAfter;
            public int x;
            public int y;
            public int cx;
            public int cy;
            public uint flags;
        }

        /// <summary>
        /// <see cref="System.Windows.Forms.Control.OnEnabledChanged(EventArgs)"/>
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // In the designer the base handling is skipped, so EnabledChanged is not raised there.
            if (!this.DesignMode)
                base.OnEnabledChanged(e);
        }

        /// <summary>
        /// <see cref="System.Windows.Forms.Control.OnResize(EventArgs)"/>
        /// </summary>
        protected override void OnResize(EventArgs e)
        {            
            // Grid snapping applies only in the designer with the grid on, not while loading or
            // undoing, and not while Alt alone is held, which lets the user size freely.
            if (this.DesignMode && this.UsePanelSizeGrid && !mIsDeserializing && !this.IsUndo && ModifierKeys != Keys.Alt)
            {
                // Re-entry caused by the Size assignment below returns here without calling base.
                if (this.mBlockResize)
                {
                    return;
                }

                // Base runs before snapping, and the Size assignment then rounds each side down to
                // a grid multiple. With a 10 by 10 grid, 457 by 323 becomes 450 by 320.
                this.mBlockResize = true;
                base.OnResize(e);
                
                // Set panel proportional to grid                
                this.Size = new Size(this.Width - (this.Width % this.PanelSizeGrid.Width), this.Height - (this.Height % this.PanelSizeGrid.Height));
                
                this.mBlockResize = false;
            }
            else
            {
                base.OnResize(e);                
            }
        }

        // put width and height of panel to ribbon
        protected override void OnSizeChanged(EventArgs e)
        {
            // In the designer the new size is written back through WidthInRibbon and
            // HeightInRibbon. These open transactions and raise PropertyChanged, so the ribbon
            // shows the size; the values assigned equal the current ones.
            base.OnSizeChanged(e);
            if (this.DesignMode)
            {
                this.WidthInRibbon = this.Width;
                this.HeightInRibbon = this.Height;
            }
        }

        /// <summary>
        /// <see cref="System.Windows.Forms.Control.OnHelpRequested(System.Windows.Forms.HelpEventArgs)"/>
        /// </summary>
        protected override void OnHelpRequested(System.Windows.Forms.HelpEventArgs hevent)
        {
            // show help localized for CANape
            if (m_ApplicationService != null)
            {
                // An application service shows its own help and marks the event handled, so the
                // base handler does not run. Without one, base handles the request.
                m_ApplicationService.ShowHelp();
                hevent.Handled = true;
            }
            if (!hevent.Handled)
            {
                base.OnHelpRequested(hevent);
            }
        }

        /// <summary>
        /// Does nothing without a loaded image. Proportional mode is off while resizing so WndProc
        /// does not bend the height to the old ratio; as a result, WndProc stores the new size's
        /// ratio.
        /// </summary>
        internal void SetToImageSize()
        {
            if (this.BackgroundImage == null)
                return;
            bool oldIsPanelProportional = this.IsPanelProportional;
            this.IsPanelProportional = false;
            System.Drawing.Size newSize;
            System.ComponentModel.PropertyDescriptor pdSize;
            // Nothing is done without a loaded BackgroundImage; FitImageSizeEnabled only checks
            // that an image file name is set.
            newSize = new Size(this.BackgroundImage.Size.Width, this.BackgroundImage.Size.Height);
            // An undersized image grows to the minimum with its aspect kept, and integer division
            // rounds down. With a minimum of 100 by 100, a 50 by 300 image first becomes 100 by
            // 600.
            if (newSize.Width < CommonConst.cPanelMinimumSize.Width)
            {
                newSize = new Size(CommonConst.cPanelMinimumSize.Width,
                                   CommonConst.cPanelMinimumSize.Width * newSize.Height / newSize.Width);
            }
            // The height check works on the result of the width check. With that minimum, a 300 by
            // 40 image becomes 750 by 100.
            if (newSize.Height < CommonConst.cPanelMinimumSize.Height)
            {
                newSize = new Size(CommonConst.cPanelMinimumSize.Height * newSize.Width / newSize.Height,
                                    CommonConst.cPanelMinimumSize.Height);
            }
            // The size is set through its PropertyDescriptor so the designer sees a regular
            // property change. If no descriptor is found, the size stays unchanged.
            pdSize = TypeDescriptor.GetProperties(this)["Size"];
            if (pdSize != null)
            {
                pdSize.SetValue(this, newSize);
            }
            this.IsPanelProportional = oldIsPanelProportional;
        }

        #region Serializing/Deserializing

        #region Transaction

        internal System.ComponentModel.Design.DesignerTransaction StartTransaction(string transactionName)
        {
            // All three transaction helpers delegate to Transaction with this panel's Site and
            // DesignMode. Property setters pair StartTransaction with CommitTransaction around
            // each change.
            return Transaction.StartTransaction(this, this.Site, this.DesignMode, transactionName);
        }

        internal void CommitTransaction(System.ComponentModel.Design.DesignerTransaction dt)
        {
            Transaction.CommitTransaction(this, this.Site, this.DesignMode, dt);
        }

        internal void CancelTransaction(System.ComponentModel.Design.DesignerTransaction dt)
        {
            Transaction.CancelTransaction(this.DesignMode, dt);
        }

        #endregion

        /// <summary>
        /// The component last passed to Deserialize. Serialize copies its remaining properties into
        /// the output, so entries this class does not write itself survive a save.
        /// </summary>
        SerializationComponent mSerializationComponent = null;
        /// <summary>
        /// Properties that Serialize writes itself are first dropped from the stored component, so
        /// the final copy loop does not add them twice. This changes the stored set permanently.
        /// </summary>
        private void RemoveSerializationProperty(string name)
        {
            if (mSerializationComponent != null)
            {
                mSerializationComponent.Properties.Remove(name);
            }
        }

        public bool Serialize(SerializationComponent serializationComponent)
        {
            // success turns false on any failed value conversion, but all other properties are
            // still written.
            bool success = true;
            string valueAsString;
            JaldaNex.Panels.Common.SerializationProperties props = serializationComponent.Properties;
            // Always serialize backcolor and font
            RemoveSerializationProperty("BackColor");
            // Only non-default values are written. SystemColors.Control counts as the default
            // because Deserialize restores that color when BackColor is absent, so a round trip
            // keeps it.
            if (this.BackColor != SystemColors.Control)
            {
                if (SerializationComponent.Serialize(this.ControlBackColor, out valueAsString) == false)
                {
                    success = false;
                }
                else
                {
                    props.Add(new JaldaNex.Panels.Common.SerializationProperty("BackColor", valueAsString));
                }
            }
            // BorderStyle None is omitted, because Deserialize leaves the style unchanged when the
            // entry is missing.
            RemoveSerializationProperty("BorderStyle");
            if (this.BorderStyle != BorderStyle.None)
            {
                if (SerializationComponent.Serialize((Enum)this.ControlBorderStyle, out valueAsString) == false)
                {
                    success = false;
                }
                else
                {
                    props.Add(new JaldaNex.Panels.Common.SerializationProperty("BorderStyle", valueAsString));
                }
            }
            RemoveSerializationProperty("ImageFileName");
            // The path is written in the form GetPath returns, not the absolute one. An unset or
            // empty path writes nothing.
            if (mImageFile != null
             && mImageFile.GetPath() != "")
            {
                props.Add(new JaldaNex.Panels.Common.SerializationProperty("ImageFileName", mImageFile.GetPath()));
            }
            // IsProportional is written only when true. Deserialize leaves the field unchanged
            // when the entry is absent.
            RemoveSerializationProperty("IsProportional");
            if (mIsProportional == true)
            {
                if (SerializationComponent.Serialize(mIsProportional, out valueAsString) == false)
                {
                    success = false;
                }
                else
                {
                    props.Add(new JaldaNex.Panels.Common.SerializationProperty("IsProportional", valueAsString));
                }
            }
            // Remaining deserialized entries, such as Font and ForeColor, are appended unchanged.
            // Without an earlier Deserialize, nothing is appended.
            if (mSerializationComponent != null)
            {
                JaldaNex.Panels.Common.SerializationProperties serializationProperties = mSerializationComponent.Properties;
                foreach (JaldaNex.Panels.Common.SerializationProperty serializationProperty in serializationProperties)
                {
                    props.Add(serializationProperty);
                }
            }
            return success;
        }

        public bool Deserialize(SerializationComponent serializationComponent)
        {
            bool success = true;
            Enum enumVal = null;
            // Kept so that Serialize can pass the leftover properties through.
            this.mSerializationComponent = serializationComponent;

            JaldaNex.Panels.Common.SerializationProperties props = serializationComponent.Properties;
            JaldaNex.Panels.Common.SerializationProperty prop = props["BorderStyle"];
            if (prop != null)
            {
                enumVal = SerializationComponent.Deserialize(prop.Value, typeof(System.Windows.Forms.BorderStyle));
                if (enumVal != null)
                {
                    // Goes through ControlBorderStyle, so in design mode a designer transaction
                    // and PropertyChanged accompany the load.
                    this.ControlBorderStyle = (System.Windows.Forms.BorderStyle)enumVal;
                }
            }
            prop = props["BackColor"];
            if (prop != null)
            {
                Color color;
                // A failed color conversion marks failure and keeps the current color, and
                // Transparent is skipped as in ControlBackColor. A missing entry resets to
                // SystemColors.Control, the value Serialize omits.
                if (SerializationComponent.Deserialize(prop.Value, out color) == false)
                    success = false;
                else if (color != Color.Transparent)
                {
                    ControlBackColor = color;
                }
            }
            else
            {
                this.BackColor = SystemColors.Control;
            }
            prop = props["Font"];
            if (prop != null)
            {
                Font font;
                if (SerializationComponent.Deserialize(prop.Value, out font) == false)
                    success = false;
                else
                {
                    this.Font = font;
                }
            }
            prop = props["ForeColor"];
            if (prop != null)
            {
                Color foreColor;
                if (SerializationComponent.Deserialize(prop.Value, out foreColor) == false)
                    success = false;
                else
                {
                    this.ForeColor = foreColor;
                }
            }
            prop = props["ImageFileName"];
            if (prop != null)
            {
                string error = "";
                if (this.mImageFile == null)
                    this.mImageFile = new RelativePath(this);
                // SetPath stores the path in its saved form, and its error text is not checked.
                // The old image is disposed before the new one loads, so no stale bitmap remains
                // if loading fails.
                this.mImageFile.SetPath(prop.Value, out error);

                if (this.BackgroundImage != null)
                {
                    this.BackgroundImage.Dispose();
                    this.BackgroundImage = null;
                }
                try
                {
                    Image image = Image.FromFile(this.mImageFile.GetAbsolutePath());
                    this.BackgroundImage = image;
                }
                catch (System.IO.FileNotFoundException exc)
                {
                    // Load failures never throw here. In the designer they show as a warning icon
                    // on the panel itself; at run time the panel simply has no image.
                    if (this.DesignMode)
                    {
                        Control err = this;
                        this.m_WarningProvider.SetError(err, string.Format(JaldaNex.Panels.Design.Properties.StringResources.ErrorImageNotFound, exc.Message));
                    }
                }
                catch (Exception exc)
                {
                    if (this.DesignMode)
                    {
                        Control err = this;
                        this.m_WarningProvider.SetError(err, string.Format(JaldaNex.Panels.Design.Properties.StringResources.ErrorCantLoadImage, exc.Message));
                    }
                }
            }
            prop = props["IsProportional"];
            if (prop != null)
            {
                bool isPropResult;
                if (SerializationComponent.Deserialize(prop.Value, out isPropResult) == false)
                    success = false;
                else
                    this.mIsProportional = isPropResult;
                // The ratio is refreshed from the current size whenever the entry exists, even if
                // its value failed to convert.
                this.mRatio = this.Height * 1d / this.Width;
            }
            // The rename flag ends false after loading, whatever set it earlier.
            this.mPanelNameChanged = false;
            return success;
        }

        #endregion

        #region IRibbonProperty

        /// <summary>
        /// The ribbon name maps to PanelName, so changes run through its transaction and raise
        /// PanelNameUpdated.
        /// </summary>
        public string PanelControlName
        {
            get
            {
                return this.PanelName;
            }
            set
            {
                this.PanelName = value;
            }
        }

        public string PanelControlNameHint
        {
            get { return JaldaNex.Panels.Design.Properties.StringResources.PanelNameDescription; }
        }

        public string SourceFilePath
        {
            get
            {
                return this.ImageFileName;
            }
            set
            {
                // The path is set through the property descriptor named DesignerImageFileName; if
                // no such property is found, the assignment is dropped. The getter reads
                // ImageFileName directly.
                PropertyDescriptor pd = TypeDescriptor.GetProperties(this)["DesignerImageFileName"];
                if (pd != null)
                {
                    pd.SetValue(this, value);
                }
            }
        }

        public string SourceFilePathHint
        {
            get { return JaldaNex.Panels.Design.Properties.StringResources.PanelImageDescription; }
        }

        public Color Color1
        {
            get
            {
                return ControlBackColor;
            }
            set
            {
                this.ControlBackColor = value;
            }
        }

        public string Color1Hint
        {
            get { return JaldaNex.Panels.Design.Properties.StringResources.ControlBackColorDescription; }
        }

        public string ControlBorderStyleHint
        {
            get { return JaldaNex.Panels.Design.Properties.StringResources.ControlBorderStyleDescription;}
        }

        public bool IsProportional
        {
            get { return IsPanelProportional; }
            set
            {
                // Likewise, the value is set through DesignerIsProportional, while the getter
                // reads the field directly.
                PropertyDescriptor pd = TypeDescriptor.GetProperties(this)["DesignerIsProportional"];
                if (pd != null)
                {
                    pd.SetValue(this, value);
                }
            }
        }

        public string IsProportionalHint
        {
            get { return JaldaNex.Panels.Design.Properties.StringResources.PanelIsProportionalDescription; }
        }

        public int WidthInRibbon
        {
            get { return this.Width; }
            set
            {
                // Every assignment opens a transaction and notifies, even for an unchanged width.
                // On a proportional panel, WndProc may also adjust the height.
                DesignerTransaction tr = this.StartTransaction("Panel Width");
                this.Width = value;
                this.CommitTransaction(tr);
                NotifyPropertyChanged("");
            }
        }

        public string WidthHint
        {
            get { return JaldaNex.Panels.Design.Properties.StringResources.WidthDescription; }
        }

        public int HeightInRibbon
        {
            get { return this.Height; }
            set
            {
                DesignerTransaction tr = this.StartTransaction("Panel Height");
                this.Height = value;
                this.CommitTransaction(tr);
                NotifyPropertyChanged("");
            }
        }

        public string HeightHint
        {
            get { return JaldaNex.Panels.Design.Properties.StringResources.HeightDescription; }
        }

        public void FitImageSize()
        {
            this.SetToImageSize();
        }

        public string FitImageSizeHint
        {
            get { return JaldaNex.Panels.Design.Properties.StringResources.VerbFitImageSizeDescription; }
        }

        /// <summary>
        /// True whenever a file name is set, even if the image failed to load. In that case
        /// SetToImageSize does nothing.
        /// </summary>
        public bool FitImageSizeEnabled
        {
            get
            {
                if (String.IsNullOrEmpty(ImageFileName) == false)
                    return true;
                return false;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string propertyName = "")
        {
            // Raised only in design mode; at run time property changes are never announced.
            if (this.DesignMode && this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Designer Code...

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The icons of the four providers are disposed explicitly before components, the
            // container the providers were created in, is disposed.
            if (disposing)
            {
                m_ErrorProvider.Icon.Dispose();
                m_WarningProvider.Icon.Dispose();
                m_ValueNotSetIndicatorProvider.Icon.Dispose();
                m_PendingStateProvider.Icon.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generierter Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Panel));
            this.m_SignalTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.m_EnvVarTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.m_SysVarTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.m_DiagParamTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.m_WarningProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_ValueNotSetIndicatorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_PendingStateProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_LabelToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_ServiceParamToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_MultiSymbolTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.m_FunctionBusTooltip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ValueNotSetIndicatorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PendingStateProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_SignalTooltip
            // 
            this.m_SignalTooltip.ShowAlways = true;
            this.m_SignalTooltip.ToolTipTitle = "Signal";
            this.m_SignalTooltip.Popup += new System.Windows.Forms.PopupEventHandler(this.tooltip_Popup);
            // 
            // m_EnvVarTooltip
            // 
            this.m_EnvVarTooltip.ShowAlways = true;
            this.m_EnvVarTooltip.ToolTipTitle = "Environment Variable";
            this.m_EnvVarTooltip.Popup += new System.Windows.Forms.PopupEventHandler(this.tooltip_Popup);
            // 
            // m_SysVarTooltip
            // 
            this.m_SysVarTooltip.ShowAlways = true;
            this.m_SysVarTooltip.ToolTipTitle = "System Variable";
            this.m_SysVarTooltip.Popup += new System.Windows.Forms.PopupEventHandler(this.tooltip_Popup);
            // 
            // m_DiagParamTooltip
            // 
            this.m_DiagParamTooltip.ShowAlways = true;
            this.m_DiagParamTooltip.ToolTipTitle = "Diagnostic Parameter";
            this.m_DiagParamTooltip.Popup += new System.Windows.Forms.PopupEventHandler(this.tooltip_Popup);
            // 
            // m_WarningProvider
            // 
            this.m_WarningProvider.ContainerControl = this;
            this.m_WarningProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_WarningProvider.Icon")));
            // 
            // m_ErrorProvider
            // 
            this.m_ErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.m_ErrorProvider.ContainerControl = this;
            this.m_ErrorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_ErrorProvider.Icon")));
            // 
            // m_ValueNotSetIndicatorProvider
            // 
            this.m_ValueNotSetIndicatorProvider.ContainerControl = this;
            this.m_ValueNotSetIndicatorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_ValueNotSetIndicatorProvider.Icon")));
            // 
            // m_PendingStateProvider
            // 
            this.m_PendingStateProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.m_PendingStateProvider.ContainerControl = this;
            this.m_PendingStateProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_PendingStateProvider.Icon")));
            // 
            // m_LabelToolTip
            // 
            this.m_LabelToolTip.ShowAlways = true;
            this.m_LabelToolTip.ToolTipTitle = "Label";
            this.m_LabelToolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.tooltip_Popup);
            // 
            // m_ServiceParamToolTip
            // 
            this.m_ServiceParamToolTip.ShowAlways = true;
            this.m_ServiceParamToolTip.ToolTipTitle = "Service Signal";
            this.m_ServiceParamToolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.tooltip_Popup);
            // 
            // m_MultiSymbolTooltip
            // 
            this.m_MultiSymbolTooltip.ShowAlways = true;
            // 
            // m_FunctionBusTooltip
            // 
            this.m_FunctionBusTooltip.ShowAlways = true;
            this.m_FunctionBusTooltip.ToolTipTitle = "Communication Object Value";
            // 
            // Panel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "Panel";
            this.Size = new System.Drawing.Size(450, 320);
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ValueNotSetIndicatorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PendingStateProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Private fields

        // Error
        private System.Windows.Forms.ToolTip m_SignalTooltip;
        /// <summary>
        /// ShowControlTooltip chooses among these typed tooltips by symbol type, and
        /// ShowSymbolTooltips switches their Active flags together.
        /// </summary>
        private System.Windows.Forms.ToolTip m_EnvVarTooltip;
        private System.Windows.Forms.ToolTip m_SysVarTooltip;
        private System.Windows.Forms.ToolTip m_DiagParamTooltip;
        /// <summary>
        /// Four separate providers keep error, warning, value-not-set and pending icons
        /// independent, so one control can show several at once.
        /// </summary>
        private System.Windows.Forms.ErrorProvider m_WarningProvider;
        private System.Windows.Forms.ErrorProvider m_ErrorProvider;
        private System.Windows.Forms.ErrorProvider m_ValueNotSetIndicatorProvider;
        private System.Windows.Forms.ErrorProvider m_PendingStateProvider;
        private System.Windows.Forms.ToolTip m_LabelToolTip;
        private System.Windows.Forms.ToolTip m_ServiceParamToolTip;
        
        /// <summary>
        /// The multi-symbol tooltip has no title and no Popup handler, so its text is never
        /// refreshed when it opens.
        /// </summary>
        private System.Windows.Forms.ToolTip m_MultiSymbolTooltip;
        private System.Windows.Forms.ToolTip m_FunctionBusTooltip;

        #endregion

        /// <summary>
        /// <see cref="System.Drawing.Graphics.ScaleTransform(float, float)"/>
        /// </summary>
        public System.Drawing.SizeF ScaleFactor
        {
            // Fixed at construction from AutoScaleDimensions and never recomputed.
            get
            {
                return this.mScaleFactor;
            }
        }
        #endregion
    }
}
