/*
 * Holds the XCP-on-FlexRay transport settings, mostly channel and buffer parameters, as fields
 * behind properties. Only Channel, Nax and DtoBuffer raise TransportLayerSettingsChanged, and only
 * when the new value differs from the stored one; every other setter stores silently. Several
 * settings have a Default counterpart that is stored independently, so nothing here resets a value
 * to its default. GetTransportLayerDescription builds a short label from the channel.
 */
using System;
using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Model
{
    /// <summary>
    /// network settings for transport layer XCP-on-FlexRay
    /// </summary>
    internal class VNetworkSettingsFlexRay
    {
        //---------------------------------------------------------------------
        // Delegates
        //---------------------------------------------------------------------
        #region Type 'TransportLayerSettingsChangedHandler'

        public delegate void TransportLayerSettingsChangedHandler();

        #endregion


        //---------------------------------------------------------------------
        // Events
        //---------------------------------------------------------------------
        #region Event 'TransportLayerSettingsChanged'

        public event TransportLayerSettingsChangedHandler TransportLayerSettingsChanged;

        #endregion

        //---------------------------------------------------------------------
        // Fields
        //---------------------------------------------------------------------
        #region Field 'mChannel'

        private ushort mChannel;

        #endregion

        #region Field 'mNax'

        /// <summary>
        /// Current value behind Nax; its default is kept separately in mDefaultNax.
        /// </summary>
        private uint mNax;

        #endregion

        #region Field 'mDefaultNax'

        /// <summary>
        /// Default for Nax, seeded by the constructor from the initial Nax of 0; nothing here keeps
        /// the two linked afterwards, so changing Nax leaves it untouched.
        /// </summary>
        private uint mDefaultNax;

        #endregion

        #region Field 'mDtoBuffer'

        /// <summary>
        /// Backing value for DtoBuffer; like Nax, a real change to it raises
        /// TransportLayerSettingsChanged.
        /// </summary>
        private bool mDtoBuffer;

        #endregion

        #region Field 'mDefaultDtoBuffer'

        private bool mDefaultDtoBuffer;

        #endregion

        #region Field 'mInitialCmdBuffer'

        /// <summary>
        /// Command and response buffer values are plain ints with no range check and no change
        /// notification.
        /// </summary>
        private int mInitialCmdBuffer;

        #endregion

        #region Field 'mInitialResBuffer'

        private int mInitialResBuffer;

        #endregion

        #region Field 'mPoolBuffer'

        /// <summary>
        /// Created only in the constructor and exposed without a setter, so the list reference
        /// returned by PoolBuffer stays the same for the object's lifetime.
        /// </summary>
        private List<int> mPoolBuffer;

        #endregion

        #region Field 'mMinBufferCount'

        /// <summary>
        /// The minimum and additional buffer counts and their defaults are all set without
        /// notifying listeners.
        /// </summary>
        private uint mMinBufferCount;

        #endregion

        #region Field 'mDefaultMinBufferCount'

        private uint mDefaultMinBufferCount;

        #endregion

        #region Field 'mAdditionalBufferCount'

        private uint mAdditionalBufferCount;

        #endregion

        #region Field 'mDefaultAdditionalBufferCount'

        private uint mDefaultAdditionalBufferCount;

        #endregion

        #region Field 'mHeaderSize'

        /// <summary>
        /// Value behind HeaderSize; it starts at 0 and has no range check.
        /// </summary>
        private int mHeaderSize;

        #endregion

        //---------------------------------------------------------------------
        // Constructors
        //---------------------------------------------------------------------

        #region Constructor 'VNetworkSettingsFlexRay'

        public VNetworkSettingsFlexRay()
        {
            // Every setting starts at zero or false, and each default is copied from its current
            // value right after, so defaults and current values agree until a setter changes one
            // of them.
            mChannel = 0;
            mNax = 0;
            mDefaultNax = mNax;
            mDtoBuffer = false;
            mDefaultDtoBuffer = mDtoBuffer;

            mInitialCmdBuffer = 0;
            mInitialResBuffer = 0;
            // Starts as an empty list rather than null, so callers can add to PoolBuffer at once.
            mPoolBuffer = new List<int>();

            mMinBufferCount = 0;
            mDefaultMinBufferCount = 0;

            mAdditionalBufferCount = 0;
            mDefaultAdditionalBufferCount = 0;

            mHeaderSize = 0;
        }

        #endregion

        //---------------------------------------------------------------------
        // Properties
        //---------------------------------------------------------------------
        #region Property 'Channel'

        public ushort Channel
        {
            get
            {
                return this.mChannel;
            }
            set
            {
                // Assigning the current value returns early, so setting the same channel again
                // raises no event.
                if (mChannel == value)
                {
                    return;
                }
                mChannel = value;
                // The null check skips the call when nobody is subscribed; handlers run
                // synchronously after the field is updated, so they read the new value.
                if (TransportLayerSettingsChanged != null)
                {
                    TransportLayerSettingsChanged();
                }
            }
        }

        #endregion

        #region Property 'Nax'

        public uint Nax
        {
            get
            {
                return this.mNax;
            }
            set
            {
                if (mNax == value)
                {
                    return;
                }
                mNax = value;
                if (TransportLayerSettingsChanged != null)
                {
                    TransportLayerSettingsChanged();
                }
            }
        }

        #endregion

        #region Property 'DefaultNax'

        /// <summary>
        /// Plain store: changing a default neither alters Nax nor raises an event.
        /// </summary>
        public uint DefaultNax
        {
            get
            {
                return mDefaultNax;
            }
            set
            {
                mDefaultNax = value;
            }
        }

        #endregion

        #region Property 'DtoBuffer'

        /// <summary>
        /// Same compare, store, notify sequence as Channel and Nax.
        /// </summary>
        public bool DtoBuffer
        {
            get
            {
                return this.mDtoBuffer;
            }
            set
            {
                if (mDtoBuffer == value)
                {
                    return;
                }
                mDtoBuffer = value;
                if (TransportLayerSettingsChanged != null)
                {
                    TransportLayerSettingsChanged();
                }
            }
        }

        #endregion

        #region Property 'DefaultDtoBuffer'

        public bool DefaultDtoBuffer
        {
            get
            {
                return mDefaultDtoBuffer;
            }
            set
            {
                mDefaultDtoBuffer = value;
            }
        }

        #endregion

        #region Property 'InitialCmdBuffer'

        /// <summary>
        /// Plain store with no event, so TransportLayerSettingsChanged listeners are not told about
        /// buffer size changes.
        /// </summary>
        public int InitialCmdBuffer
        {
            get
            {
                return this.mInitialCmdBuffer;
            }
            set
            {
                mInitialCmdBuffer = value;
            }
        }

        #endregion

        #region Property 'InitialResBuffer'

        public int InitialResBuffer
        {
            get
            {
                return this.mInitialResBuffer;
            }
            set
            {
                mInitialResBuffer = value;
            }
        }

        #endregion

        #region Property 'PoolBuffer'

        /// <summary>
        /// Read-only reference: callers change the pool by editing this list in place, and such
        /// edits raise no event.
        /// </summary>
        public List<int> PoolBuffer
        {
            get
            {
                return this.mPoolBuffer;
            }
        }

        #endregion

        #region Property 'MinBufferCount'

        public uint MinBufferCount
        {
            get
            {
                return this.mMinBufferCount;
            }
            set
            {
                mMinBufferCount = value;
            }
        }

        #endregion

        #region Property 'DefaultMinBufferCount'

        public uint DefaultMinBufferCount
        {
            get
            {
                return this.mDefaultMinBufferCount;
            }
            set
            {
                mDefaultMinBufferCount = value;
            }
        }

        #endregion

        #region Property 'AdditionalBufferCount'

        public uint AdditionalBufferCount
        {
            get
            {
                return this.mAdditionalBufferCount;
            }
            set
            {
                mAdditionalBufferCount = value;
            }
        }

        #endregion

        #region Property 'DefaultAdditionalBufferCount'

        public uint DefaultAdditionalBufferCount
        {
            get
            {
                return mDefaultAdditionalBufferCount;
            }
            set
            {
                mDefaultAdditionalBufferCount = value;
            }
        }
        #endregion
 
        //---------------------------------------------------------------------
        // Methods
        //---------------------------------------------------------------------
        #region Method 'GetTransportLayerDescription'

        public string GetTransportLayerDescription() 
        {
            // Joins the enum member name with the channel number; for example, Channel 2 yields
            // "FlexRay 2".
            return BusType.FlexRay.ToString() + " " + Channel.ToString();
        }

        #endregion

        #region Property 'HeaderSize'
        
        /// <summary>
        /// Plain store without notification, unlike Channel.
        /// </summary>
        public int HeaderSize
        {
            get
            {
                return this.mHeaderSize;
            }
            set
            {
                mHeaderSize = value;
            }
        }

        #endregion
    }
}
