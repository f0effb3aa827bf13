/*
 * Captures a legend entry's display settings in a form that binary serialization can write and
 * read back. The internal constructor copies the values from a LegendPresenter. GetObjectData
 * writes them under fixed key names, and the serialization constructor reads the same keys back.
 */
using System;

namespace JaldaNex.Graphic
{
    [Serializable]
    public class AdditionalSignalData : System.Runtime.Serialization.ISerializable
    {
        public bool Active { get; set; }
        public int Color { get; set; }
        public string Name { get; set; }
        public string YAxisCaption { get; set; }
        public double MinY { get; set; }
        public double MaxY { get; set; }
        public double XOffset { get; set; }
        public bool RawDisplay { get; set; }
        public int LineType { get; set; }
        public int SampleType { get; set; }

        internal AdditionalSignalData(LegendPresenter presenter, double xOffsetDivisor)
        {
            // The color is stored as a Win32 int, not a System.Drawing.Color, so it serializes as
            // a plain integer.
            Color = System.Drawing.ColorTranslator.ToWin32(presenter.SignalColor);
            Active = presenter.IsActive;
            Name = presenter.Name;
            YAxisCaption = presenter.YAxisCaption;
            MinY = presenter.MinY;
            MaxY = presenter.MaxY;
            LineType = presenter.LineType;
            SampleType = presenter.SampleType;
            RawDisplay = presenter.RawDisplay;
            // The offset is multiplied, rounded to a whole number, and then stored as a double.
            // Convert.ToInt64 rounds halves to even, so 0.25 * 10 = 2.5 becomes 2. A NaN or
            // out-of-range product throws OverflowException.
            XOffset = Convert.ToInt64(presenter.XOffset * xOffsetDivisor);
        }

        /// <summary>
        /// Every key read here must match a key written in GetObjectData, because a missing key
        /// makes GetValue throw SerializationException.
        /// </summary>
        public AdditionalSignalData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            Color = (int)info.GetValue("Color", typeof(int));
            Active = (bool)info.GetValue("Active", typeof(bool));
            Name = (string)info.GetValue("Name", typeof(string));
            YAxisCaption = (string)info.GetValue("YAxisCaption", typeof(string));
            MinY = (double)info.GetValue("MinY", typeof(double));
            MaxY = (double)info.GetValue("MaxY", typeof(double));
            XOffset = (double)info.GetValue("XOffset", typeof(double));
            LineType = (int)info.GetValue("LineType", typeof(int));
            SampleType = (int)info.GetValue("SampleType", typeof(int));
            RawDisplay = (bool)info.GetValue("RawDisplay", typeof(bool));
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Color", Color);
            info.AddValue("Active", Active);
            info.AddValue("Name", Name);
            info.AddValue("YAxisCaption", YAxisCaption);
            info.AddValue("MinY", MinY);
            info.AddValue("MaxY", MaxY);
            info.AddValue("XOffset", XOffset);
            info.AddValue("LineType", LineType);
            info.AddValue("SampleType", SampleType);
            info.AddValue("RawDisplay", RawDisplay);
        }
    }
}
