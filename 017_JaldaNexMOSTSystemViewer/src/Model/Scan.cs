/*
 * Records one scan step: its type, state, transition, destination address and position.
 */
using JaldaNex.MOST;

namespace JaldaNex.MOST.SystemViewer.Model
{
    class Scan
    {
        public ScanState CurrentScanState { get; set; }

        public ScanTransition CurrentTransition { get; set; }

        public ScanType ScanType { get; set; }

        public int DestinationAddress { get; set; }

        public int Position { get; set; }

        /// <summary>
        /// CurrentTransition is not set here and keeps its type's default until it is assigned.
        /// </summary>
        public Scan(
            ScanType currentScanType,
            ScanState currentScanState,
            int destinationAddress,
            int position) 
        {
            CurrentScanState = currentScanState;
            ScanType = currentScanType;
            DestinationAddress = destinationAddress;
            Position = position;           
        }
    }
}
