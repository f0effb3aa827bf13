/*
 * Holds the measurement group for handlers of a removing event. The field is set only by the
 * constructor and read through a getter-only property.
 */
using System;
using ZenraRo.XCPConfigurator.Model;

namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    class TreeItemMeasurementGroupRemovingEventArgs : EventArgs
    {
        VMeasurementGroup mMeasurementGroup;

        /// <summary>
        /// The argument is stored as given without a null check, so handlers must tolerate a null
        /// group.
        /// </summary>
        public TreeItemMeasurementGroupRemovingEventArgs(VMeasurementGroup measurementGroup)
        {
            mMeasurementGroup = measurementGroup;
        }

        public VMeasurementGroup MeasurementGroup
        {
            get { return mMeasurementGroup; }
        }
    }
}
