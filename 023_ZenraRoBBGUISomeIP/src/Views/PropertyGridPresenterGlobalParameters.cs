/*
 * Exposes the SD server, SD client and serialization configuration objects to a property grid as
 * string properties grouped into three localized categories. Each string setter parses the edited
 * text and writes to the configuration object only when parsing succeeds and the value differs. It
 * then sets IsModified, which nothing here clears. Doubles are shown through a cloned culture
 * whose decimal separator is '.', so display does not follow a comma locale. Every ShouldSerialize
 * method returns false, which by the component-model convention draws these values in regular
 * rather than bold type.
 */
using System;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
using ZenraRo.BBGUI.SomeIP.Utilities;
using ZenraRo.BBGUI.SomeIP.Utilities.General;
using ZenraRo.BBGUI.SomeIP.Views.Presenter;
using System.Globalization;
using System.Threading;

namespace ZenraRo.BBGUI.SomeIP.Views
{
    /// <summary>
    /// Provides the presentation logic for the BindingProtocolSettingsView 
    /// </summary>
    internal class PropertyGridPresenterGlobalParameters : IDisposable
    {
        #region Member

        /// <summary>
        /// None of the three configuration objects is null-checked, so each must be non-null before
        /// the grid reads any property.
        /// </summary>
        private VSDServerConfig mSDServerConfig = null;
        private VSDClientConfig mSDClientConfig = null;
        private VSerializationConfig mSerializationConfig = null;
        /// <summary>
        /// Set to true by any setter that changes a value and by the byte order setter; only
        /// outside callers can set it back to false through IsModified.
        /// </summary>
        private bool mIsModified = false;
        /// <summary>
        /// Built in the constructor on the same serialization configuration, replaced by the
        /// SerializationByteOrder setter and set to null by Dispose.
        /// </summary>
        private ByteOrderPresenter mByteOrderPresenter = null;
        /// <summary>
        /// Used only to format doubles in the getters; parsing in the setters goes through
        /// ConvertToDouble instead.
        /// </summary>
        private CultureInfo mCustomCulture = null;

        #endregion

        #region Construction

        public PropertyGridPresenterGlobalParameters(VSDServerConfig sdServerConfig, VSDClientConfig sdClientConfig, VSerializationConfig serializationConfig)
        {
            mSDServerConfig = sdServerConfig;
            mSDClientConfig = sdClientConfig;
            mSerializationConfig = serializationConfig;
            mIsModified = false;
            mByteOrderPresenter = new ByteOrderPresenter(mSerializationConfig);

            //Change the decimal seperator for this pg-application to '.' instead of depending on current culture
            CultureInfo customCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            // The current culture is cloned first because a culture's NumberFormat can be
            // read-only, and changing a clone leaves the thread's culture untouched. Under a
            // culture whose separator is ',', a delay of 0.5 would show as "0,5"; here it shows as
            // "0.5".
            customCulture.NumberFormat.NumberDecimalSeparator = ".";
            mCustomCulture = customCulture;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// SD Server Configuration
        /// </summary>
        internal VSDServerConfig SDServerConfig
        {
            // Returns the same object the setters write to, so the caller sees every accepted
            // edit.
            get { return mSDServerConfig; }
        }

        /// <summary>
        /// SD Client Configuration
        /// </summary>
        internal VSDClientConfig SDClientConfig
        {
            get { return mSDClientConfig; }
        }

        /// <summary>
        /// Serialization Configuration
        /// </summary>
        internal VSerializationConfig SerializationConfig
        {
            get { return mSerializationConfig; }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Releases all resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            // Dispose(bool) frees the byte order presenter whatever the flag, since the fields
            // hold no unmanaged resources.
            Dispose(true);
        }

        /// <summary>
        /// Releases unmanaged resources and optionally releases managed resources
        /// </summary>
        /// <param name="disposing">
        /// <c>True</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Free managed resources
            if (mByteOrderPresenter != null)
            {
                mByteOrderPresenter.Dispose();
                // Setting the field to null makes a repeated Dispose call a no-op.
                mByteOrderPresenter = null;
            }
        }

        #endregion

        #region Manage Modification

        /// <summary>
        /// Is Modified
        /// </summary>
        internal bool IsModified
        {
            get { return mIsModified; }
            set
            {
                // A plain assignment that raises no event, so anyone tracking modification must
                // read the property.
                mIsModified = value;
            }
        }

        #endregion

        #region SD Server Configuration

        /// <summary>
        /// All eight server properties share the category key StrDevCatSDServerSettings, and the
        /// TTL display key is reused by the client section.
        /// </summary>
        [LocalizedCategory("StrDevCatSDServerSettings")]
        [LocalizedDisplayName("StrDevSDConfigTTL")]
        public string SDServerTTL
        {
            // Integer text has no decimal separator, so the uint getters use plain ToString rather
            // than the custom culture.
            get { return mSDServerConfig.TTL.ToString(); }
            set
            {
                uint valueNumber = 0;
                // Text such as "abc", "-5" or "4294967296" fails uint.TryParse, so the stored TTL
                // and IsModified stay as they were.
                if (uint.TryParse(value, out valueNumber))
                {
                    //check if value has changed
                    if (mSDServerConfig.TTL != valueNumber)
                    {
                        mSDServerConfig.TTL = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returning false makes the grid draw the value in regular type, as if it matched its
        /// default, and excludes it from designer serialization.
        /// </summary>
        private bool ShouldSerializeSDServerTTL()
        {
            return false;
        }


        [LocalizedCategory("StrDevCatSDServerSettings")]
        [LocalizedDisplayName("StrDevSDConfigResponseDelayMin")]
        public string SDServerResponseDelayMin
        {
            // Formatted with the '.' culture, so a stored 0.01 appears as "0.01" regardless of the
            // user's locale.
            get { return mSDServerConfig.ResponseDelayMin.ToString(mCustomCulture); }
            set
            {
                double valueNumber = 0.0;
                // Only a true result from ConvertToDouble writes the value; on false the edit is
                // dropped and the old delay stays.
                if (value.ConvertToDouble(ref valueNumber))
                {
                    //check if value has changed
                    if (mSDServerConfig.ResponseDelayMin != valueNumber)
                    {
                        // If this assignment throws, IsModified is not set, because the flag is
                        // written second.
                        mSDServerConfig.ResponseDelayMin = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSDServerResponseDelayMin()
        {
            return false;
        }


        [LocalizedCategory("StrDevCatSDServerSettings")]
        [LocalizedDisplayName("StrDevSDConfigResponseDelayMax")]
        public string SDServerResponseDelayMax
        {
            // Stored independently of ResponseDelayMin; no ordering between minimum and maximum is
            // enforced here.
            get { return mSDServerConfig.ResponseDelayMax.ToString(mCustomCulture); }
            set
            {
                double valueNumber = 0.0;
                if (value.ConvertToDouble(ref valueNumber))
                {
                    //check if value has changed
                    if (mSDServerConfig.ResponseDelayMax != valueNumber)
                    {
                        mSDServerConfig.ResponseDelayMax = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSDServerResponseDelayMax()
        {
            return false;
        }


        /// <summary>
        /// The initial delay bounds are doubles handled exactly like the response delays: parsed by
        /// ConvertToDouble, compared exactly and shown with '.'.
        /// </summary>
        [LocalizedCategory("StrDevCatSDServerSettings")]
        [LocalizedDisplayName("StrDevSDConfigInitialDelayMin")]
        public string SDServerInitialDelayMin
        {
            get { return mSDServerConfig.InitialDelayMin.ToString(mCustomCulture); }
            set
            {
                double valueNumber = 0.0;
                // A failed conversion leaves IsModified untouched, so an invalid entry never marks
                // the page changed.
                if (value.ConvertToDouble(ref valueNumber))
                {
                    //check if value has changed
                    if (mSDServerConfig.InitialDelayMin != valueNumber)
                    {
                        mSDServerConfig.InitialDelayMin = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSDServerInitialDelayMin()
        {
            return false;
        }


        [LocalizedCategory("StrDevCatSDServerSettings")]
        [LocalizedDisplayName("StrDevSDConfigInitialDelayMax")]
        public string SDServerInitialDelayMax
        {
            get { return mSDServerConfig.InitialDelayMax.ToString(mCustomCulture); }
            set
            {
                double valueNumber = 0.0;
                // Stored independently of InitialDelayMin; no ordering between the two is checked.
                if (value.ConvertToDouble(ref valueNumber))
                {
                    //check if value has changed
                    if (mSDServerConfig.InitialDelayMax != valueNumber)
                    {
                        mSDServerConfig.InitialDelayMax = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSDServerInitialDelayMax()
        {
            return false;
        }


        [LocalizedCategory("StrDevCatSDServerSettings")]
        [LocalizedDisplayName("StrDevSDConfigInitialRepetitionsBaseDelay")]
        public string SDServerInitialRepetitionsBaseDelay
        {
            // The base delay is a double and, like the other delays, is shown through the custom
            // culture.
            get { return mSDServerConfig.InitialRepetitionsBaseDelay.ToString(mCustomCulture); }
            set
            {
                double valueNumber = 0.0;
                if (value.ConvertToDouble(ref valueNumber))
                {
                    //check if value has changed
                    if (mSDServerConfig.InitialRepetitionsBaseDelay != valueNumber)
                    {
                        mSDServerConfig.InitialRepetitionsBaseDelay = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSDServerInitialRepetitionsBaseDelay()
        {
            return false;
        }


        [LocalizedCategory("StrDevCatSDServerSettings")]
        [LocalizedDisplayName("StrDevSDConfigInitialRepetitionsMax")]
        public string SDServerInitialRepetitionsMax
        {
            // A count, so it uses uint parsing; a fractional entry like "2.5" fails TryParse and
            // is dropped.
            get { return mSDServerConfig.InitialRepetitionsMax.ToString(); }
            set
            {
                uint valueNumber = 0;
                if (uint.TryParse(value, out valueNumber))
                {
                    //check if value has changed
                    if (mSDServerConfig.InitialRepetitionsMax != valueNumber)
                    {
                        // Written and flagged only when the count differs: changing 3 to 5 sets
                        // IsModified, while 3 to 3 does not.
                        mSDServerConfig.InitialRepetitionsMax = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSDServerInitialRepetitionsMax()
        {
            return false;
        }


        /// <summary>
        /// Only the server section has an offer cycle time; the client section ends with
        /// InitialRepetitionsMax.
        /// </summary>
        [LocalizedCategory("StrDevCatSDServerSettings")]
        [LocalizedDisplayName("StrDevSDServerOfferCycleTime")]
        public string SDServerOfferCycleTime
        {
            get { return mSDServerConfig.OfferCycleTime.ToString(mCustomCulture); }
            set
            {
                double valueNumber = 0.0;
                if (value.ConvertToDouble(ref valueNumber))
                {
                    //check if value has changed
                    if (mSDServerConfig.OfferCycleTime != valueNumber)
                    {
                        mSDServerConfig.OfferCycleTime = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSDServerOfferCycleTime()
        {
            return false;
        }

        #endregion

        #region SD Client Configuration

        /// <summary>
        /// The client properties mirror the server ones but write to mSDClientConfig, so a client
        /// edit never touches the server values, even under identical display names.
        /// </summary>
        [LocalizedCategory("StrDevCatSDClientSettings")]
        [LocalizedDisplayName("StrDevSDConfigTTL")]
        public string SDClientTTL
        {
            get { return mSDClientConfig.TTL.ToString(); }
            set
            {
                uint valueNumber = 0;
                // As on the server side, "-1" or an empty string fails to parse and is ignored.
                if (uint.TryParse(value, out valueNumber))
                {
                    //check if value has changed
                    if (mSDClientConfig.TTL != valueNumber)
                    {
                        mSDClientConfig.TTL = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSDClientTTL()
        {
            return false;
        }


        /// <summary>
        /// Client delays are converted and compared exactly as on the server side, but against the
        /// client configuration object.
        /// </summary>
        [LocalizedCategory("StrDevCatSDClientSettings")]
        [LocalizedDisplayName("StrDevSDConfigResponseDelayMin")]
        public string SDClientResponseDelayMin
        {
            get { return mSDClientConfig.ResponseDelayMin.ToString(mCustomCulture); }
            set
            {
                double valueNumber = 0.0;
                // ConvertToDouble receives valueNumber by ref; its value is used only after a true
                // result.
                if (value.ConvertToDouble(ref valueNumber))
                {
                    //check if value has changed
                    if (mSDClientConfig.ResponseDelayMin != valueNumber)
                    {
                        mSDClientConfig.ResponseDelayMin = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSDClientResponseDelayMin()
        {
            return false;
        }


        [LocalizedCategory("StrDevCatSDClientSettings")]
        [LocalizedDisplayName("StrDevSDConfigResponseDelayMax")]
        public string SDClientResponseDelayMax
        {
            // Stored independently of the client ResponseDelayMin; no ordering is enforced.
            get { return mSDClientConfig.ResponseDelayMax.ToString(mCustomCulture); }
            set
            {
                double valueNumber = 0.0;
                if (value.ConvertToDouble(ref valueNumber))
                {
                    //check if value has changed
                    if (mSDClientConfig.ResponseDelayMax != valueNumber)
                    {
                        mSDClientConfig.ResponseDelayMax = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSDClientResponseDelayMax()
        {
            return false;
        }


        [LocalizedCategory("StrDevCatSDClientSettings")]
        [LocalizedDisplayName("StrDevSDConfigInitialDelayMin")]
        public string SDClientInitialDelayMin
        {
            get { return mSDClientConfig.InitialDelayMin.ToString(mCustomCulture); }
            set
            {
                double valueNumber = 0.0;
                if (value.ConvertToDouble(ref valueNumber))
                {
                    //check if value has changed
                    if (mSDClientConfig.InitialDelayMin != valueNumber)
                    {
                        mSDClientConfig.InitialDelayMin = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSDClientInitialDelayMin()
        {
            return false;
        }


        [LocalizedCategory("StrDevCatSDClientSettings")]
        [LocalizedDisplayName("StrDevSDConfigInitialDelayMax")]
        public string SDClientInitialDelayMax
        {
            get { return mSDClientConfig.InitialDelayMax.ToString(mCustomCulture); }
            set
            {
                double valueNumber = 0.0;
                // No ordering against the client InitialDelayMin is enforced here.
                if (value.ConvertToDouble(ref valueNumber))
                {
                    //check if value has changed
                    if (mSDClientConfig.InitialDelayMax != valueNumber)
                    {
                        mSDClientConfig.InitialDelayMax = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSDClientInitialDelayMax()
        {
            return false;
        }


        /// <summary>
        /// The client base delay is a double formatted through the custom culture, so 0.25 shows as
        /// "0.25".
        /// </summary>
        [LocalizedCategory("StrDevCatSDClientSettings")]
        [LocalizedDisplayName("StrDevSDConfigInitialRepetitionsBaseDelay")]
        public string SDClientInitialRepetitionsBaseDelay
        {
            get { return mSDClientConfig.InitialRepetitionsBaseDelay.ToString(mCustomCulture); }
            set
            {
                double valueNumber = 0.0;
                if (value.ConvertToDouble(ref valueNumber))
                {
                    //check if value has changed
                    if (mSDClientConfig.InitialRepetitionsBaseDelay != valueNumber)
                    {
                        mSDClientConfig.InitialRepetitionsBaseDelay = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSDClientInitialRepetitionsBaseDelay()
        {
            return false;
        }


        [LocalizedCategory("StrDevCatSDClientSettings")]
        [LocalizedDisplayName("StrDevSDConfigInitialRepetitionsMax")]
        public string SDClientInitialRepetitionsMax
        {
            // An integer count, formatted without the custom culture, as with the client TTL.
            get { return mSDClientConfig.InitialRepetitionsMax.ToString(); }
            set
            {
                uint valueNumber = 0;
                if (uint.TryParse(value, out valueNumber))
                {
                    //check if value has changed
                    if (mSDClientConfig.InitialRepetitionsMax != valueNumber)
                    {
                        mSDClientConfig.InitialRepetitionsMax = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSDClientInitialRepetitionsMax()
        {
            return false;
        }

        #endregion

        #region Serialization Configuration

        /// <summary>
        /// The three serialization properties share one category; two are uint text and one is the
        /// byte order presenter object.
        /// </summary>
        [LocalizedCategory("StrDevCatSerializationSettings")]
        [LocalizedDisplayName("StrDevSerialLengthFieldBitLength")]
        public string SerializationLengthFieldBitLength
        {
            // Any value that parses as uint is stored as given, with no range or multiple-of-eight
            // check here, so "0" or "7" is accepted.
            get { return mSerializationConfig.LengthFieldBitLength.ToString(); }
            set
            {
                uint valueNumber = 0;
                // Text such as "16" parses to 16 and replaces a stored 32, marking the page
                // modified; "sixteen" is dropped.
                if (uint.TryParse(value, out valueNumber))
                {
                    //check if value has changed
                    if (mSerializationConfig.LengthFieldBitLength != valueNumber)
                    {
                        mSerializationConfig.LengthFieldBitLength = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSerializationLengthFieldBitLength()
        {
            return false;
        }


        [LocalizedCategory("StrDevCatSerializationSettings")]
        [LocalizedDisplayName("StrDevSerialAlignment")]
        public string SerializationAlignment
        {
            // Alignment is likewise stored as any parsed uint, and the getter uses plain ToString.
            get { return mSerializationConfig.Alignment.ToString(); }
            set
            {
                uint valueNumber = 0;
                // A stored alignment of 8 and an entry "8" compare equal, so IsModified is not
                // set.
                if (uint.TryParse(value, out valueNumber))
                {
                    //check if value has changed
                    if (mSerializationConfig.Alignment != valueNumber)
                    {
                        mSerializationConfig.Alignment = valueNumber;
                        IsModified = true;
                    }
                }
            }
        }

        private bool ShouldSerializeSerializationAlignment()
        {
            return false;
        }


        /// <summary>
        /// Unlike the other properties, this one exposes the ByteOrderPresenter object itself
        /// rather than a string.
        /// </summary>
        [LocalizedCategory("StrDevCatSerializationSettings")]
        [LocalizedDisplayName("StrDevSerialByteOrder")]
        public ByteOrderPresenter SerializationByteOrder
        {
            get
            {
                // Refresh runs on every read, before the presenter is handed to the grid, not only
                // once at construction.
                mByteOrderPresenter.Refresh();
                return mByteOrderPresenter;
            }
            set 
            { 
                // The setter replaces the presenter and sets IsModified unconditionally, even when
                // the same instance is assigned; the previous instance is not disposed here.
                mByteOrderPresenter = value;
                IsModified = true;
            }
        }

        /// <summary>
        /// As with the string properties, false keeps the byte order entry in regular type.
        /// </summary>
        private bool ShouldSerializeSerializationByteOrder()
        {
            return false;
        }

        #endregion
    }
}
