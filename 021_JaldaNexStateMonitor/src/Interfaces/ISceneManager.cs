/*
 * Declares the disposable scene manager that a monitored signal holds. It takes samples through
 * ReceiveSample, is notified when a measurement starts or stops, and repaints into a given client
 * rectangle. Queries take long time arguments and return view sample points for a range, the
 * first, the latest or all of them, as well as history items and the state Value at a given time.
 * YTranslationOffset, HeightScale and DefaultHeight set the vertical layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitorServices;
using JaldaNex.StateMonitor.Graphics;

namespace JaldaNex.StateMonitor.Interfaces
{
    interface ISceneManager : IDisposable
    {
        long ObjectCount { get; }
        long VisibleObjectCount { get;}
        int YTranslationOffset { get; set;}
        double HeightScale { get; set;}
        int DefaultHeight { get;set;}
        void OnMeasurementStart();
        void OnMeasurementStop();
        void ReceiveSample(SamplingValue sample);
        void Repaint(Rectangle clientRectangle);
        void ApplyConfiguration();
        void ClearData();
        List<ViewSamplePoint> GetSamplesRange(long startTime, long endTime);
        List<ViewSamplePoint> GetAllSamples();
        ViewSamplePoint GetLatestSample();
        ViewSamplePoint GetFirstSample();
        IHistoryItem GetHistoryItemAt(long time);
        List<IHistoryItem> GetRange(long startTime, long endTime);
        Value GetStateValueAt(long time);
    }
}
