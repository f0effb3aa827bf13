/*
 * Mutable model of one FBlock with an ID, an instance ID and a state. A new instance starts at 0,
 * 0 and Idle.
 */
using Vector.MOST.DbLib.Classes;

namespace JaldaNex.MOST.SystemViewer.Model
{
    internal class FBlock
    {
        public int FBlockID { get; set; }
        public int InstanceID { get; set; }
        public FBlockState FBlockState { get; set; }

        public FBlock()
        {
            FBlockID = 0;
            InstanceID = 0;
            FBlockState = FBlockState.Idle;
        }
    }
}
