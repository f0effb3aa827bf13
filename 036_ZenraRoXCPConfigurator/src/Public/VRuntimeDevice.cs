/*
 * Exposes one model device at runtime, together with wrappers for its database, device data and
 * measurement groups, all created in the constructor. The constructor subscribes to the device's
 * runtime-data-changed event and re-raises it through this class's own event. Dispose detaches
 * that handler, disposes the group wrappers and drops every reference. After Dispose, members that
 * read the device throw NullReferenceException.
 */
using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Application;

namespace ZenraRo.XCPConfigurator.Public
{
	#region VRuntimeDevice

	internal class VRuntimeDevice : IRuntimeDevice
	{
		private Model.VDevice mDevice;

		private VDatabase mDatabaseWrapper;
		private VDeviceData mDeviceDataWrapper;

        private List<IRuntimeMeasurementGroup> mRuntimeMeasurementGroupList;

		#region VRuntimeDevice

		public VRuntimeDevice(Model.VDevice device)
		{
			this.mDevice = device;
			// InitState runs before the wrappers are built, so they see the device in its
			// initialised state.
			this.mDevice.InitState();

			this.mDatabaseWrapper = new VDatabase(this.mDevice.Database);
			this.mDeviceDataWrapper = new VDeviceData(this.mDevice.ProtocolType, this.mDevice.Data);

			this.mRuntimeMeasurementGroupList = new List<IRuntimeMeasurementGroup>();
			// The group wrappers reflect the device's groups at construction; groups added to the
			// model later are not wrapped.
			foreach (Model.VMeasurementGroup group in this.mDevice.MeasurementGroupList)
			{
				this.mRuntimeMeasurementGroupList.Add(new VRuntimeMeasurementGroup(group));
			}

			// This subscription is what feeds RuntimeDataChanged below; Dispose removes it with an
			// equal delegate.
			this.mDevice.RuntimeDataChanged += new Model.VDevice.RuntimeDataChangedHandler(this.VDevice_RuntimeDataChanged);
		}

        #endregion

        #region Dispose pattern

        public void Dispose()
        {
            this.Dispose(true);
        }

		/// <summary>
		/// A second call does nothing, because mDevice and the group list are already null.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (this.mDevice != null)
			{
				this.mDevice.RuntimeDataChanged -= new Model.VDevice.RuntimeDataChangedHandler(this.VDevice_RuntimeDataChanged);
				this.mDevice = null;
			}

            if (this.mRuntimeMeasurementGroupList != null)
            {
				// Each entry is cast to VRuntimeMeasurementGroup, so the list must contain only
				// that type when Dispose runs.
				foreach (VRuntimeMeasurementGroup group in this.mRuntimeMeasurementGroupList)
                {
                    group.Dispose();
                }
                this.mRuntimeMeasurementGroupList = null;
            }

            this.mDatabaseWrapper = null;
            this.mDeviceDataWrapper = null;
		}

        #endregion 

		#region Device

		public Model.VDevice Device
		{
			get { return this.mDevice; }
		}

		#endregion
		
		#region Runtime Data changed event handler

		/// <summary>
		/// Forwards the device's notification unchanged; when nobody is subscribed, the
		/// notification is dropped.
		/// </summary>
		private void VDevice_RuntimeDataChanged(Model.VMeasurementGroup group, Model.VSignalInstanceList signalList, EcuRtAction rtAction)
		{
			if (this.RuntimeDataChanged != null)
			{
				this.RuntimeDataChanged(group, signalList, rtAction);
			}
		}

		#endregion

		#region Runtime Data Changed event

		public delegate void RuntimeDataChangedHandler(Model.VMeasurementGroup group, Model.VSignalInstanceList signalList, EcuRtAction rtAction);
		public event RuntimeDataChangedHandler RuntimeDataChanged;

		#endregion

        #region Name

        public string Name
        {
            get { return this.mDevice.Name; }
            set { this.mDevice.Name = value; }
        }

        #endregion

		#region DatabasePath

		public string DatabasePath
		{
			get { return this.mDevice.Database.AbsoluteFileName; }
		}

		#endregion

		#region UseStructsForDAQ

		public bool UseStructsForDAQ
		{
			get { return this.mDevice.UseStructsForDAQ; }
			set { this.mDevice.UseStructsForDAQ = value; }
		}

		#endregion

		#region Handle

		/// <summary>
		/// Reads Value from the device handle, and DatabaseHandle below does the same for the
		/// database handle.
		/// </summary>
		public uint Handle
		{
			get { return this.mDevice.Handle.Value; }
		}

		#endregion

		#region DatabaseHandle

		public uint DatabaseHandle
		{
			get { return this.mDevice.Database.Handle.Value; }
		}

		#endregion

		#region Database

		public IDatabase Database
		{
			get { return this.mDatabaseWrapper; }
		}

		#endregion

		#region Active

		public bool Active
		{
            get { return this.mDevice.Data.Active; }
            set { this.mDevice.Data.Active = value; }
		}

		#endregion

		#region Data

		public IDeviceData Data
		{
			get { return this.mDeviceDataWrapper; }
		}

		#endregion

        #region MeasurementGroupList

        public List<IRuntimeMeasurementGroup> MeasurementGroupList
        {
            get { return this.mRuntimeMeasurementGroupList; }
        }

        #endregion

        #region McDeviceHandle

        public long McDeviceHandle
        {
            get { return this.mDevice.McDevice.DeviceHandle;  }
        }

        #endregion


        #region GetActiveMeasurementGroup

        /// <summary>
        /// Returns the first group in list order whose Active flag is set, or null if none is
        /// active.
        /// </summary>
        public IRuntimeMeasurementGroup GetActiveMeasurementGroup()
        {
            foreach (IRuntimeMeasurementGroup group in this.mRuntimeMeasurementGroupList)
            {
                if(group.Active)
                {
                    return group;
                }
            }
            return null;
        }

        #endregion

        #region GetMeasurementGroup

        /// <summary>
        /// Compares names with exact, case-sensitive string equality and returns the first match,
        /// or null if there is none.
        /// </summary>
        public IRuntimeMeasurementGroup GetMeasurementGroup(string name)
        {
            foreach (IRuntimeMeasurementGroup group in this.mRuntimeMeasurementGroupList)
            {
                if(group.Name == name)
                {
                    return group;
                }
            }
            return null;
        }

        #endregion

        #region SetState

        public void SetState(EcuRtStatus state)
        {
            this.mDevice.SetState(state);
        }

        #endregion

        #region ResetRuntimeData
        
        /// <summary>
        /// Stops the device state, then clears RuntimeConfigured on every signal of every group.
        /// The nested casts require all groups and signals to be the concrete runtime wrapper
        /// types.
        /// </summary>
        public void ResetRuntimeData()
        {
            this.mDevice.StopState();
            foreach (VRuntimeMeasurementGroup runtimeGroup in this.mRuntimeMeasurementGroupList)
            {
                foreach (VRuntimeSignal runtimeSignal in runtimeGroup.SignalList)
                {
                    runtimeSignal.RuntimeConfigured = false;
                }
            }
        }

        #endregion
	}

	#endregion
}
