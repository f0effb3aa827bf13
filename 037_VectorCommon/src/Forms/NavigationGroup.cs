/*
 * Builds a collapsible group of vertically stacked buttons: an expandable panel with a title bar
 * that holds a button panel. The control's height follows the buttons. It is re-measured on Load,
 * and in design mode also whenever an item is added, removed or renamed. A caller with limited
 * space can pass a height limit so a tall list scrolls. Expand events from the inner panel are
 * raised again with this control as sender. Up and Down keys are passed to the owning
 * configuration dialog, and focus entering the group goes to its buttons.
 */
namespace Vector.Common.Forms
{
#pragma warning disable 1591
    [System.ComponentModel.Designer(typeof(ConfigurationItemPanelDesigner))]
    public partial class NavigationGroup : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Группа кнопок вертикального меню
        /// </summary>
        public NavigationGroup()
        {
            // Skips the shared colour-scheme setup in the designer and applies it only at run
            // time.
            InitializeComponent();
            if (!this.DesignMode)
                Vector.Common.DotNetBar.DotNetBarGeneralService.CustomizeColorScheme(mExpandablePanel.ColorScheme);
        }

        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        internal DevComponents.DotNetBar.ItemPanel ButtonGroup => mButtonGroup;

        internal bool Expanded {
            get {
                return mExpandablePanel.Expanded;
            }
            set
            {
                mExpandablePanel.Expanded=value;
            }
        }

        /// <summary>
        /// Optional owner that receives Up/Down key navigation; while it is null those keys are
        /// ignored here.
        /// </summary>
        internal ConfigurationDialogBaseForm ConfigurationDialog { get; set; }

        /// <summary>
        /// Событие после смены состояния группы с ручным управлением
        /// </summary>
        public event DevComponents.DotNetBar.ExpandChangeEventHandler ExpandedChanged;
        /// <summary>
        /// Событие перед сменой состояния группы с ручным управлением
        /// </summary>
        public event DevComponents.DotNetBar.ExpandChangeEventHandler ExpandedChanging;

        /// <summary>
        /// Keeps the outer control the same size as the inner panel, so a resize of the panel also
        /// resizes the group in its parent's layout.
        /// </summary>
        private void mExpandablePanel_SizeChanged(object sender, System.EventArgs e)
        {
            Size = mExpandablePanel.Size;
        }

        /// <summary>
        /// Lets the button panel size itself to its items, then makes the panel height equal the
        /// buttons plus the title bar, with no height limit.
        /// </summary>
        internal void ResetSize()
        {
            mButtonGroup.AutoSize = true;
            mButtonGroup.RecalcLayout();
            mExpandablePanel.Size=new System.Drawing.Size(mExpandablePanel.Width, mButtonGroup.Height + mExpandablePanel.TitleHeight);
            Size = mExpandablePanel.Size;
            Invalidate();
        }

        /// <summary>
        /// Fits the group into maxHeight when it is expanded; a collapsed group is left at its
        /// current size.
        /// </summary>
        internal void ResetSize(int maxHeight)
        {
            if (!mExpandablePanel.Expanded)
                return;
            mButtonGroup.AutoSize=true;
            mButtonGroup.AutoScroll = false;
            mButtonGroup.RecalcLayout();
            // Space left for buttons below the title, but never less than one title height: with
            // TitleHeight 24, maxHeight 200 gives 176 and maxHeight 30 gives 24.
            int h = System.Math.Max(maxHeight - mExpandablePanel.TitleHeight, mExpandablePanel.TitleHeight);
            // If the buttons need more than the space left, their height is fixed at that space
            // and scrolling is turned on. With h 176 and buttons 300 high, the button area becomes
            // 176 high and scrolls.
            if (mButtonGroup.Height > h)
            {
                mButtonGroup.AutoSize = false;
                mButtonGroup.Size = new System.Drawing.Size(mButtonGroup.Width, h);
                mButtonGroup.AutoScroll = true;
            }
            // The panel becomes the title plus the smaller of button height and h: buttons 100
            // high with h 176 give 124, and buttons 300 high give 200.
            mExpandablePanel.Size = new System.Drawing.Size(mExpandablePanel.Width, System.Math.Min(mButtonGroup.Height, h) + mExpandablePanel.TitleHeight);
            Size = mExpandablePanel.Size;
            Invalidate();
        }

        internal void EnsureVisible(DevComponents.DotNetBar.ButtonItem button)
        {
            mButtonGroup.EnsureVisible(button);
        }

        /// <summary>
        /// Re-measures only in the designer, so edits to the item list show up right away there; at
        /// run time the size is set on Load or by the caller.
        /// </summary>
        private void ResetDesignSize()
        {
            if (this.DesignMode)
            {
                ResetSize();
                Invalidate();
            }
        }

        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        System.ComponentModel.Editor(typeof(Vector.Common.Forms.ConfigurationItemEditor), typeof(System.Drawing.Design.UITypeEditor)),
        System.ComponentModel.Category("Data")]
        public DevComponents.DotNetBar.SubItemsCollection Items => mButtonGroup.Items;

        private void mButtonGroup_ItemAdded(object sender, System.EventArgs e)
        {
            ResetDesignSize();
            // Styling is applied only when the sender is a ButtonItem; any other sender only
            // triggers the design-time resize.
            if (sender is DevComponents.DotNetBar.ButtonItem item)
            {
                item.ForeColor = System.Drawing.SystemColors.ControlText;
                item.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
                item.ImagePaddingVertical = 5;
            }
        }

        private void mButtonGroup_ItemRemoved(object sender, DevComponents.DotNetBar.ItemRemovedEventArgs e)
        {
            ResetDesignSize();
        }

        private void mButtonGroup_ItemTextChanged(object sender, System.EventArgs e)
        {
            ResetDesignSize();
        }

        private void NavigationGroup_Load(object sender, System.EventArgs e)
        {
            ResetSize();
        }

        private void mPanelInternal_ExpandedChanged(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
        {
            // Raises the event again with this control as sender, so subscribers never see the
            // inner panel.
            if (ExpandedChanged != null)
                ExpandedChanged(this, e);
            // A collapsed group is taken out of the tab order, and an expanded one is put back.
            TabStop=e.NewExpandedValue;
        }

        private void mPanelInternal_ExpandedChanging(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
        {
            if (ExpandedChanging != null)
                ExpandedChanging(this, e);
        }

        [System.ComponentModel.Localizable(true)]
        public string TitleText
        {
            get
            {
                return mExpandablePanel.TitleText;
            }
            set
            {
                mExpandablePanel.TitleText=value;
            }
        }

        private void mButtonGroup_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Down calls SelectPage(true) and Up calls SelectPage(false); other keys, or a missing
            // dialog, do nothing here.
            if(ConfigurationDialog!=null)
            {
                if(e.KeyCode == System.Windows.Forms.Keys.Up || e.KeyCode == System.Windows.Forms.Keys.Down)
                {
                    if(e.KeyCode == System.Windows.Forms.Keys.Down)
                    {
                        ConfigurationDialog.SelectPage(true);
                    }
                    else if(e.KeyCode == System.Windows.Forms.Keys.Up)
                    {
                        ConfigurationDialog.SelectPage(false);
                    }
                }
            }
        }

        private void mExpandablePanel_SystemColorsChanged(object sender, System.EventArgs e)
        {
            // Applies the custom colour scheme again after a system colour change, since that
            // change can reset the panel's colours.
            if (!this.DesignMode)
                Vector.Common.DotNetBar.DotNetBarGeneralService.CustomizeColorScheme(mExpandablePanel.ColorScheme);
        }

        internal void SetFocus()
        {
            // Calls Focus only when no button inside already has focus, so the current focused
            // button keeps it.
            if(!mButtonGroup.ContainsFocus)
            {
                mButtonGroup.Focus();
            }
        }

        /// <summary>
        /// Sends focus that enters the group, for example by Tab, straight to the button panel.
        /// </summary>
        private void NavigationGroup_Enter(object sender, System.EventArgs e)
        {
            SetFocus();
        }
    }
#pragma warning restore 1591
}
