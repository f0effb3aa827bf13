// Stand-in for the maker's curve editor model (namespace JaldaNex.GraphicalEditor.Model): keeps the points of a curve,
// its value range, factors, sampling and interpolation in memory.
using System;
using System.Collections.Generic;
using JaldaNex.GraphicalEditor.Model.ModelEvents;

namespace JaldaNex.GraphicalEditor.Model
{
    /// <summary>
    /// The points of a curve and its settings.
    /// </summary>
    public class DataPointsManager
    {
        private readonly List<DataPoint> mPoints = new List<DataPoint>();
        private InterpolationType mInterpolation = InterpolationType.LINEAR_INTERPOLATION_TYPE;
        private int mMaximalPoints = int.MaxValue;
        private double mXMin;
        private double mXMax;

        public event ConfigurationChangedEventHandler ConfigurationChanged;

        /// <summary>
        /// The points, in the order they were added.
        /// </summary>
        public List<DataPoint> ClientsPoints
        {
            get { return mPoints; }
        }

        public double TypeMin { get; private set; }

        public double TypeMax { get; private set; }

        public double XFactor { get; private set; }

        public double YFactor { get; private set; }

        public bool Sampling { get; private set; }

        public void Initialize(double xMin, double xMax, double typeMin, double typeMax, double rangeMin, double rangeMax,
            double initValue, double xFactor, double yFactor, double offset, bool sampling)
        {
            mXMin = xMin;
            mXMax = xMax;
            TypeMin = typeMin;
            TypeMax = typeMax;
            XFactor = xFactor;
            YFactor = yFactor;
            Sampling = sampling;
        }

        public void AddPoints(List<DataPoint> points)
        {
            foreach (DataPoint point in points)
            {
                if (mPoints.Count >= mMaximalPoints)
                    break;
                mPoints.Add(point);
            }
            RaiseChanged();
        }

        public void DeleteAllPoints()
        {
            mPoints.Clear();
            RaiseChanged();
        }

        public List<DataPoint> GetClientPointsList()
        {
            return new List<DataPoint>(mPoints);
        }

        public List<DataPoint> GetSortedClientPointsList()
        {
            List<DataPoint> sorted = new List<DataPoint>(mPoints);
            sorted.Sort(delegate(DataPoint a, DataPoint b) { return a.X.CompareTo(b.X); });
            return sorted;
        }

        public InterpolationType GetInterpolationType()
        {
            return mInterpolation;
        }

        public void SetInterpolationType(InterpolationType interpolation)
        {
            mInterpolation = interpolation;
        }

        public void SetMaximalPointsNumber(int number)
        {
            mMaximalPoints = number;
        }

        public void SetFactors(double xFactor, double yFactor)
        {
            XFactor = xFactor;
            YFactor = yFactor;
        }

        public void SetSampling(bool sampling)
        {
            Sampling = sampling;
        }

        public void SetPointsAndFactors(List<DataPoint> points, bool sampling, double xFactor, double yFactor)
        {
            Sampling = sampling;
            SetFactors(xFactor, yFactor);
            mPoints.Clear();
            AddPoints(points);
        }

        /// <summary>
        /// The smallest time of the points, or the start of the range when there are none.
        /// </summary>
        public double GetXAreaMinimum()
        {
            double min = mPoints.Count > 0 ? double.MaxValue : mXMin;
            foreach (DataPoint point in mPoints)
                min = Math.Min(min, point.X);
            return min;
        }

        /// <summary>
        /// The largest time of the points, or the end of the range when there are none.
        /// </summary>
        public double GetXAreaMaximum()
        {
            double max = mPoints.Count > 0 ? double.MinValue : mXMax;
            foreach (DataPoint point in mPoints)
                max = Math.Max(max, point.X);
            return max;
        }

        private void RaiseChanged()
        {
            if (ConfigurationChanged != null)
                ConfigurationChanged(this, new ConfigurationChangedEventArgs(ConfChangeTypes.CtDataPointsUpdate));
        }
    }
}
