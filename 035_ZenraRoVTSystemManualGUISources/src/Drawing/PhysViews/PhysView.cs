/*
 * Provides the base for physical module views that draw their own background first and then their
 * children. The view's width grows with the labels attached to it. Interactive children are kept
 * in a list separate from the drawn Children: AddInteractiveChild records every child, but empty
 * labels are not drawn when SkipEmptyLabels is set. Label widths from that list feed Dimensions,
 * and RefreshLabels walks the list and nested views.
 */
using System.Collections.Generic;
using System.Drawing;

using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews
{
	public class PhysView : Drawable
	{
		private readonly List<IDrawable> mInteractiveChildren;
		private int mLabelSize;

		protected readonly int SelectedChannel;
		protected readonly bool SkipEmptyLabels;
		protected readonly PhysViewDrawingToolbox Toolbox;
		protected ViewType ViewType;

		/// <summary>
		/// Recomputed on every read and cached in mLabelSize. For example, a longest left label of
		/// 40 and a longest right label of 60 add 100 to the base width. Skipped empty labels still
		/// count because they stay in the interactive list.
		/// </summary>
		public override Size Dimensions
		{
			get
			{
				mLabelSize = GetLabelBasedExtraSize();
				return BaseDimensions + new Size(mLabelSize, 0);
			}
		}

		public Size DimensionsWithoutLabels
		{
			get
			{
				return BaseDimensions;
			}
		}

		protected PhysView(string channelName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false)
			: base(channelName, 0, 0)
		{
			mInteractiveChildren = new List<IDrawable>();
			SelectedChannel = selectedChannel;
			ViewType = viewType;
			SkipEmptyLabels = skipEmptyLabels;
			Toolbox = PhysViewDrawingToolbox.Instance;
		}

		protected void AddInteractiveChild(IDrawable child)
		{
			mInteractiveChildren.Add(child);

			// Empty labels are recorded but not added to Children, so they are neither drawn nor
			// hit-tested.
			if (SkipEmptyLabels && child is VTSLabel && ((VTSLabel)child).IsEmpty)
			{
				return;
			}

			AddChild(child);
			if (child is VTSLabel)
			{
				mLabelSize = GetLabelBasedExtraSize();
			}
		}

		public override void Draw(IGraphics g)
		{
			// The background is drawn first so that the children paint over it.
			DrawInternal(g);
			DrawChildren(g);
		}

		protected virtual void DrawInternal(IGraphics g)
		{
		}

		private int GetLabelBasedExtraSize()
		{
			return GetLongestRightLabelSize() + GetLongestLeftLabelSize();
		}

		/// <summary>
		/// Returns 0 when no left-aligned label exists; right alignment is checked the same way
		/// below.
		/// </summary>
		public int GetLongestLeftLabelSize()
		{
			var maxSize = 0;
			foreach (IDrawable d in mInteractiveChildren)
			{
				if (d is VTSLabel && !((VTSLabel)d).RightAligned && ((VTSLabel)d).TotalWidth > maxSize)
				{
					maxSize = ((VTSLabel)d).TotalWidth;
				}
			}
			return maxSize;
		}

		public int GetLongestRightLabelSize()
		{
			var maxSize = 0;
			foreach (IDrawable d in mInteractiveChildren)
			{
				if (d is VTSLabel && ((VTSLabel)d).RightAligned && ((VTSLabel)d).TotalWidth > maxSize)
				{
					maxSize = ((VTSLabel)d).TotalWidth;
				}
			}
			return maxSize;
		}

		public override IDrawable HitTest(int x, int y)
		{
			// Children receive coordinates relative to this view's Position. The first child in
			// order that reports a hit wins; otherwise the base test runs.
			foreach (var child in Children)
			{
				var result = child.HitTest(x - Position.X, y - Position.Y);
				if (result != null)
				{
					return result;
				}
			}

			return base.HitTest(x, y);
		}

		protected bool IsChannelActive(int activeChannelIndex, int actualChannelIndex)
		{
			// An active index of -2 matches every actual index.
			if (activeChannelIndex == actualChannelIndex)
			{
				return true;
			}
			else if (activeChannelIndex == -2)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public void RefreshLabels()
		{
			foreach (IDrawable child in mInteractiveChildren)
			{
				if (child is VTSLabel)
				{
					((VTSLabel)child).Refresh();
				}
			}

			// Nested PhysView children refresh their own labels recursively.
			foreach (IDrawable child in Children)
			{
				if (child is PhysView)
				{
					((PhysView)child).RefreshLabels();
				}
			}
		}
	}
}
