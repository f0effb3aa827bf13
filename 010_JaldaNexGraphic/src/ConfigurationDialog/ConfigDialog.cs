/*
 * A configuration dialog that hosts seven page controllers, each created with the dialog as its
 * host, so the pages read and write settings only through the Get/Set methods here. The
 * constructor snapshots the x-axis mode, signal groups, accuracy and marker-bar flag into working
 * fields that pages can change independently of their own data blocks. Whenever a page hands back
 * its block through a Set…Data method, that block is stored in mData and the relevant working
 * fields are written over it. This keeps values edited on one page in force when another page
 * saves. SelectedPage lets a caller choose the start page and later read back the page the user
 * left open.
 */
using System.Collections.Generic;
using System.Drawing;

using Vector.Common.Forms;
using JaldaNex.Graphic.GUI;

namespace JaldaNex.Graphic.ConfigurationDialog
{
	public class ConfigDialog : ConfigurationDialogBaseForm, ISignalsYAxisDataHost, IYAxisAppearanceDataHost, IXAxisDataHost, IXAxisModeDataHost, IDiagramDataHost, ILegendDataHost, IOptimizationDataHost, ICommonDataHost
	{
		#region private members

		ConfigurationDataNet mData;

		int mStartIndex;

		private IGraphicControlProxy mGraphicControlProxy;
		private ComponentWrapper mComponentWrapper;

		private EnumXAxisMode mXAxisMode;
		private List<SignalsGroupNet> mGroups = new List<SignalsGroupNet>();
		private EnumAccuracy mAccuracy;
		private bool mShowMarkerBar;

		#endregion


		/// <summary>
		/// The working fields are filled before InitializeComponent, so they are ready when the
		/// pages ask for them. Each group is rebuilt through the SignalsGroupNet constructor, which
		/// keeps mGroups in a separate list from the one held by mData.
		/// </summary>
		public ConfigDialog(IGraphicControlProxy graphicControlProxy, ConfigurationDataNet data, ComponentWrapper componentWrapper)
		{
			mData = data;
			mXAxisMode = mData.mXAxisModeData.XAxisMode;
			foreach (SignalsGroupNet group in mData.mSignalsYAxisData.Groups)
			{
				mGroups.Add(new SignalsGroupNet(group));
			}

			mAccuracy = mData.mOptimizationData.Accuracy;

			mShowMarkerBar = mData.mDiagramData.ShowMarkerBar;

			mGraphicControlProxy = graphicControlProxy;
			mComponentWrapper = componentWrapper;

			InitializeComponent();

			Font = new System.Drawing.Font("Microsoft Sans Serif", Font.Size, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// This runs after InitializeComponent has applied the designed size, so the dialog can
			// never be resized smaller than that layout.
			MinimumSize = this.Size;
			UpdateCaption();
		}


		#region ConfigurationDialogBaseForm members

		/// <summary>
		/// Buttons are paired with controllers in this order. The start page is picked from
		/// mStartIndex only after all seven are registered.
		/// </summary>
		protected override void InitializeConfigurationPages()
		{
			AddConfigurationPage(mBtnSignalsYAxis, new SignalsYAxisPageController(this));
			AddConfigurationPage(mBtnYAxisAppearance, new YAxisAppearancePageController(this));

			AddConfigurationPage(mBtnXAxis, new XAxisPageController(this));
			AddConfigurationPage(mBtnXAxisMode, new XAxisModePageController(this));

			AddConfigurationPage(mBtnDiagram, new DiagramPageController(this));
			AddConfigurationPage(mBtnLegend, new LegendPageController(this));

			AddConfigurationPage(mBtnOptimization, new OptimizationPageController(this));


			// An index outside 0..6 matches no case, so the selection that AddConfigurationPage
			// left in place stays as it is.
			SetSelectedPage(mStartIndex);
		}

		protected override void ShowHelp()
		{
			if (mComponentWrapper != null)
			{
				mComponentWrapper.ShowHelp(HelpID);
			}
		}

		#endregion


		#region other public members

		/// <summary>
		/// The setter only stores a start index, which is read once in
		/// InitializeConfigurationPages, so it has an effect only if assigned before the pages are
		/// built. The getter reports the button selected right now.
		/// </summary>
		internal int SelectedPage
		{
		  get
		  {
			return GetIndexOfSelectedPage();
		  }
		  set
		  {
			mStartIndex = value;
		  }
		}

		#endregion


		#region private helpers

		/// <summary>
		/// These indices do not follow the button order in the panel. For example, the x-axis mode
		/// button is fourth in the panel but has index 6. This mapping must stay in step with
		/// SetSelectedPage. If no button matches, the result is 0.
		/// </summary>
		private int GetIndexOfSelectedPage()
		{
			int index = 0;

			if (SelectedButton == mBtnSignalsYAxis)
			{
				index = 0;
			}
			else if (SelectedButton == mBtnYAxisAppearance)
			{
				index = 1;
			}
			else if (SelectedButton == mBtnXAxis)
			{
				index = 2;
			}
			else if (SelectedButton == mBtnDiagram)
			{
				index = 3;
			}
			else if (SelectedButton == mBtnLegend)
			{
				index = 4;
			}
			else if (SelectedButton == mBtnOptimization)
			{
				index = 5;
			}
			else if (SelectedButton == mBtnXAxisMode)
			{
				index = 6;
			}

			return index;
		}

		private void SetSelectedPage(int index)
		{
			switch (index)
			{
			case 0:
				SelectedButton = mBtnSignalsYAxis;
				break;
			case 1:
				SelectedButton = mBtnYAxisAppearance;
				break;
			case 2:
				SelectedButton = mBtnXAxis;
				break;
			case 3:
				SelectedButton = mBtnDiagram;
				break;
			case 4:
				SelectedButton = mBtnLegend;
				break;
			case 5:
				SelectedButton = mBtnOptimization;
				break;
			case 6:
				SelectedButton = mBtnXAxisMode;
				break;
			}
		}

		#endregion


		#region interfaces

		#region IXAxisModeDataHost
		public void SetXAxisMode(EnumXAxisMode mode)
		{
			mXAxisMode = mode;
		}

		public EnumXAxisMode GetXAxisMode()
		{
			return mXAxisMode;
		}

		/// <summary>
		/// The caption is the base configuration title, followed by " - " and the XY mode text when
		/// the working mode is eXYDisplay. The constructor calls this after setting mXAxisMode, and
		/// it has to be called again after SetXAxisMode for the title to change.
		/// </summary>
		public void UpdateCaption()
		{
			string cap = GlobalStringResources.GraphicConfiguration;
			if (mXAxisMode == EnumXAxisMode.eXYDisplay)
			{
				cap += " - " + GlobalStringResources.XYMode;
			}
			Text = cap;
		}

		#endregion IXAxisModeDataHost


		#region ISignalsYAxisDataHost
		/// <summary>
		/// This replaces the working list reference and does not copy it, so later changes the
		/// caller makes to that list are seen here too.
		/// </summary>
		public void SetGroups(List<SignalsGroupNet> groups)
		{
			mGroups = groups;
		}

		public List<SignalsGroupNet> GetGroups()
		{
			return mGroups;
		}
		#endregion ISignalsYAxisDataHost


		#region IOptimizationDataHost
		public void SetAccuracy(EnumAccuracy accuracy)
		{
			mAccuracy = accuracy;
		}

		public EnumAccuracy GetAccuracy()
		{
			return mAccuracy;
		}
		#endregion IOptimizationDataHost


		#region ICommonDataHost
		public void SetShowMarkerBar(bool showMarkerBar)
		{
			mShowMarkerBar = showMarkerBar;
		}

		public bool GetShowMarkerBar()
		{
			return mShowMarkerBar;
		}
		#endregion ICommonDataHost


		#region IHost members

		public void GetOptimizationData(out OptimizationDataNet data)
		{
			data = mData.mOptimizationData;
		}

		public void SetOptimizationData(OptimizationDataNet data)
		{
			mData.mOptimizationData = data;
			// The accuracy from the page's data block is overwritten by the working value, so a
			// choice made through SetAccuracy is what ends up in mData.
			mData.mOptimizationData.Accuracy = mAccuracy;
		}


		public void GetLegendData(out LegendDataNet data)
		{
			data = mData.mLegendData;
		}

		public void SetLegendData(LegendDataNet data)
		{
			mData.mLegendData = data;
		}


		public void GetYAxisAppearanceData(out YAxisAppearanceDataNet data)
		{
			data = mData.mYAxisAppearanceData;
		}

		public void SetYAxisAppearanceData(YAxisAppearanceDataNet data)
		{
			mData.mYAxisAppearanceData = data;
		}


		public void GetXAxisData(out XAxisDataNet data)
		{
			data = mData.mXAxisData;
		}

		public void SetXAxisData(XAxisDataNet data)
		{
			mData.mXAxisData = data;
		}


		public void GetXAxisModeData(out XAxisModeDataNet data)
		{
			data = mData.mXAxisModeData;
		}

		public void SetXAxisModeData(XAxisModeDataNet data)
		{
			mData.mXAxisModeData = data;
			// The mode page also pushes every shared working value, which means saving this page
			// alone still commits the groups, accuracy and marker-bar state.
			mData.mSignalsYAxisData.Groups.Clear();
			mData.mSignalsYAxisData.Groups.AddRange(mGroups);
			mData.mOptimizationData.Accuracy = mAccuracy;
			mData.mDiagramData.ShowMarkerBar = mShowMarkerBar;
			// Only applies when there is at least one group holding at least one signal.
			// In XY mode the first valid signal is forced active.
			if ((data.XAxisMode == EnumXAxisMode.eXYDisplay) && (mData.mSignalsYAxisData.Groups.Count > 0) && (mData.mSignalsYAxisData.Groups[0].Signals.Count > 0) && (mData.mSignalsYAxisData.Groups[0].Signals[0].Invalid == false))
			{
				mData.mSignalsYAxisData.Groups[0].Signals[0].Active = true;
			}
		}


		public void GetDiagramData(out DiagramDataNet data)
		{
			data = mData.mDiagramData;
		}

		public void SetDiagramData(DiagramDataNet data)
		{
			mData.mDiagramData = data;
			// The marker-bar flag is taken from the working field and not from the diagram block
			// passed in.
			mData.mDiagramData.ShowMarkerBar = mShowMarkerBar;
		}


		public void GetSignalsYAxisData(out SignalsYAxisDataNet data)
		{
			data = mData.mSignalsYAxisData;
		}

		public void SetSignalsYAxisData(SignalsYAxisDataNet data)
		{
			mData.mSignalsYAxisData = data;
			// Whatever groups the incoming block carried are dropped and replaced by the entries
			// of mGroups, so group edits go only through SetGroups.
			mData.mSignalsYAxisData.Groups.Clear();
			mData.mSignalsYAxisData.Groups.AddRange(mGroups);
		}

		public void ShowDiagramFontDialog()
		{
			// With no proxy present, the request is silently ignored.
			if (mGraphicControlProxy != null)
			{
				mGraphicControlProxy.ShowFontDialog(GraphicControlProxyForm.EditModel.eDiagram);
			}
		}

		public void ShowLegendFontDialog()
		{
			if (mGraphicControlProxy != null)
			{
				mGraphicControlProxy.ShowFontDialog(GraphicControlProxyForm.EditModel.eLegend);
			}
		}

		#endregion

		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigDialog));
			this.mBtnOptimization = new DevComponents.DotNetBar.ButtonItem();
			this.mBtnSignalsYAxis = new DevComponents.DotNetBar.ButtonItem();
			this.mBtnYAxisAppearance = new DevComponents.DotNetBar.ButtonItem();
			this.mBtnXAxis = new DevComponents.DotNetBar.ButtonItem();
			this.mBtnDiagram = new DevComponents.DotNetBar.ButtonItem();
			this.mBtnLegend = new DevComponents.DotNetBar.ButtonItem();
			this.mBtnXAxisMode = new DevComponents.DotNetBar.ButtonItem();
			this.mNavigationPanel.SuspendLayout();
			this.mNavigationArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// mButtonsPanel
			// 
			this.mButtonsPanel.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
			this.mButtonsPanel.BackgroundStyle.BorderColor = System.Drawing.SystemColors.Window;
			this.mButtonsPanel.BackgroundStyle.Class = "ItemPanel";
			this.mButtonsPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.mButtonsPanel.ColorScheme.ItemCheckedBackground = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(203)))), ((int)(((byte)(255)))));
			this.mButtonsPanel.ColorScheme.ItemCheckedBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(203)))), ((int)(((byte)(255)))));
			this.mButtonsPanel.ColorScheme.ItemCheckedBorder = System.Drawing.SystemColors.Highlight;
			this.mButtonsPanel.ColorScheme.ItemCheckedText = System.Drawing.SystemColors.HighlightText;
			this.mButtonsPanel.ColorScheme.ItemHotBackground = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
			this.mButtonsPanel.ColorScheme.ItemHotBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
			this.mButtonsPanel.ColorScheme.ItemHotBorder = System.Drawing.SystemColors.Highlight;
			this.mButtonsPanel.ColorScheme.ItemPressedBackground = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(203)))), ((int)(((byte)(255)))));
			this.mButtonsPanel.ColorScheme.ItemPressedBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(203)))), ((int)(((byte)(255)))));
			this.mButtonsPanel.ColorScheme.ItemPressedBorder = System.Drawing.SystemColors.Highlight;
			this.mButtonsPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mBtnSignalsYAxis,
            this.mBtnYAxisAppearance,
            this.mBtnXAxis,
            this.mBtnXAxisMode,
            this.mBtnDiagram,
            this.mBtnLegend,
            this.mBtnOptimization});
			resources.ApplyResources(this.mButtonsPanel, "mButtonsPanel");
			// 
			// mBtnOptimization
			// 
			this.mBtnOptimization.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.mBtnOptimization.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mBtnOptimization.ImagePaddingVertical = 5;
			this.mBtnOptimization.Name = "mBtnOptimization";
			resources.ApplyResources(this.mBtnOptimization, "mBtnOptimization");
			// 
			// mBtnSignalsYAxis
			// 
			this.mBtnSignalsYAxis.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.mBtnSignalsYAxis.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mBtnSignalsYAxis.ImagePaddingVertical = 5;
			this.mBtnSignalsYAxis.Name = "mBtnSignalsYAxis";
			resources.ApplyResources(this.mBtnSignalsYAxis, "mBtnSignalsYAxis");
			// 
			// mBtnYAxisAppearance
			// 
			this.mBtnYAxisAppearance.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.mBtnYAxisAppearance.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mBtnYAxisAppearance.ImagePaddingVertical = 5;
			this.mBtnYAxisAppearance.Name = "mBtnYAxisAppearance";
			resources.ApplyResources(this.mBtnYAxisAppearance, "mBtnYAxisAppearance");
			// 
			// mBtnXAxis
			// 
			this.mBtnXAxis.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.mBtnXAxis.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mBtnXAxis.ImagePaddingVertical = 5;
			this.mBtnXAxis.Name = "mBtnXAxis";
			resources.ApplyResources(this.mBtnXAxis, "mBtnXAxis");
			// 
			// mBtnDiagram
			// 
			this.mBtnDiagram.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.mBtnDiagram.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mBtnDiagram.ImagePaddingVertical = 5;
			this.mBtnDiagram.Name = "mBtnDiagram";
			resources.ApplyResources(this.mBtnDiagram, "mBtnDiagram");
			// 
			// mBtnLegend
			// 
			this.mBtnLegend.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.mBtnLegend.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mBtnLegend.ImagePaddingVertical = 5;
			this.mBtnLegend.Name = "mBtnLegend";
			resources.ApplyResources(this.mBtnLegend, "mBtnLegend");
			// 
			// mBtnXAxisMode
			// 
			this.mBtnXAxisMode.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.mBtnXAxisMode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mBtnXAxisMode.ImagePaddingVertical = 5;
			this.mBtnXAxisMode.Name = "mBtnXAxisMode";
			resources.ApplyResources(this.mBtnXAxisMode, "mBtnXAxisMode");
			// 
			// ConfigDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ConfigDialog";
			this.mNavigationPanel.ResumeLayout(false);
			this.mNavigationPanel.PerformLayout();
			this.mNavigationArea.ResumeLayout(false);
			this.mNavigationArea.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		#endregion

		private DevComponents.DotNetBar.ButtonItem mBtnOptimization;
		private DevComponents.DotNetBar.ButtonItem mBtnSignalsYAxis;
		private DevComponents.DotNetBar.ButtonItem mBtnYAxisAppearance;
		private DevComponents.DotNetBar.ButtonItem mBtnXAxis;
		private DevComponents.DotNetBar.ButtonItem mBtnDiagram;
		private DevComponents.DotNetBar.ButtonItem mBtnLegend;
		private DevComponents.DotNetBar.ButtonItem mBtnXAxisMode;
		private System.ComponentModel.IContainer components;

	}
}
