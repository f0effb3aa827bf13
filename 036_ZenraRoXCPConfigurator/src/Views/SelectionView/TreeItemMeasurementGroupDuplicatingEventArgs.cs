/*
 * Holds the measurement group for handlers of a duplicating event. The field is written once in
 * the constructor and exposed through a getter-only property.
 */
using System;
using ZenraRo.XCPConfigurator.Model;

namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    class TreeItemMeasurementGroupDuplicatingEventArgs : EventArgs
    {
        VMeasurementGroup mMeasurementGroup;

        /// <summary>
        /// No null check is made, so a null group is passed on unchanged to every handler.
        /// </summary>
        public TreeItemMeasurementGroupDuplicatingEventArgs(VMeasurementGroup measurementGroup)
        {
            mMeasurementGroup = measurementGroup;
        }

        public VMeasurementGroup MeasurementGroup
        {
            get { return mMeasurementGroup; }
        }
    }
}
