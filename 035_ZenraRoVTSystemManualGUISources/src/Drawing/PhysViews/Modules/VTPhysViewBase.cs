/*
 * Draws a module's physical panel as the front view, the back view, or both side by side. The
 * constructor fixes the height, the width and the horizontal panel offsets from the view type.
 * CreateChildren has the subclass add its front and/or back children using those offsets, then
 * refreshes the labels. DrawInternal shifts the graphics by the same offsets before drawing each
 * panel and shifts back afterwards, so the children and the panel art stay aligned.
 */
using System.Drawing;
using System.Linq;

using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Properties;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
	public abstract class VTPhysViewBase : PhysView, ITooltipProvider
	{
		/// <summary>
		/// The back and front offsets stay 0 for a single Front or Back view and are set to 200 and
		/// -200 only in the combined layout.
		/// </summary>
		private readonly int mBackXOffset;
		private readonly string mDisplayName;
		private readonly int mFrontXOffset;
		private readonly string mParentModuleName;

		private readonly int mSelectedChannel;

		protected abstract void AddBackViewChildren(string parentModuleName, int selectedChannel, int xoffset);

		protected abstract void AddFrontViewChildren(string parentModuleName, int selectedChannel, int xoffset);

		protected VTPhysViewBase(string title, string parentModuleName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false)
			: base(title, selectedChannel, viewType, skipEmptyLabels)
		{
			// The tooltip text and the module name passed to the child builders both come from
			// parentModuleName.
			mDisplayName = parentModuleName;
			mParentModuleName = parentModuleName;
			mSelectedChannel = selectedChannel;

			BaseDimensions.Height = 820;

			// Any view type other than Front or Back, such as Both, gets a 500-wide canvas with
			// the front panel centred at x = -200 and the back panel at x = 200.
			switch (ViewType)
			{
				case ViewType.Front:
					BaseDimensions.Width = 120;
					break;
				case ViewType.Back:
					BaseDimensions.Width = 100;
					break;
				default:
					BaseDimensions.Width = 500;
					mFrontXOffset = -200;
					mBackXOffset = 200;
					break;
			}
		}

		/// <summary>
		/// The constructor does not build children, so this must be called after construction for
		/// the subclass overrides to run with the offsets chosen there.
		/// </summary>
		public void CreateChildren()
		{
			switch (ViewType)
			{
				case ViewType.Front:
					AddFrontViewChildren(mParentModuleName, mSelectedChannel, mFrontXOffset);
					break;
				case ViewType.Back:
					AddBackViewChildren(mParentModuleName, mSelectedChannel, mBackXOffset);
					break;
				default:
					AddFrontViewChildren(mParentModuleName, mSelectedChannel, mFrontXOffset);
					AddBackViewChildren(mParentModuleName, mSelectedChannel, mBackXOffset);
					break;
			}

			// Recalculate labels
			foreach (var label in Children.OfType<VTSLabel>())
			{
				// Only labels already in Children are refreshed here. Labels kept only in the
				// interactive list, such as empty ones skipped by AddInteractiveChild, are not
				// reached, unlike in RefreshLabels.
				label.Refresh();
			}
		}

		protected override void DrawInternal(IGraphics g)
		{
			// Each translation is undone right after drawing, so the other panel and the children
			// drawn later are not shifted. In the combined view the front panel covers x
			// -260..-140 and the back panel covers x 150..250.
			if (ViewType == ViewType.Front || ViewType == ViewType.Both)
			{
				g.TranslateTransform(mFrontXOffset, 0);
				DrawInternalFrontView(g);
				g.TranslateTransform(-mFrontXOffset, 0);
			}

			if (ViewType == ViewType.Back || ViewType == ViewType.Both)
			{
				g.TranslateTransform(mBackXOffset, 0);
				DrawInternalBackView(g);
				g.TranslateTransform(-mBackXOffset, 0);
			}
		}

		protected virtual void DrawInternalBackView(IGraphics g)
		{
			// Panel coordinates are centred on x = 0. The body is 100 by 740 from (-50, -370),
			// with a 25-high coloured title strip on top. The border is drawn last so the fills do
			// not cover it.
			g.FillRectangle(Toolbox.Brushes.ModuleBGBrush, new Rectangle(-50, -370, 100, 740));
			g.FillRectangle(Toolbox.Brushes.VectorRedBrush, new Rectangle(-50, -370, 100, 25));

			var moduleName = GeneralStrings.Back;
			// In the combined view the strip shows the generic back label, and Name appears on the
			// front panel instead.
			if (ViewType != ViewType.Both)
			{
				moduleName = Name;
			}
			g.DrawString(moduleName, Toolbox.Fonts.ModuleTitleFont, Toolbox.Brushes.TitleFontBrush, 0f, -356f, Toolbox.StringFormats.AlignCenterHV);

			g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-50, -370, 100, 740));
		}

		/// <summary>
		/// Uses the same layout as DrawInternalBackView and differs only in the brush used for the
		/// title strip.
		/// </summary>
		protected virtual void DrawInternalBackViewIBB(IGraphics g)
		{
			g.FillRectangle(Toolbox.Brushes.ModuleBGBrush, new Rectangle(-50, -370, 100, 740));
			g.FillRectangle(Toolbox.Brushes.IBBBlueBrush, new Rectangle(-50, -370, 100, 25));

			var moduleName = GeneralStrings.Back;
			if (ViewType != ViewType.Both)
			{
				moduleName = Name;
			}
			g.DrawString(moduleName, Toolbox.Fonts.ModuleTitleFont, Toolbox.Brushes.TitleFontBrush, 0f, -356f, Toolbox.StringFormats.AlignCenterHV);

			g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-50, -370, 100, 740));
		}

		protected virtual void DrawInternalFrontView(IGraphics g)
		{
			g.FillRectangle(Toolbox.Brushes.FrontPanelWhite, new Rectangle(-60, -370, 120, 740));
			g.DrawImage(Properties.Resources.Vector, new Rectangle(-58, -368, 116, 81));
			g.DrawString(Name, Toolbox.Fonts.MediumFont, Toolbox.Brushes.BlackBGBrush, 0f, -310f, Toolbox.StringFormats.AlignCenterHV);

			g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-60, -370, 120, 740));
		}

		/// <summary>
		/// Like DrawInternalFrontView, but with a different header image, and Name is right-aligned
		/// at x = 52, y = -324 instead of centred at y = -310.
		/// </summary>
		protected virtual void DrawInternalFrontViewIBB(IGraphics g)
		{
			g.FillRectangle(Toolbox.Brushes.FrontPanelWhite, new Rectangle(-60, -370, 120, 740));
			g.DrawImage(Properties.Resources.IBB, new Rectangle(-58, -368, 116, 81));
			g.DrawString(Name, Toolbox.Fonts.MediumFont, Toolbox.Brushes.BlackBGBrush, 52f, -324f, Toolbox.StringFormats.AlignRightH);

			g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-60, -370, 120, 740));
		}

		public string ToolTipText
		{
			get
			{
				return mDisplayName;
			}
		}
	}
}
