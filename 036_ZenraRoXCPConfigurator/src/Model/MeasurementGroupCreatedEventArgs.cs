/*
 * Event data for a newly created VMeasurementGroup plus a Duplicated flag telling whether it was
 * made as a duplicate; both values are fixed at construction.
 */
using System;

namespace ZenraRo.XCPConfigurator.Model
{
  class MeasurementGroupCreatedEventArgs : EventArgs
  {
    private VMeasurementGroup mMeasurementGroup;
    private Boolean mDuplicated;

    public MeasurementGroupCreatedEventArgs(VMeasurementGroup measurementGroup, Boolean duplicated)
      : base()
    {
      mMeasurementGroup = measurementGroup;
      mDuplicated = duplicated;
    }

    public VMeasurementGroup MeasurementGroup
    {
      get { return mMeasurementGroup; }
    }

    public Boolean Duplicated
    {
      get { return mDuplicated; }
    }
  }
}
