using System;
using System.Linq;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;
using W = System.Windows;
using System.Windows.Media;
using WM = System.Windows.Media;
using D = System.Drawing;
using DM = System.Drawing.Drawing2D;
using Color = System.Drawing.Color;
namespace JaldaNex.StateMonitor.Graphics
{
    // Represents the grid in the diagram
    internal class XGrid : XAxis
    {


		// Members
		private const int cGridColorAlpha = 180;
		private bool mUseDashedLines = false;
        private bool mIsVisible = false;

		// Creates a new instance of the XGrid class
		public XGrid(JaldaNex.StateMonitor.Component.StateMonitorComponent component)
		{
			mComp = component;
			MainTickDuration = 10L;

            // add a scene for the grid
            mScene = mComp.SceneFactory.CreateScene(mComp.LayoutManager.WorldSection.DeepCopy(), 999);
            // Runs before the grid is added or subscribed, so the new scene already has the grid's
            // fixed header offset and height.
            OnWorldSectionChanged(this, null); // correct range offset and lengths
            mScene.Background.BackgroundColor = Color.Transparent;

            // Adds the grid to the scene and subscribes to world section changes only when
            // ShowGrid is set, so a hidden grid does not follow zoom or scroll.
            ApplyConfiguration();

			// Calculate time interval
			CalcTimeIntBetwTwoMainTicks();

            Repaint();
		}

		/// <summary>
		/// Sets the currently active configuration.
		/// </summary>
		public override void ApplyConfiguration()
		{
			// Set up grid specific configuration values
			mScene.Background.DefaultLineColor = Color.FromArgb(cGridColorAlpha, mComp.Configuration.StateViewGridColor);
			mUseDashedLines = mComp.Configuration.GridStyle == JaldaNex.StateMonitor.Component.ComponentConfiguration.GridLineStyle.Dash;

            // add/remove the grid from the scene to activate/deactivate it
            if (mComp.Configuration.ShowGrid && !mIsVisible)
            {
                // mIsVisible guards both branches, so repeated calls never add the grid twice or
                // subscribe the handler twice.
                mScene.AddItem(this);
                mIsVisible = true;
                mComp.LayoutManager.WorldSection.ScreenRectChanged += OnWorldSectionChanged;
                mComp.LayoutManager.WorldSection.WorldRectChanged += OnWorldSectionChanged;
            }
            else if (!mComp.Configuration.ShowGrid && mIsVisible)
            {
                // Clear removes every item in the grid scene; the scene holds nothing but this
                // grid.
                mScene.Clear();
                mIsVisible = false;
                mComp.LayoutManager.WorldSection.ScreenRectChanged -= OnWorldSectionChanged;
                mComp.LayoutManager.WorldSection.WorldRectChanged -= OnWorldSectionChanged;
            }

            // update worldsection
            OnWorldSectionChanged(this, null);

            // Redraw the grid
            mScene.SetDirty();
			Repaint();
		}

        // event handler to update worldsection of scene
        protected override void OnWorldSectionChanged(object sender, EventArgs e)
        {
            // The tick spacing is recomputed from the current world section on every zoom or
            // scroll, so line density follows the zoom level.
            MainTickDuration = CalcTimeIntBetwTwoMainTicks();
            var ws = mComp.LayoutManager.WorldSection.DeepCopy();
            int signalListHeaderHeight = 55;
            // Keeps the live horizontal mapping but pins the vertical offset to 55 pixels below
            // the signal list header. A fixed 2000 by 2000 height makes the vertical lines reach
            // past any usual view height.
            ws.ScreenOffset = new Point<int>(ws.ScreenOffset.x, signalListHeaderHeight);
            ws.WorldHeight = 2000L;
            ws.ScreenHeight = 2000;
            mScene.UpdateWorldSection(ws);
            Repaint();
        }

        // Draws the grid onto the specified surface
        public override void Draw(IBackgroundCanvas background, IForegroundCanvas foreground)
		{
            IWorldSection ws = background.WorldSection;
            long startTime = ws.XMin;
            long endTime = ws.XMax;

			// A zero spacing would make the loop below never advance, and a negative one would
			// make it run without end.
			if (MainTickDuration <= 0) // Should never happen
				return;

            // draw grid lines into background
            long displayTime = startTime;
			// Snaps the first line to a multiple of the tick spacing one tick before the view.
			// Example: startTime 37 and spacing 10 give (3 - 1) * 10 = 20, so lines fall at 20,
			// 30, 40 and keep their positions while scrolling.
			if (!UseFixedMode)
				displayTime = ((startTime / MainTickDuration) - 1) * MainTickDuration;

            for (long time = displayTime; time < endTime; time += MainTickDuration)
            {
				if (mComp.Configuration.GridStyle == JaldaNex.StateMonitor.Component.ComponentConfiguration.GridLineStyle.Solid)
                    background.DrawVerticalLine(this, time, 3L, 2000L);
				else
                    background.DrawDashedVerticalLine(this, time, 3L, 2000L);
            }
        }
    }
}
