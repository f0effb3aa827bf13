/*
 * Holds a device's measurement groups in a dictionary keyed by name. It creates each group with a
 * handle built from the device handle and a running number. When a group is renamed it moves the
 * entry to the new key, and it removes a group only when other groups remain and the group is
 * inactive.
 */
using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Model
{
    internal class VMeasurementGroupList : Dictionary<string, VMeasurementGroup>
    {
        public VMeasurementGroupList(  VDevice device  )
        {
            mDevice                     = device;
            mProtocolType               = device.ProtocolType;
            mNextMeasurementGroupHandle = 0;
        }

        public VMeasurementGroup CreateMeasurementGroup(string name)
        {
            // Creation fails with null instead of throwing when the name is taken.
            if (Contains(name) == true)
            {
                // an entry with this name already exists
                return null;
            }

            VMeasurementGroup measurementGroup = new VMeasurementGroup(GetNextMeasurementGroupHandle(), name, mDevice);
            Add( name , measurementGroup );

            // Subscribing here keeps the dictionary key in step with renames made through the
            // group's Name setter.
            measurementGroup.NameChanged += VMeasurementGroup_NameChanged;

            return measurementGroup;
        }

        private void VMeasurementGroup_NameChanged (string oldName, VMeasurementGroup group)
        {
            // The group has already changed its name, so it is re-added under the new key only if
            // the old key was found.
            if (Remove(oldName))
            {
                Add(group.Name, group);
            }
        }

        public bool RemoveMeasurementGroup(VMeasurementGroup group)
        {
            // The last remaining group and the active group are never removed; a removed group is
            // unsubscribed and disposed.
            if (Count > 1 && group.Active == false)
            {
                bool suc = Remove(group.Name);

                if ( suc )
                {
                    group.NameChanged -= VMeasurementGroup_NameChanged;
                    group.Dispose();
                }

                return suc;
            }

            return false;
        }

        #region private methods

        private IMeasurementGroupHandle GetNextMeasurementGroupHandle()
        {
            // The byte counter is pre-incremented, so the first group is number 1; after 255
            // groups it wraps to 0 in the default unchecked context.
            return new VMeasurementGroupHandle( mDevice.Handle.Value , ++mNextMeasurementGroupHandle );
        }

        #endregion

        public VMeasurementGroup GetMeasurementGroup( string name )
        {
            VMeasurementGroup group = null;
            TryGetValue( name , out group );
            return group;  
        }

        public bool Contains( string name )
        {
            return ContainsKey( name );
        }

        #region private fields

        private ProtocolType        mProtocolType;
        private VDevice             mDevice;
        private byte                mNextMeasurementGroupHandle;

        #endregion
    }
}
