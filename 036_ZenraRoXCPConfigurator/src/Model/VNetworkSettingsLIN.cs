/*
 * Holds LIN transport-layer settings (channel, request and response ids, NAD) and raises
 * TransportLayerSettingsChanged whenever one of these four actually changes. The Default values
 * are stored separately, and setting them raises no event.
 */
using System;

namespace ZenraRo.XCPConfigurator.Model
{
  class VNetworkSettingsLIN
  {
    #region transport layer settings changed handler type definition

    public delegate void TransportLayerSettingsChangedHandler();

    #endregion

    public event TransportLayerSettingsChangedHandler TransportLayerSettingsChanged;

    /// <summary>
    /// Sets through the properties; since the fields already hold 0, no value changes and no event
    /// is raised.
    /// </summary>
    public VNetworkSettingsLIN()
    {
      Channel = 0;
      RequestID = 0;
      ResponseID = 0;
      Nad = 0;
    }

    public UInt16 Channel
    {
      get
      {
        return mChannel;
      }

      set
      {
        // Assigning the same value is ignored, so listeners are notified only on a real change.
        if (mChannel != value)
        {
          mChannel = value;

          if (TransportLayerSettingsChanged != null)
          {
            TransportLayerSettingsChanged();
          }
        }
      }
    }

    public Byte RequestID
    {
      get
      {
        return mRequestId;
      }

      set
      {
        // Values above 0x3F are silently dropped: the field keeps its old value and no event
        // fires, e.g. 0x40 leaves the id unchanged.
        if (mRequestId != value && value <= 0x3f && value >= 0)
        {
          mRequestId = value;

          if (TransportLayerSettingsChanged != null)
          {
            TransportLayerSettingsChanged();
          }
        }
      }
    }

    public Byte ResponseID
    {
      get
      {
        return mResponseId;
      }

      set
      {
        // Same 0x3F limit as RequestID; out-of-range values are ignored without notice.
        if (mResponseId != value && value <= 0x3f && value >= 0)
        {
          mResponseId = value;

          if (TransportLayerSettingsChanged != null)
          {
            TransportLayerSettingsChanged();
          }
        }
      }
    }

    public Byte Nad
    {
      get
      {
        return mNad;
      }

      set
      {
        // Unlike the two ids, any byte value is accepted.
        if (mNad != value)
        {
          mNad = value;

          if (TransportLayerSettingsChanged != null)
          {
            TransportLayerSettingsChanged();
          }
        }
      }
    }

    public Byte DefaultRequestID
    {
      get
      {
        return mDefaultRequestId;
      }

      set
      {
        mDefaultRequestId = value;
      }
    }

    public Byte DefaultResponseID
    {
      get
      {
        return mDefaultResponseId;
      }

      set
      {
        mDefaultResponseId = value;
      }
    }

    public Byte DefaultNAD
    {
      get
      {
        return mDefaultNad;
      }

      set
      {
        mDefaultNad = value;
      }
    }

    private UInt16 mChannel;
    private Byte mRequestId;
    private Byte mResponseId;
    private Byte mNad;


    private Byte mDefaultRequestId;
    private Byte mDefaultResponseId;
    private Byte mDefaultNad;
  }
}
