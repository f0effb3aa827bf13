/*
 * Wraps a serialization configuration, caching its alignment, byte order and length-field bit
 * length and reading the name live from the model. Each setter calls the model's Change method
 * only for a value that differs from the cache. It updates the cache afterwards, so a failing
 * Change call leaves the old value in place.
 */
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    public class VSerializationConfig
    {
        private ISerializationConfig mSerializationConfig;
        private ISOMEIPBinding mSomeIPBinding;
        private uint mAlignment;
        private ByteOrderType mByteOrder;
        private uint mLengthFieldBitLength;

        public VSerializationConfig(ISerializationConfig serializationConfig, ISOMEIPBinding someIPBinding)
        {
            mSerializationConfig = serializationConfig;
            mSomeIPBinding = someIPBinding;
            mAlignment = mSerializationConfig.Alignment;
            mByteOrder = mSerializationConfig.ByteOrder;
            mLengthFieldBitLength = mSerializationConfig.LengthFieldBitLength;
        }

        public string Name
        {
            get
            {
                return mSerializationConfig.Name;
            }
        }

        public uint Alignment
        {
            get
            {
                return mAlignment;
            }

            set
            {
                // Any uint is accepted, e.g. 0 or 3; this class does not check that the alignment
                // is non-zero or a power of two.
                if (mAlignment != value)
                {
                    mSerializationConfig.ChangeAlignment(value);
                    mAlignment = value;
                }
            }
        }

        public ByteOrderType ByteOrder
        {
            get
            {
                return mByteOrder;
            }

            set
            {
                // Enum values compare by their underlying number, so two enum names that share a
                // value count as equal and skip the call.
                if (mByteOrder != value)
                {
                    mSerializationConfig.ChangeByteOrder(value);
                    mByteOrder = value;
                }
            }
        }

        public uint LengthFieldBitLength
        {
            get
            {
                return mLengthFieldBitLength;
            }

            set
            {
                // Forwarded without a range check; e.g. 24 over a cached 32 calls
                // ChangeLengthFieldBitLength(24) and then caches 24.
                if (mLengthFieldBitLength != value)
                {
                    mSerializationConfig.ChangeLengthFieldBitLength(value);
                    mLengthFieldBitLength = value;
                }
            }
        }

        public ISerializationConfig SerializationConfig
        {
            get
            {
                return mSerializationConfig;
            }
        }
    }
}
