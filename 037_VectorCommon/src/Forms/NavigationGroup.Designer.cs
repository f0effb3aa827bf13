namespace Vector.Common.Forms
{
    public partial class NavigationGroup
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Выбрать, следует ли очищать управляемые ресурсы (true) или нет (false).
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.mExpandablePanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.mButtonGroup = new Vector.Common.Forms.ConfigurationItemPanel();
            this.mExpandablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mExpandablePanel
            // 
            this.mExpandablePanel.AntiAlias = false;
            this.mExpandablePanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mExpandablePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mExpandablePanel.Controls.Add(this.mButtonGroup);
            this.mExpandablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mExpandablePanel.ExpandOnTitleClick = true;
            this.mExpandablePanel.Location = new System.Drawing.Point(0, 0);
            this.mExpandablePanel.Name = "mExpandablePanel";
            this.mExpandablePanel.ShowFocusRectangle = true;
            this.mExpandablePanel.Size = new System.Drawing.Size(150, 150);
            this.mExpandablePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mExpandablePanel.Style.BackColor1.Color = System.Drawing.SystemColors.Window;
            this.mExpandablePanel.Style.BackColor2.Color = System.Drawing.SystemColors.Window;
            this.mExpandablePanel.Style.BorderColor.Color = System.Drawing.SystemColors.Window;
            this.mExpandablePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mExpandablePanel.Style.GradientAngle = 90;
            this.mExpandablePanel.TabIndex = 0;
            this.mExpandablePanel.TextDockConstrained = false;
            this.mExpandablePanel.TitleHeight = 24;
            // 
            // 
            // 
            this.mExpandablePanel.TitleStyle.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
            this.mExpandablePanel.TitleStyle.BackColor2.Color = System.Drawing.SystemColors.ControlLight;
            this.mExpandablePanel.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mExpandablePanel.TitleStyle.BorderColor.Color = System.Drawing.SystemColors.ControlLight;
            this.mExpandablePanel.TitleStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.mExpandablePanel.TitleStyle.GradientAngle = 90;
            this.mExpandablePanel.TitleStyle.MarginLeft = 2;
            this.mExpandablePanel.TitleStyleMouseDown.BorderColor.Color = System.Drawing.SystemColors.ControlLight;
            this.mExpandablePanel.TitleStyleMouseDown.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.mExpandablePanel.TitleStyleMouseOver.UseMnemonic = false;
            this.mExpandablePanel.TitleText = "Title Bar";
            this.mExpandablePanel.ExpandedChanging += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.mPanelInternal_ExpandedChanging);
            this.mExpandablePanel.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.mPanelInternal_ExpandedChanged);
            this.mExpandablePanel.SizeChanged += new System.EventHandler(this.mExpandablePanel_SizeChanged);
            this.mExpandablePanel.SystemColorsChanged += new System.EventHandler(this.mExpandablePanel_SystemColorsChanged);
            // 
            // mButtonGroup
            // 
            this.mButtonGroup.AntiAlias = false;
            this.mButtonGroup.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.mButtonGroup.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.mButtonGroup.BackgroundStyle.BorderColor = System.Drawing.Color.Transparent;
            this.mButtonGroup.BackgroundStyle.Class = "ItemPanel";
            this.mButtonGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mButtonGroup.ContainerControlProcessDialogKey = true;
            this.mButtonGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.mButtonGroup.FadeEffect = false;
            this.mButtonGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mButtonGroup.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.mButtonGroup.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.mButtonGroup.Location = new System.Drawing.Point(0, 24);
            this.mButtonGroup.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.mButtonGroup.Name = "mButtonGroup";
            this.mButtonGroup.Size = new System.Drawing.Size(150, 26);
            this.mButtonGroup.TabIndex = 1;
            this.mButtonGroup.TabStop = false;
            this.mButtonGroup.ItemRemoved += new DevComponents.DotNetBar.ItemControl.ItemRemovedEventHandler(this.mButtonGroup_ItemRemoved);
            this.mButtonGroup.ItemAdded += new System.EventHandler(this.mButtonGroup_ItemAdded);
            this.mButtonGroup.ItemTextChanged += new System.EventHandler(this.mButtonGroup_ItemTextChanged);
            this.mButtonGroup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mButtonGroup_KeyDown);
            // 
            // NavigationGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.mExpandablePanel);
            this.DoubleBuffered = true;
            this.Name = "NavigationGroup";
            this.Load += new System.EventHandler(this.NavigationGroup_Load);
            this.Enter += new System.EventHandler(this.NavigationGroup_Enter);
            this.mExpandablePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.ExpandablePanel mExpandablePanel;
        protected ConfigurationItemPanel mButtonGroup;
    }
}
