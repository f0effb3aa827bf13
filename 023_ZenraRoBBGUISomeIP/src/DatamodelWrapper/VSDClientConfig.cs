/*
 * Wraps an SD client configuration, exposing its TTL and timing values to the GUI. All seven
 * values are copied at construction and returned from those copies, while Name is read live. Each
 * setter compares the new value with its copy, calls the matching Change method on the model only
 * when the value differs, and then stores it. No notifications are raised, and no value is checked
 * against another.
 */
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    public class VSDClientConfig
    {
        private ISDClientConfig mSDClientConfig;
        private ISOMEIPBinding mSomeIPBinding;
        /// <summary>
        /// Cached copies. Reads never go back to mSDClientConfig, so they show only the
        /// construction snapshot plus changes made through these setters.
        /// </summary>
        private uint mTTL;
        private double mResponseDelayMin;
        private double mResponseDelayMax;
        private double mInitialDelayMin;
        private double mInitialDelayMax;
        private double mInitialRepetitionsBaseDelay;
        private uint mInitialRepetitionsMax;

        public VSDClientConfig(ISDClientConfig sdClientConfig, ISOMEIPBinding someIPBinding)
        {
            mSDClientConfig = sdClientConfig;
            mSomeIPBinding = someIPBinding;
            mTTL = mSDClientConfig.TTL;
            mResponseDelayMin = mSDClientConfig.ResponseDelayMin;
            mResponseDelayMax = mSDClientConfig.ResponseDelayMax;
            mInitialDelayMin = mSDClientConfig.InitialDelayMin;
            mInitialDelayMax = mSDClientConfig.InitialDelayMax;
            mInitialRepetitionsBaseDelay = mSDClientConfig.InitialRepetitionsBaseDelay;
            mInitialRepetitionsMax = mSDClientConfig.InitialRepetitionsMax;
        }

        public string Name
        {
            get
            {
                return mSDClientConfig.Name;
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
                // A TTL of 0 passes like any other uint; equality with the cached value is the
                // only filter.
                if (mTTL != value)
                {
                    mSDClientConfig.ChangeTTL(value);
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
                // Doubles compare exactly: 0.5 over a cached 0.5 is skipped, but 0.5000001 is
                // forwarded. NaN never equals itself, so assigning NaN always calls
                // ChangeResponseDelayMin, even when NaN is already cached.
                if (mResponseDelayMin != value)
                {
                    mSDClientConfig.ChangeResponseDelayMin(value);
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
                // Max is forwarded on its own and is not compared with ResponseDelayMin here, so
                // e.g. a Max of 0.1 under a Min of 0.2 still reaches ChangeResponseDelayMax.
                if (mResponseDelayMax != value)
                {
                    mSDClientConfig.ChangeResponseDelayMax(value);
                    mResponseDelayMax = value;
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
                // The same exact-equality rule as the response delays. The cache changes only
                // after ChangeInitialDelayMin returns, so a call that throws leaves the old value
                // visible.
                if (mInitialDelayMin != value)
                {
                    mSDClientConfig.ChangeInitialDelayMin(value);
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
                // Independent of InitialDelayMin, like the response-delay pair.
                if (mInitialDelayMax != value)
                {
                    mSDClientConfig.ChangeInitialDelayMax(value);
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
                // Stored and forwarded as given; this class derives nothing from it or from
                // InitialRepetitionsMax.
                if (mInitialRepetitionsBaseDelay != value)
                {
                    mSDClientConfig.ChangeInitialRepetitionsBaseDelay(value);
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
                // Zero and large uint values alike are forwarded whenever they differ from the
                // cache.
                if (mInitialRepetitionsMax != value)
                {
                    mSDClientConfig.ChangeInitialRepetitionsMax(value);
                    mInitialRepetitionsMax = value;
                }
            }
        }

        public ISDClientConfig SDClientConfig
        {
            get
            {
                return mSDClientConfig;
            }
        }
    }
}
