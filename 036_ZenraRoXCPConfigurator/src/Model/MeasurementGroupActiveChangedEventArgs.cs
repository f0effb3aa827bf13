/*
 * Event data carrying the VMeasurementGroup whose active state changed; the group is fixed at
 * construction and exposed read-only.
 */
using System;

namespace ZenraRo.XCPConfigurator.Model
{
  class MeasurementGroupActiveChangedEventArgs : EventArgs
  {
    private VMeasurementGroup mMeasurementGroup;

    public MeasurementGroupActiveChangedEventArgs(VMeasurementGroup measurementGroup)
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
