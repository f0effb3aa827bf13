// Host stand-in for part 019: the host's application service (edition, measurement and GUI lock state) and its
// events; the host stand-in starts and stops the measurement.
using System;
using JaldaNex.Panels.Common;

namespace HostStart.Panels019
{
    public class ApplicationService019 : IApplicationService, IApplicationEventsService
    {
        public event EventHandler MeasurementStarted;

        public event EventHandler MeasurementStopped;

        public event EventHandler GuiLockEnd;

        public HostApplications HostApplication { get; set; } = HostApplications.CANoePro;

        public bool IsMeasurementRunning { get; private set; }

        public bool IsGuiLocked { get; private set; }

        /// <summary>
        /// Help requests the host received.
        /// </summary>
        public int HelpRequests { get; private set; }

        public void ShowHelp()
        {
            HelpRequests++;
        }

        public void StartMeasurement()
        {
            IsMeasurementRunning = true;
            MeasurementStarted?.Invoke(this, EventArgs.Empty);
        }

        public void StopMeasurement()
        {
            IsMeasurementRunning = false;
            MeasurementStopped?.Invoke(this, EventArgs.Empty);
        }

        public void LockGui()
        {
            IsGuiLocked = true;
        }

        public void UnlockGui()
        {
            IsGuiLocked = false;
            GuiLockEnd?.Invoke(this, EventArgs.Empty);
        }
    }
}
