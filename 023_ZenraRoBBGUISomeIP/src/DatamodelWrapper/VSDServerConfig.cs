/*
 * The server-side counterpart of the SD client wrapper, with OfferCycleTime in addition to the
 * TTL, response delays and initial delay and repetition settings. The eight values are snapshotted
 * at construction and served from those copies, while Name is read live from the model. Each
 * setter calls the matching Change method only when the value differs and stores the value
 * afterwards. Nothing here raises notifications or checks one value against another.
 */
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    public class VSDServerConfig
    {
        private ISDServerConfig mSDServerConfig;
        private ISOMEIPBinding mSomeIPBinding;
        /// <summary>
        /// Cache fields; a change made on mSDServerConfig by other code is not seen through these
        /// getters.
        /// </summary>
        private uint mTTL;
        private double mResponseDelayMin;
        private double mResponseDelayMax;
        private double mOfferCycleTime;
        private double mInitialDelayMin;
        private double mInitialDelayMax;
        private double mInitialRepetitionsBaseDelay;
        private uint mInitialRepetitionsMax;

        public VSDServerConfig(ISDServerConfig sdServerConfig, ISOMEIPBinding someIPBinding)
        {
            mSDServerConfig = sdServerConfig;
            mSomeIPBinding = someIPBinding;
            mTTL = mSDServerConfig.TTL;
            mResponseDelayMin = mSDServerConfig.ResponseDelayMin;
            mResponseDelayMax = mSDServerConfig.ResponseDelayMax;
            mOfferCycleTime = mSDServerConfig.OfferCycleTime;
            mInitialDelayMin = mSDServerConfig.InitialDelayMin;
            mInitialDelayMax = mSDServerConfig.InitialDelayMax;
            mInitialRepetitionsBaseDelay = mSDServerConfig.InitialRepetitionsBaseDelay;
            mInitialRepetitionsMax = mSDServerConfig.InitialRepetitionsMax;
        }

        public string Name
        {
            get
            {
                return mSDServerConfig.Name;
            }
        }

        public uint TTL
        {
            get
            {
                return mTTL;
            }

            set
            {
                // Equality with the cached TTL is the only filter; 0 or uint.MaxValue go through
                // unchanged.
                if (mTTL != value)
                {
                    mSDServerConfig.ChangeTTL(value);
                    mTTL = value;
                }
            }
        }

        public double ResponseDelayMin
        {
            get
            {
                return mResponseDelayMin;
            }

            set
            {
                // Exact double comparison: a cached 1.0 blocks 1.0 but not 1.0000001, and a NaN
                // value always counts as different.
                if (mResponseDelayMin != value)
                {
                    mSDServerConfig.ChangeResponseDelayMin(value);
                    mResponseDelayMin = value;
                }
            }
        }

        public double ResponseDelayMax
        {
            get
            {
                return mResponseDelayMax;
            }

            set
            {
                // Set independently of ResponseDelayMin, so a Max below the current Min is still
                // forwarded.
                if (mResponseDelayMax != value)
                {
                    mSDServerConfig.ChangeResponseDelayMax(value);
                    mResponseDelayMax = value;
                }
            }
        }

        public double OfferCycleTime
        {
            get
            {
                return mOfferCycleTime;
            }

            set
            {
                // The model is changed first; if ChangeOfferCycleTime throws, mOfferCycleTime
                // keeps its previous value and the getter still returns it. A value of 0 or a
                // negative value is forwarded as given.
                if (mOfferCycleTime != value)
                {
                    mSDServerConfig.ChangeOfferCycleTime(value);
                    mOfferCycleTime = value;
                }
            }
        }

        public double InitialDelayMin
        {
            get
            {
                return mInitialDelayMin;
            }

            set
            {
                // The Min and Max of the initial delay are again independent setters, each
                // forwarded on its own.
                if (mInitialDelayMin != value)
                {
                    mSDServerConfig.ChangeInitialDelayMin(value);
                    mInitialDelayMin = value;
                }
            }
        }

        public double InitialDelayMax
        {
            get
            {
                return mInitialDelayMax;
            }

            set
            {
                if (mInitialDelayMax != value)
                {
                    mSDServerConfig.ChangeInitialDelayMax(value);
                    mInitialDelayMax = value;
                }
            }
        }

        public double InitialRepetitionsBaseDelay
        {
            get
            {
                return mInitialRepetitionsBaseDelay;
            }

            set
            {
                // Stored as given; nothing in this class combines it with InitialRepetitionsMax.
                if (mInitialRepetitionsBaseDelay != value)
                {
                    mSDServerConfig.ChangeInitialRepetitionsBaseDelay(value);
                    mInitialRepetitionsBaseDelay = value;
                }
            }
        }

        public uint InitialRepetitionsMax
        {
            get
            {
                return mInitialRepetitionsMax;
            }

            set
            {
                // Any differing uint, including 0, reaches ChangeInitialRepetitionsMax before the
                // cache is updated.
                if (mInitialRepetitionsMax != value)
                {
                    mSDServerConfig.ChangeInitialRepetitionsMax(value);
                    mInitialRepetitionsMax = value;
                }
            }
        }

        public ISDServerConfig SDServerConfig
        {
            get
            {
                return mSDServerConfig;
            }
        }
    }
}
