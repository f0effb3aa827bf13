/*
 * Keeps the DAQ configuration choices as pairs of current and default flags, plus a dictionary
 * from UInt16 keys to UInt32 CAN ids and a default CAN id. The constructor sets both sides of each
 * pair to built-in values; SetMcDaqConfig later overwrites them from an IDaqConfig, so current
 * selections made before that call are lost.
 */
using System;
using System.Collections.Generic;

using Vector.McModule;

using ZenraRo.XCPConfigurator.Database;

namespace ZenraRo.XCPConfigurator.Model
{
  /// <summary>
  /// Holds the settings for the Daq configuration.
  /// </summary>
  class VDaqConfigurationSettings
  {
    /// <summary>
    /// Kept from SetMcDaqConfig; null until that call.
    /// </summary>
    private IDaqConfig mMcDaqConfig;

    private Boolean mUseA2LDaqEvents;
    private Boolean mDefaultUseA2LDaqEvents;

    private Boolean mUseA2LDaqLists;
    private Boolean mDefaultUseA2LDaqLists;

    private Boolean mUseDaqListsAutomaticDetection;
    private Boolean mDefaultUseDaqListsAutomaticDetection;

    private Boolean mUseDaqListsDynamic;
    private Boolean mDefaultUseDaqListsDynamic;

    private Boolean mUsePredefinedDaqLists;
    private Boolean mDefaultUsePredefinedDaqLists;

    /// <summary>
    /// Starts empty; the setter replaces the whole dictionary reference rather than merging
    /// entries.
    /// </summary>
    private Dictionary<UInt16, UInt32> mDefaultDaqListToFixedCanIdDictionary;
    private UInt32 mDefaultDaqCanId;

    public VDaqConfigurationSettings()
    {
      mMcDaqConfig = null;

      mDefaultDaqListToFixedCanIdDictionary = new Dictionary<UInt16, UInt32>();
      mDefaultDaqCanId = 0;

      // Both A2L flags start on and the three DAQ list mode flags start off, matching their
      // defaults.
      mUseA2LDaqEvents = true;
      mUseA2LDaqLists = true;
      mUseDaqListsAutomaticDetection = false;
      mUseDaqListsDynamic = false;
      mUsePredefinedDaqLists = false;

      mDefaultUseA2LDaqEvents = true;
      mDefaultUseA2LDaqLists = true;
      mDefaultUseDaqListsAutomaticDetection = false;
      mDefaultUseDaqListsDynamic = false;
      mDefaultUsePredefinedDaqLists = false;
    }

    /// <summary>
    /// Flag indicating that the A2L events should be used.
    /// </summary>
    public Boolean UseA2LDaqEvents
    {
      get { return mUseA2LDaqEvents; }
      set { mUseA2LDaqEvents = value;  }
    }

    /// <summary>
    /// The default flags have no setters; besides the constructor, only SetMcDaqConfig changes
    /// three of them.
    /// </summary>
    public Boolean DefaultUseA2LDaqEvents
    {
      get { return mDefaultUseA2LDaqEvents;  }
    }

    /// <summary>
    /// Flag indicating that the A2L DAQ list should be used.
    /// </summary>
    public Boolean UseA2LDaqLists
    {
      get { return mUseA2LDaqLists; }
      set { mUseA2LDaqLists = value; }
    }

    public Boolean DefaultUseA2LDaqLists
    {
      get { return mDefaultUseA2LDaqLists; }
    }

    /// <summary>
    /// Flag indicating automatic detection of DAQ lists shoud be used.
    /// </summary>
    public Boolean UseDaqListsAutomaticDetection
    {
      get { return mUseDaqListsAutomaticDetection; }
      set { mUseDaqListsAutomaticDetection = value; }
    }

    public Boolean DefaultUseDaqListsAutomaticDetection
    {
      get { return mDefaultUseDaqListsAutomaticDetection; }
    }

    /// <summary>
    /// Flag indicating dynamic DAQ lists should be used.
    /// </summary>
    public Boolean UseDaqListsDynamic
    {
      get { return mUseDaqListsDynamic; }
      set { mUseDaqListsDynamic = value; }
    }

    public Boolean DefaultUseDaqListsDynamic
    {
      get { return mDefaultUseDaqListsDynamic; }
    }

    /// <summary>
    /// Flag indicating predefined DAQ lists should be used.
    /// </summary>
    public Boolean UsePredefinedDaqLists
    {
      get { return mUsePredefinedDaqLists; }
      set { mUsePredefinedDaqLists = value; }
    }

    public Boolean DefaultUsePredefinedDaqLists
    {
      get { return mDefaultUsePredefinedDaqLists; }
    }
    public Dictionary<UInt16, UInt32> DefaultDaqListToFixedCanIdDictionary
    {
      get { return mDefaultDaqListToFixedCanIdDictionary; }
      set { mDefaultDaqListToFixedCanIdDictionary = value; }
    }

    public uint DefaultDaqCanId
    {
      get { return mDefaultDaqCanId; }
      set { mDefaultDaqCanId = value;  }
    }

    /// <summary>
    /// The argument must not be null, since its properties are read at once. The dynamic,
    /// auto-detection and predefined-list defaults come from the config and are then copied into
    /// the current flags, replacing any earlier choice. The two A2L flags are set straight into
    /// their current values, so their defaults stay true from the constructor.
    /// </summary>
    public void SetMcDaqConfig(IDaqConfig daqConfig)
    {
      mMcDaqConfig = daqConfig;
      
      // Detect default values
      mDefaultUseDaqListsDynamic = mMcDaqConfig.DaqListDynamic;
      mDefaultUseDaqListsAutomaticDetection = mMcDaqConfig.DaqListAutoDetection;
      mDefaultUsePredefinedDaqLists = mMcDaqConfig.UsePredefinedDaqLists;
      mUseA2LDaqEvents = mMcDaqConfig.UseA2LEventList;
      mUseA2LDaqLists = mMcDaqConfig.UseA2lDaqLists;

      // The detected default values are used as current values
      mUseDaqListsAutomaticDetection = mDefaultUseDaqListsAutomaticDetection;
      mUseDaqListsDynamic = mDefaultUseDaqListsDynamic;
      mUsePredefinedDaqLists = mDefaultUsePredefinedDaqLists;
    }

  }
}
