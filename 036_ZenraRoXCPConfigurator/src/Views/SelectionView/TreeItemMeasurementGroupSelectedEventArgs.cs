/*
 * Pairs a selected measurement group with a signal presenter list, so one event hands both to its
 * handlers. Each reference is set once by the constructor and exposed through a getter-only
 * property.
 */
using System;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Views.SignalView;

namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    class TreeItemMeasurementGroupSelectedEventArgs : EventArgs
    {
        VSignalPresenterList mSignalPresenterList;
        VMeasurementGroup mGroup;

        /// <summary>
        /// The group comes first and the presenter list second. Both are stored as given without
        /// null checks, so either property may return null.
        /// </summary>
        public TreeItemMeasurementGroupSelectedEventArgs(VMeasurementGroup group, VSignalPresenterList signalPresenterList)
        {
            mGroup = group;
            mSignalPresenterList = signalPresenterList;
        }

        public VMeasurementGroup MeasurementGroup
        {
            get { return mGroup; }
        }

        public VSignalPresenterList SignalPresenterList
        {
            get { return mSignalPresenterList; }
        }
    }
}
