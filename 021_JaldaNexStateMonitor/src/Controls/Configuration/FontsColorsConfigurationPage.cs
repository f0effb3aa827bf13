/*
 * Lets the user edit the state view's grid line color, background color and grid line style, and
 * shows each change at once in a preview control. The constructor loads the current values from
 * the shared ComponentConfiguration into two color picker buttons and a style combo box, and then
 * hooks up the handlers that keep the preview in step. Nothing is written back to the
 * configuration until OnOK runs, so closing the page without calling it leaves the configuration
 * unchanged.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.GlobalIf;
using JaldaNex.StateMonitor.Resources;
using System.ComponentModel;
using JaldaNex.StateMonitor.Controls;
using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Utils;

namespace JaldaNex.StateMonitor.Controls.Configuration
{
	internal class FontsColorsConfigurationPage : UserControl
	{
		/// <summary>
		/// Configuration passed in by the owner; it is read in the constructor and written only by
		/// OnOK.
		/// </summary>
		private ComponentConfiguration mConfig;
        /// <summary>
        /// Every selectable grid style; the combo box is bound to it, so a combo index is also an
        /// index into this list.
        /// </summary>
        private BindingList<GridStypePresenter> mGridStyles;
		private IContainer components;
		private GroupBox groupBox3;
		internal StateViewSettingsPreviewControl mStateViewColorPreview;
		internal Button mButtonResetGridColor;
		internal Label label2;
		internal Label label3;
		internal Label label4;
		internal Button mButtonResetViewColor;
		private ComboBox mComboBoxGridStyle;
		private ColorPickerButton mColorPickerButtonBackColor;
		private ColorPickerButton mColorPickerButtonGridLines;

        internal FontsColorsConfigurationPage(ComponentConfiguration conf)
		{
			InitializeComponent();

			mConfig = conf;

            // GridStyle
            mGridStyles = new BindingList<GridStypePresenter>(GridStypePresenter.GetValues());
            mComboBoxGridStyle.DataSource = mGridStyles;
            // IndexOf depends on how GridStypePresenter defines equality; if the stored style is
            // not found it yields -1, which leaves the combo box with no selection.
            mComboBoxGridStyle.SelectedIndex = mGridStyles.IndexOf(new GridStypePresenter(mConfig.GridStyle));
            mColorPickerButtonGridLines.SelectedColor = mConfig.StateViewGridColor;
            mColorPickerButtonBackColor.SelectedColor = mConfig.StateViewBackColor;
            // Opens a color dialog that starts from the current grid color and offers both current
            // colors as custom colors. The preview is refreshed even when the dialog is cancelled,
            // in which case it simply shows the unchanged color again.
            this.mColorPickerButtonGridLines.Click += (sender, args) =>
            {
                ColorDialog dlg = new ColorDialog();
                dlg.Color = this.mColorPickerButtonGridLines.SelectedColor;
                dlg.CustomColors = new int[] { ColorTranslator.ToOle(mColorPickerButtonGridLines.SelectedColor), ColorTranslator.ToOle(mColorPickerButtonBackColor.SelectedColor) };
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.mColorPickerButtonGridLines.SelectedColor = dlg.Color;
                }
                this.mStateViewColorPreview.ForeColor = this.mColorPickerButtonGridLines.SelectedColor;
            };
            // Same flow as the grid color button, but for the background color and the preview's
            // BackColor.
            this.mColorPickerButtonBackColor.Click += (sender, args) =>
            {
                ColorDialog dlg = new ColorDialog();
                dlg.Color = this.mColorPickerButtonBackColor.SelectedColor;
                dlg.CustomColors = new int[] { ColorTranslator.ToOle(mColorPickerButtonGridLines.SelectedColor), ColorTranslator.ToOle(mColorPickerButtonBackColor.SelectedColor) };
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.mColorPickerButtonBackColor.SelectedColor = dlg.Color;
                }
                this.mStateViewColorPreview.BackColor = this.mColorPickerButtonBackColor.SelectedColor;
            };
			this.mStateViewColorPreview.ForeColor = mConfig.StateViewGridColor;
			this.mStateViewColorPreview.BackColor = mConfig.StateViewBackColor;
            // Subscribed only after the initial SelectedIndex is set, so that assignment does not
            // run the handler; the next line sets the preview's line style directly instead.
            this.mComboBoxGridStyle.SelectedIndexChanged += new System.EventHandler(this.mComboBoxGridStyle_SelectedIndexChanged);
			this.mButtonResetGridColor.Click += new EventHandler(mButtonResetGridColor_Click);
			this.mStateViewColorPreview.LineStyle = Converter.InternalDashStyle2SystemDashStyle(mConfig.GridStyle);
		}

        #region event handler
		/// <summary>
		/// Restores the default grid color in both the picker and the preview; the configuration
		/// keeps its old value until OnOK.
		/// </summary>
		void mButtonResetGridColor_Click(object sender, EventArgs e)
		{
			mColorPickerButtonGridLines.SelectedColor = ComponentConfiguration.DefaultStateViewGridColor;
			mStateViewColorPreview.ForeColor = ComponentConfiguration.DefaultStateViewGridColor;
		}

		/// <summary>
		/// Restores the default background color in both the picker and the preview; the
		/// configuration is not touched.
		/// </summary>
		private void mButtonResetViewColor_Click(object sender, EventArgs e)
		{
			mColorPickerButtonBackColor.SelectedColor = ComponentConfiguration.DefaultStateViewBackColor;
			mStateViewColorPreview.BackColor = ComponentConfiguration.DefaultStateViewBackColor;
		}

		private void mColorPickerButtonGridLines_SelectedColorChanged(object sender, EventArgs e)
		{
			mStateViewColorPreview.ForeColor = this.mColorPickerButtonGridLines.SelectedColor;
		}

		private void mColorPickerButtonBackColor_SelectedColorChanged(object sender, EventArgs e)
		{
			mStateViewColorPreview.BackColor = mColorPickerButtonBackColor.SelectedColor;
		}

        /// <summary>
        /// The range check skips the -1 index that the combo box reports when nothing is selected.
        /// </summary>
        private void mComboBoxGridStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mComboBoxGridStyle.SelectedIndex >= 0 && mComboBoxGridStyle.SelectedIndex < mGridStyles.Count)
            {
                mStateViewColorPreview.LineStyle = Converter.InternalDashStyle2SystemDashStyle(mGridStyles[mComboBoxGridStyle.SelectedIndex].Style);
            }
        }
        #endregion

		/// <summary>
		/// Copies both picker colors into the configuration. The grid style is copied only when a
		/// valid entry is selected, so with no selection the old style stays. The method always
		/// returns true.
		/// </summary>
		public bool OnOK()
		{
			mConfig.StateViewGridColor = mColorPickerButtonGridLines.SelectedColor;
			mConfig.StateViewBackColor = mColorPickerButtonBackColor.SelectedColor;
            if (mComboBoxGridStyle.SelectedIndex >= 0 && mComboBoxGridStyle.SelectedIndex < mGridStyles.Count)
            {
                mConfig.GridStyle = mGridStyles[mComboBoxGridStyle.SelectedIndex].Style;
            }
			return true;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. The preview's white back color, gray fore color and dashed style set
        /// here are replaced by the configured values in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontsColorsConfigurationPage));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.mComboBoxGridStyle = new System.Windows.Forms.ComboBox();
            this.mButtonResetViewColor = new System.Windows.Forms.Button();
            this.mButtonResetGridColor = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.mColorPickerButtonBackColor = new ColorPickerButton();
            this.mColorPickerButtonGridLines = new ColorPickerButton();
            this.mStateViewColorPreview = new StateViewSettingsPreviewControl();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.mColorPickerButtonBackColor);
            this.groupBox3.Controls.Add(this.mColorPickerButtonGridLines);
            this.groupBox3.Controls.Add(this.mComboBoxGridStyle);
            this.groupBox3.Controls.Add(this.mButtonResetViewColor);
            this.groupBox3.Controls.Add(this.mStateViewColorPreview);
            this.groupBox3.Controls.Add(this.mButtonResetGridColor);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // mComboBoxGridStyle
            // 
            this.mComboBoxGridStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComboBoxGridStyle.FormattingEnabled = true;
            resources.ApplyResources(this.mComboBoxGridStyle, "mComboBoxGridStyle");
            this.mComboBoxGridStyle.Name = "mComboBoxGridStyle";
            // 
            // mButtonResetViewColor
            // 
            resources.ApplyResources(this.mButtonResetViewColor, "mButtonResetViewColor");
            this.mButtonResetViewColor.Name = "mButtonResetViewColor";
            this.mButtonResetViewColor.UseVisualStyleBackColor = true;
            this.mButtonResetViewColor.Click += new System.EventHandler(this.mButtonResetViewColor_Click);
            // 
            // mButtonResetGridColor
            // 
            resources.ApplyResources(this.mButtonResetGridColor, "mButtonResetGridColor");
            this.mButtonResetGridColor.Name = "mButtonResetGridColor";
            this.mButtonResetGridColor.UseVisualStyleBackColor = true;
            this.mButtonResetGridColor.Click += new System.EventHandler(this.mButtonResetGridColor_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // mColorPickerButtonBackColor
            // 
            resources.ApplyResources(this.mColorPickerButtonBackColor, "mColorPickerButtonBackColor");
            this.mColorPickerButtonBackColor.Name = "mColorPickerButtonBackColor";
            this.mColorPickerButtonBackColor.SelectedColor = System.Drawing.Color.Empty;
            this.mColorPickerButtonBackColor.UseVisualStyleBackColor = true;
            // 
            // mColorPickerButtonGridLines
            // 
            resources.ApplyResources(this.mColorPickerButtonGridLines, "mColorPickerButtonGridLines");
            this.mColorPickerButtonGridLines.Name = "mColorPickerButtonGridLines";
            this.mColorPickerButtonGridLines.SelectedColor = System.Drawing.Color.Empty;
            this.mColorPickerButtonGridLines.UseVisualStyleBackColor = true;
            // 
            // mStateViewColorPreview
            // 
            this.mStateViewColorPreview.BackColor = System.Drawing.Color.White;
            this.mStateViewColorPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mStateViewColorPreview.ForeColor = System.Drawing.Color.Gray;
            this.mStateViewColorPreview.LinesCount = 5;
            this.mStateViewColorPreview.LineStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            resources.ApplyResources(this.mStateViewColorPreview, "mStateViewColorPreview");
            this.mStateViewColorPreview.Name = "mStateViewColorPreview";
            this.mStateViewColorPreview.TabStop = false;
            // 
            // FontsColorsConfigurationPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox3);
            this.Name = "FontsColorsConfigurationPage";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
	}
}
