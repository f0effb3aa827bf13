/*
 * Converts between a LIN frame's raw data bytes and its signal values, using the frame's mapped
 * signals from the database library.
 */
using System;
using System.Collections.Generic;

using Vector.COMdbLib;

namespace ZenraRo.LIN.StressIG
{
  class DBUtil
  {
    /// <summary>
    /// Throws unless the counts of signal names and raw values match. Each named signal found in
    /// the frame writes its raw value into a copy of the data bytes, and names not mapped in the
    /// frame are skipped. The copy is then written back byte by byte, so the container's list is
    /// updated in place.
    /// </summary>
    internal static void FillDatafieldFromSignalValues(ILINFrame linFrame, ILINDatafieldContainer dataFieldContainer)
    {
      if (dataFieldContainer.SignalNames.Count != dataFieldContainer.RawValues.Count)
      {
        throw new System.ApplicationException("List of signal names does not match list of signal raw values");
      }
      IMappedSignalSet mappedSignals = linFrame.MappedSignals;
      IMappedSignal mappedSignal = null;
      byte[] tempDataBuffer = dataFieldContainer.Datafiled.ToArray();
      for (int count = 0, stop = dataFieldContainer.SignalNames.Count; count < stop; count++)
      {
        mappedSignal = mappedSignals.GetMappedSignalBySignalName(dataFieldContainer.SignalNames[count]);
        if (mappedSignal != null)
        {
          mappedSignal.SignalRuntimeValue.SetRawValueInt64(tempDataBuffer, (Int64)dataFieldContainer.RawValues[count]);
        }
      }
      for (int count = 0, stop = dataFieldContainer.Datafiled.Count; count < stop; count++)
      {
        dataFieldContainer.Datafiled[count] = tempDataBuffer[count];
      }
    }

    /// <summary>
    /// Appends the name, raw value and physical value of every mapped signal to the container's
    /// lists without clearing them first. Raw values are stored as UInt64 by casting the signed
    /// value.
    /// </summary>
    internal static void FillSignalValuesFromDatafield(ILINFrame linFrame, ILINDatafieldContainer dataFieldContainer)
    {
      Int64 rawValue;
      double physValue;
      foreach (IMappedSignal mappedSignal in linFrame.MappedSignals)
      {
        rawValue = 0;
        physValue = 0.0;
        mappedSignal.SignalRuntimeValue.GetRawPhysValuesInt64(dataFieldContainer.Datafiled.ToArray(), ref rawValue, ref physValue);
        dataFieldContainer.SignalNames.Add(mappedSignal.Signal.Name);
        dataFieldContainer.RawValues.Add((UInt64)rawValue);
        dataFieldContainer.PhysValues.Add((double)physValue);
      }
    }
  }
}
