// Stand-in for the database library's LIN network (namespace Vector.COMdbLib): a network read from a LIN description file.
using System.Collections;
using System.Collections.Generic;

namespace Vector.COMdbLib
{
    /// <summary>
    /// A LIN network read from a LIN description file; it is also its own frame collection.
    /// </summary>
    public class LdfBus : ILINBus, ILINFrameSet, ILINDatabase
    {
        private readonly List<ILINFrame> mFrames = new List<ILINFrame>();
        private readonly LdfSlaveNodeSet mSlaves = new LdfSlaveNodeSet();

        public LdfBus(string name)
        {
            Name = name;
            ProtocolVersion = "2.1";
            Speed = 19200;
        }

        public string Name { get; private set; }

        /// <summary>
        /// LIN_protocol_version of the file ("2.1", ...).
        /// </summary>
        public string ProtocolVersion { get; set; }

        /// <summary>
        /// LIN_speed of the file in bit/s.
        /// </summary>
        public int Speed { get; set; }

        public ILINFrameSet LINFrames
        {
            get { return this; }
        }

        public ILINSlaveNodeSet LINSlaveNodes
        {
            get { return mSlaves; }
        }

        public void AddFrame(ILINFrame frame)
        {
            mFrames.Add(frame);
        }

        public void AddSlave(LdfSlaveNode slave)
        {
            mSlaves.Add(slave);
        }

        public ILINFrame GetLINFrameByName(string name)
        {
            return mFrames.Find(f => f.Name == name);
        }

        public ILINFrame GetLINFrameByID(uint id)
        {
            return mFrames.Find(f => f.ID == id);
        }

        public IEnumerator GetEnumerator()
        {
            return mFrames.GetEnumerator();
        }

        private readonly LdfScheduleTableSet mScheduleTables = new LdfScheduleTableSet();

        public ILINScheduleTableSet LINScheduleTables
        {
            get { return mScheduleTables; }
        }

        public void AddScheduleTable(LdfScheduleTable table)
        {
            mScheduleTables.Add(table);
        }

        public ILINMasterNode LINMasterNode { get; set; }

        public ILINDatabase Database
        {
            get { return this; }
        }

        /// <summary>
        /// The full path of the file the network was read from.
        /// </summary>
        public string DatabaseFile { get; set; }
    }
}
