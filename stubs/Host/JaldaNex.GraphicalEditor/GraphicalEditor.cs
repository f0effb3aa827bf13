// Stand-in for the maker's curve editor control (namespace JaldaNex.GraphicalEditor): draws the points of its model as a
// line in the page it is given.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex.GraphicalEditor.Model;

namespace JaldaNex.GraphicalEditor
{
    /// <summary>
    /// Shows a curve and its grid.
    /// </summary>
    public class GraphicalEditor : Control
    {
        private DataPointsManager mDataModel;
        private double mXBegin;
        private double mXEnd = 1000;
        private double mYBegin = -1;
        private double mYEnd = 1;
        private double mXGrid = 100;
        private double mYGrid = 1;

        public GraphicalEditor()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        public DataPointsManager DataModel
        {
            get { return mDataModel; }
            set
            {
                if (mDataModel != null)
                    mDataModel.ConfigurationChanged -= OnModelChanged;
                mDataModel = value;
                if (mDataModel != null)
                    mDataModel.ConfigurationChanged += OnModelChanged;
                Invalidate();
            }
        }

        public void SetChartLabels(string title, string xLabel, string yLabel)
        {
        }

        public void SetGrid(double xGrid, double yGrid, bool show)
        {
            mXGrid = xGrid;
            mYGrid = yGrid;
            Invalidate();
        }

        public void SetPage(double xBegin, double xEnd, double yBegin, double yEnd)
        {
            mXBegin = xBegin;
            mXEnd = xEnd;
            mYBegin = yBegin;
            mYEnd = yEnd;
            Invalidate();
        }

        /// <summary>
        /// Sets the page to the points' extent.
        /// </summary>
        public void FitPoints()
        {
            if (mDataModel == null || mDataModel.ClientsPoints.Count == 0)
                return;
            double xMin = double.MaxValue, xMax = double.MinValue, yMin = double.MaxValue, yMax = double.MinValue;
            foreach (DataPoint point in mDataModel.ClientsPoints)
            {
                xMin = Math.Min(xMin, point.X);
                xMax = Math.Max(xMax, point.X);
                yMin = Math.Min(yMin, point.Y);
                yMax = Math.Max(yMax, point.Y);
            }
            SetPage(xMin, xMax > xMin ? xMax : xMin + 1, yMin, yMax > yMin ? yMax : yMin + 1);
        }

        public double GetXGrid() { return mXGrid; }

        public double GetYGrid() { return mYGrid; }

        public double GetXPageBegin() { return mXBegin; }

        public double GetXPageEnd() { return mXEnd; }

        public double GetYPageBegin() { return mYBegin; }

        public double GetYPageEnd() { return mYEnd; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mDataModel == null || mXEnd <= mXBegin || mYEnd <= mYBegin)
                return;
            List<DataPoint> points = mDataModel.GetSortedClientPointsList();
            if (points.Count < 2)
                return;
            PointF[] line = new PointF[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                line[i] = new PointF((float)((points[i].X - mXBegin) / (mXEnd - mXBegin) * (Width - 1)),
                    (float)((mYEnd - points[i].Y) / (mYEnd - mYBegin) * (Height - 1)));
            }
            e.Graphics.DrawLines(Pens.Blue, line);
        }

        private void OnModelChanged(object sender, EventArgs e)
        {
            Invalidate();
        }
    }
}
