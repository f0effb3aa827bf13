/*
 * Event data carrying the VMeasurementGroup that was removed; the group is fixed at construction
 * and exposed read-only.
 */
using System;

namespace ZenraRo.XCPConfigurator.Model
{
  class MeasurementGroupRemovedEventArgs : EventArgs
  {
    private VMeasurementGroup mMeasurementGroup;

    public MeasurementGroupRemovedEventArgs(VMeasurementGroup measurementGroup)
      : base()
    {
      mMeasurementGroup = measurementGroup;
    }

    public VMeasurementGroup MeasurementGroup
    {
      get { return mMeasurementGroup; }
    }
  }
}
