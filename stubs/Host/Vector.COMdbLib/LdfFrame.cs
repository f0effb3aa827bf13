// Stand-in for the database library's LIN frame (namespace Vector.COMdbLib): a frame read from a LIN description file.
using System.Collections;
using System.Collections.Generic;

namespace Vector.COMdbLib
{
    /// <summary>
    /// A frame read from a LIN description file; it is also its own collection of mapped signals.
    /// </summary>
    public class LdfFrame : ILINFrame, IMappedSignalSet
    {
        private readonly List<IMappedSignal> mSignals = new List<IMappedSignal>();

        public LdfFrame(string name, uint id, uint size, LINFrameType frameType, LinChecksumModel checksumModel)
        {
            Name = name;
            ID = id;
            Size = size;
            FrameType = frameType;
            CSModel = checksumModel;
        }

        public uint ID { get; private set; }

        public string Name { get; private set; }

        public uint Size { get; private set; }

        public LINFrameType FrameType { get; private set; }

        public bool IsDiagnostic
        {
            get { return FrameType == LINFrameType.LINFrameType_Diagnostic; }
        }

        public LinChecksumModel CSModel { get; private set; }

        /// <summary>
        /// The node that publishes the frame (empty where the file names none).
        /// </summary>
        public string Publisher { get; set; } = "";

        public IMappedSignalSet MappedSignals
        {
            get { return this; }
        }

        public int Count
        {
            get { return mSignals.Count; }
        }

        public void Add(IMappedSignal signal)
        {
            mSignals.Add(signal);
        }

        public IMappedSignal GetMappedSignalBySignalName(string name)
        {
            return mSignals.Find(s => s.Signal.Name == name);
        }

        public IEnumerator GetEnumerator()
        {
            return mSignals.GetEnumerator();
        }

        public uint Bytecount
        {
            get { return Size; }
        }
    }
}
