using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using JaldaNex.DataExchange;

using ZenraRo.SignalGenerators.Model;
using JaldaNex.SignalGenerators;
using JaldaNex.BasicTypes;
using ZenraRo.Runtime;
using ZenraRo.SignalGenerators.Properties;
using ZenraRo.SystemVariables;
using Vector.SymbolSelection;

namespace ZenraRo.SignalGenerators.Model
{
    /// <summary>
    /// Implementation of the ISignalGeneratorServices
    /// </summary>
    public class SignalGeneratorServices : ISignalGeneratorServices
    {

      private static SignalGeneratorServices sInstance = null;
        
      private SignalGeneratorData.GeneratorDataTable mGeneratorData;
      private IList<GeneratorItem> mAllGeneratorTypes;


      //The singleton pattern on instanciaton
      private SignalGeneratorServices()
      {
        // The model data must exist before first access, since this instance subscribes to it for
        // its whole lifetime and is never unsubscribed.
        mGeneratorData = SignalGeneratorModel.Instance.ModelData;

        //register for signal generator changes
        mGeneratorData.GeneratorsAdded += new GeneratorsAddedEventHandler(mGeneratorData_GeneratorsAdded);
        mGeneratorData.GeneratorsRemoved += new GeneratorsRemovedEventHandler(mGeneratorData_GeneratorsRemoved);
        mGeneratorData.GeneratorsStateChanged += new GeneratorsStateChangedHandler(mGeneratorData_GeneratorsStateChanged);
        mGeneratorData.GeneratorsActivationChanged += new GeneratorsActivationChangedHandler(Model_GeneratorsActivationChanged);

        // A private copy is taken so the list handed out never changes with the source collection.
        mAllGeneratorTypes = new List<GeneratorItem>(GeneratorTypes.AllGeneratorItems);
      }


      /// <summary>
      /// Get singleton instance
      /// </summary>
      internal static SignalGeneratorServices Instance
      {
        get
        {
          // Not guarded by a lock, so first access is expected on a single thread, typically the
          // UI thread.
          if (sInstance == null)
            sInstance = new SignalGeneratorServices();

          return sInstance;
        }
      }

      /// <summary>
      /// Event fires if generators are added in CANoe, sends the unique IDs of them
      /// </summary>
      public event GeneratorsAddedEventHandler GeneratorsAdded;   

      /// <summary>
      /// Event fires if generators are removed in CANoe, sends the unique IDs of them
      /// </summary>
      public event GeneratorsRemovedEventHandler GeneratorsRemoved;
      
      /// <summary>
      /// Event fires if generators change state from outside, signals the unique IDs and states of them 
      /// </summary>
      public event GeneratorsStateChangedHandler GeneratorsStateChanged;

      /// <summary>
      /// Event fires if generators change its activation from outside
      /// </summary>
      public event GeneratorsActivationChangedHandler GeneratorsActivationChanged;

      #region ISignalGeneratorServices Members

      /// <summary>
      /// Get all signal generators in CANoe configuration
      /// </summary>
      public SignalGeneratorList SignalGenerators
      {
        get
        {
          return mGeneratorData.GetAllGenerators();
        }
      }

      /// <summary>
      /// Get all supported generator types
      /// </summary>
      public IList<GeneratorItem> AllGeneratorTypes
      {
        get
        {
          return mAllGeneratorTypes;
        }
      }


      /// <summary>
      /// returns a persistent and platform independent signal ID to identify an existing signal symbol
      /// network may be left empty, in this case it will be evaluated via symbol engine service
      /// </summary>
      /// <param name="name">signal name</param>
      /// <param name="database">name of the network database containing this signal</param>
      /// <param name="node">name of the sending node</param>
      /// <param name="message">name of the sending message</param>
      /// <param name="network">name of the network segment where the transmitting node is assigned to</param>
      /// <returns></returns>
      public SymbolID CreateSignalSymbol(string name, string database, string node, string message, string network)
      {
        // An empty or null network is resolved from the database, so the stored ID always carries
        // a network when one can be resolved.
        if (String.IsNullOrEmpty(network))
        {
          network = CANoeServiceAdapter.ResolveNetworkName(database);                   
        }
        // Minus one is the sub type used for symbols that carry none.
        return new SymbolID(SymbolType.Signal, name, database, node, message, network, -1);
      }


      /// <summary>
      /// returns a persistent and platform independent signal ID to identify an existing environment variable symbol
      /// </summary>
      /// <param name="name">environment variable name</param>
      /// <param name="database">name of the IL database containing this environment variable</param>
      /// <returns></returns>
      public SymbolID CreateEnvVarSymbol(string name, string database)
      {
        return new SymbolID(SymbolType.EnvironmentVariable, name, database, "", "", "", -1);
      }


      /// <summary>
      /// returns a persistent and platform independent signal ID to identify an existing system variable symbol
      /// </summary>
      /// <param name="name">system variable name</param>
      /// <returns></returns>
      public SymbolID CreateSysVarSymbol(string name)
      {
        // A name counts as an array element or member when '.' or '[' appears at or after the last
        // "::" separator, so namespace dots before it are ignored. For "NS::Var[2]" the search
        // starts at index 2 and finds '['; for "NS.Sub::Var" it starts at the "::" and finds
        // nothing, so the type is SysVar.
        bool isArrayElem = name.IndexOfAny(new char[] { '.', '[' }, (name.LastIndexOf("::") == -1) ? 0 : name.LastIndexOf("::")) != -1;
        return new SymbolID(isArrayElem? SymbolType.SysVarArrayElement : SymbolType.SysVar , name, "", "", "", "", -1);
      }

      /// <summary>
      /// Creates relative FB port signal
      /// </summary>
      /// <param name="name">unique FB pin (reference) name</param>
      /// <param name="subType">The datatype for the FB reference (see UseDirectIL)</param>
      /// <returns>Proper SymbolID</returns>
      public SymbolID CreateFBPortSymbol(string name, long subType)
      {
        return new SymbolID(SymbolType.FBPort, name, "", "", "", "", subType);
      }

      /// <summary>
      /// Add a new signal generator with the given symbol to the CANoe configuration
      /// </summary>
      /// <remarks>
      /// The generator will be automatically assigned to the first suitable generator type available for this CANoe configuration
      /// </remarks>
      /// <param name="symbol">signal symbol</param>
      /// <returns>unique ID of the new signal generator</returns>
      public int AddGenerator(SymbolID symbol)
      {
        return SignalGeneratorModel.Instance.AddNewGeneratorForSymbol(symbol);
      }

      /// <summary>
      /// Remove a signal generator from the CANoe configuration
      /// </summary>
      /// <param name="uniqueID">unique ID</param>
      /// <returns>true if successful</returns>
      public bool RemoveSignalGenerator(int uniqueID)
      {
        //find row to the given id
        SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(uniqueID);

        if (gen == null)
          return false;

        //check if allowed
        if (!SignalGeneratorModel.IsGeneratorRemoveAllowed(gen))
          return false;

        //remove generator
        IList<SignalGeneratorData.GeneratorRow> gens = new List<SignalGeneratorData.GeneratorRow>(1);
        gens.Add(gen);
        SignalGeneratorModel.Instance.RemoveGenerators(gens);

        return true;
      }
           
      /// <summary>
      /// get the unique ID of the signal generator for the given symbol
      /// </summary>
      /// <returns>unique ID, 0 if not existing in the configuration</returns>
      public int GetGeneratorID(SymbolID symbol)
      {
        // Zero means no active generator exists for the symbol; inactive generators for the same
        // symbol are not returned.
        int id = 0;

        //find active generator for the symbol
        SignalGeneratorData.GeneratorRow gen = mGeneratorData.GetActiveGeneratorBySymbol(symbol);
        if (gen != null)
          id = (gen.Tag as SignalGenerator).SignalGeneratorID;

        return id;
      }

      /// <summary>
      /// get the current generator state
      /// </summary>
      /// <param name="uniqueID">unique generator ID</param>
      /// <returns>generator state or undefined if no generator exist for this id</returns>
      public GeneratorStatus GetGeneratorState(int uniqueID)
      {
        GeneratorStatus state = GeneratorStatus.Undefined;

        SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(uniqueID);
        if (gen != null)
        {
          state = (GeneratorStatus)gen.GeneratorState;
        }

        return state;
      }

      /// <summary>
      /// show the configuration dialog for the given signal generator
      /// </summary>
      /// <param name="uniqueID">unique generator ID</param>
      public void ConfigureSignalGenerator(int uniqueID)
      {
        SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(uniqueID);
        // The row may be null for an unknown ID; the config check runs before the dialog so a null
        // row is stopped here.
        if (!SignalGeneratorModel.IsGeneratorConfigAllowed(gen))
          return;

        SignalGeneratorDialogs.ShowConfigDialog(gen);        
      }

      /// <summary>
      /// returns the signal generator type for the given signal generator
      /// </summary>
      /// <param name="uniqueID">unique generator ID</param>
      /// <returns>generator type or 'undefined' if no generator exist for this id</returns>
      public GeneratorType GetGeneratorType(int uniqueID)
      {
        // The stateless undefined value is cast into GeneratorType so callers receive one enum
        // type in both cases.
        GeneratorType type = (GeneratorType)GeneratorTypeStateless.Undefined;

        SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(uniqueID);
        if (gen != null)
        {
          type = (GeneratorType)gen.GeneratorType;
        }

        return type;
      }

      /// <summary>
      /// set the type of an existing signal generator
      /// </summary>
      /// <param name="uniqueID">unique generator ID</param>
      /// <param name="type">generator type</param>
      public void SetGeneratorType(int uniqueID, GeneratorType type)
      {
        SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(uniqueID);
        // Checked before the user-defined check and before the row is written, so a refused change
        // leaves the stored type untouched.
        if (!SignalGeneratorModel.IsGeneratorTypeChangeAllowed(gen))
          return;

        //UD generator support?
        if (type == GeneratorType.UserDefined)
        { 
          if (!SignalGeneratorModel.Instance.IsChangeTypeToUDAllowed(gen))
            return;
        }

        // The new type is written to the row first; ChangeGeneratorType then works from the row's
        // updated value.
        gen.GeneratorType = (int)type;
        SignalGeneratorModel.ChangeGeneratorType(gen);        
      }

      /// <summary>
      /// start the given signal generators or continue them if they where paused
      /// </summary>
      /// <param name="uniqueIDs">unique generator IDs</param>
      public void StartContinueGenerators(IList<int> uniqueIDs)
      {
        if (uniqueIDs == null)
          return;

        IList<SignalGeneratorData.GeneratorRow> startGens = new List<SignalGeneratorData.GeneratorRow>(uniqueIDs.Count);
        IList<SignalGeneratorData.GeneratorRow> continueGens = new List<SignalGeneratorData.GeneratorRow>(uniqueIDs.Count);
        foreach (int id in uniqueIDs)
        {
          SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(id);
          // A generator in Idle goes to the start list and one in Paused to the continue list; any
          // other state, or a disallowed operation, leaves the ID out silently. The state is read
          // only after the allowed check, so that check must reject a missing row or the read
          // fails.
          if (SignalGeneratorModel.IsStartStopAllowed(gen) &&
            gen.GeneratorState == (int)GeneratorStatus.Idle)
          {
            startGens.Add(gen);
          }
          else
            if (SignalGeneratorModel.IsPauseContinueAllowed(gen) &&
              gen.GeneratorState == (int)GeneratorStatus.Paused)
            {
              continueGens.Add(gen);
            }
        }
        
        // Starts are issued before continues; both calls run even when their list is empty.
        SignalGeneratorModel.StartStopGenerators(startGens);
        SignalGeneratorModel.PauseContinueGenerators(continueGens);
      }

      /// <summary>
      /// pause the given signal generators
      /// </summary>
      /// <param name="uniqueIDs">unique generator IDs</param>
      public void PauseGenerators(IList<int> uniqueIDs)
      {
        if (uniqueIDs == null)
          return;

        // The capacity of one is only an initial size; the list grows for any number of IDs.
        IList<SignalGeneratorData.GeneratorRow> gens = new List<SignalGeneratorData.GeneratorRow>(1);
        foreach (int id in uniqueIDs)
        {
          SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(id);
          // Only Running generators are paused here; the same pause/continue call serves as resume
          // in StartContinueGenerators, where only Paused ones are passed.
          if (SignalGeneratorModel.IsPauseContinueAllowed(gen) &&
              gen.GeneratorState == (int)GeneratorStatus.Running)
          {
            gens.Add(gen);
          }
        }

        SignalGeneratorModel.PauseContinueGenerators(gens);
      }

      /// <summary>
      /// stop the given signal generators
      /// </summary>
      /// <param name="uniqueIDs">unique generator IDs</param>
      public void StopGenerators(IList<int> uniqueIDs)
      {
        if (uniqueIDs == null)
          return;

        IList<SignalGeneratorData.GeneratorRow> gens = new List<SignalGeneratorData.GeneratorRow>(uniqueIDs.Count);
        foreach (int id in uniqueIDs)
        {
          SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(id);
          // Only Running generators are stopped. Paused ones are skipped, so a paused generator
          // needs a continue before it can be stopped this way.
          if (SignalGeneratorModel.IsStartStopAllowed(gen) &&
              gen.GeneratorState == (int)GeneratorStatus.Running)
          {
            gens.Add(gen); 
          }
        }

        SignalGeneratorModel.StartStopGenerators(gens);
      }

      /// <summary>
      /// Check whether the generator is active
      /// </summary>
      /// <param name="uniqueID">unique generator ID</param>
      /// <returns></returns>
      public bool IsGeneratorActive(int uniqueID)
      {
        SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(uniqueID);

        return ((gen != null) && (gen.Active));
      }

      /// <summary>
      /// Checks whether it is allowed to delete the generator
      /// </summary>
      /// <param name="uniqueID"></param>
      /// <returns>true if allowed</returns>
      public bool IsRemoveAllowed(int uniqueID)
      {
        SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(uniqueID);

        return (SignalGeneratorModel.IsGeneratorRemoveAllowed(gen));
      }

      /// <summary>
      /// Checks whether it is allowed to configure the generator
      /// </summary>
      /// <param name="uniqueID">unique generator ID</param>
      /// <returns>true if allowed</returns>
      public bool IsConfigureAllowed(int uniqueID)
      {
        SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(uniqueID);

        return (SignalGeneratorModel.IsGeneratorConfigAllowed(gen));
      }


      /// <summary>
      /// Checks whether it is allowed to start the generator
      /// </summary>
      /// <param name="uniqueID">unique generator ID</param>
      /// <returns>true if allowed</returns>
      public bool IsStartAllowed(int uniqueID)
      {
        SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(uniqueID);

        // The state is read only when the start/stop check passes, so that check has to return
        // false for an unknown ID for this to return false rather than fail.
        return ((SignalGeneratorModel.IsStartStopAllowed(gen)) && 
          (gen.GeneratorState == (int)GeneratorStatus.Idle));
      }

      /// <summary>
      /// Checks whether it is allowed to stop the generator
      /// </summary>
      /// <param name="uniqueID">unique generator ID</param>
      /// <returns>true if allowed</returns>
      public bool IsStopAllowed(int uniqueID)
      {
        SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(uniqueID);

        return ((SignalGeneratorModel.IsStartStopAllowed(gen)) &&
          (gen.GeneratorState == (int)GeneratorStatus.Running));
      }

      /// <summary>
      /// Checks whether it is allowed to pause the generator
      /// </summary>
      /// <param name="uniqueID">unique generator ID</param>
      /// <returns>true if allowed</returns>
      public bool IsPauseAllowed(int uniqueID)
      {
        SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(uniqueID);

        return ((SignalGeneratorModel.IsPauseContinueAllowed(gen)) &&
          (gen.GeneratorState == (int)GeneratorStatus.Running));
      }

      /// <summary>
      /// Checks whether it is allowed to continue the generator
      /// </summary>
      /// <param name="uniqueID">unique generator ID</param>
      /// <returns>true if allowed</returns>
      public bool IsContinueAllowed(int uniqueID)
      {
        SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(uniqueID);

        return ((SignalGeneratorModel.IsPauseContinueAllowed(gen)) &&
          (gen.GeneratorState == (int)GeneratorStatus.Paused));
      }

      /// <summary>
      /// Checks whether it is allowed to change its type
      /// </summary>
      /// <param name="uniqueID">unique generator ID</param>
      /// <returns>true if allowed</returns>
      public bool IsTypeChangeAllowed(int uniqueID)
      {
        SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(uniqueID);

        return ((SignalGeneratorModel.IsGeneratorTypeChangeAllowed(gen)));
      }

      /// <summary>
      /// Checks whether a signal symbol reference is currently valid
      /// When being referenced by a signal generator the signal must be published by a node assigned to the single affected segment
      /// </summary>
      /// <param name="symbol">symbol id</param>      
      /// <returns>true if allowed</returns>
      public bool IsSymbolAllowed(SymbolID symbol)
      {
        return CANoeServiceAdapter.IsSymbolAllowed(symbol);
      }

      /// <summary>
      /// Checks whether it is allowed to add a new generator
      /// </summary>
      /// <returns>true if allowed</returns>
      public bool IsAddGeneratorAllowed()
      {
        return (SignalGeneratorModel.IsAddGeneratorAllowed());
      }
      /// <summary>
      /// Sets the generator active or inactive
      /// </summary>
      /// <remarks>
      /// If a generator configuration reference becomes invalid, its activation will be cleared.
      /// It can only be reactivated if all references become valid again. Otherwise an error will thrown.
      /// The active property is persistent within the configuration.      
      /// </remarks>
      /// <param name="generatorID">unique generator ID</param>
      /// <param name="active">true, if the generator gets active</param>
      public void ActivateGenerator(int generatorID, bool active)
      {
        SignalGeneratorData.GeneratorRow gen = mGeneratorData.FindByUniqueGeneratorID(generatorID);
        
        if (gen != null)
          SignalGeneratorModel.Instance.ActivateGenerator(gen, active);
      }

      #endregion

      /// <summary>
      /// Raises the GeneratorsStateChanged event
      /// </summary>
      private void mGeneratorData_GeneratorsStateChanged(object sender, StateEventArgs e)
      {
        // Each model event is re-raised with this service as sender and the original arguments, so
        // clients never see the model object.
        if (GeneratorsStateChanged != null)
          GeneratorsStateChanged(this, e);
      }
      /// <summary>
      /// Raises the GeneratorsRemoved event
      /// </summary>
      private void mGeneratorData_GeneratorsRemoved(object sender, RemovedEventArgs e)
      {
        if (GeneratorsRemoved != null)
          GeneratorsRemoved(this, e);
      }
      /// <summary>
      /// Raises the GeneratorsAdded event
      /// </summary>    
      private void mGeneratorData_GeneratorsAdded(object sender, AddedEventArgs e)
      {
        if (GeneratorsAdded != null)
          GeneratorsAdded(this, e);
      }
      /// <summary>
      /// Raises the GeneratorsActivationChanged event
      /// </summary>    
      private void Model_GeneratorsActivationChanged(object sender, ActivationEventArgs e)
      {
        if (GeneratorsActivationChanged != null)
          GeneratorsActivationChanged(this, e);
      }
  }

  /// <summary>
  /// Implementation of the ISymbolID interface
  /// </summary>
  /// <remarks>
  /// This object class defines a platform independant 'pointer' to a signal symbol
  /// </remarks>
  public class SymbolID : ISymbolID, ICloneable
  {
    private string mMessageName;
    private string mNodeName;
    private string mDatabaseName;    
    private string mNetwork;
    private string mName;

    private SymbolType mType;
    private BusType mBus;
    /// <summary>
    /// Minus one when no sub type applies; see SubType for the meanings of the other values.
    /// </summary>
    private long mSubType; 

    /// <summary>
    /// get the symbol type (ie. Signal, Environment variable, etc.)
    /// </summary>
    public SymbolType Type
    {
      get
      {
        return mType;
      }
    }
    /// <summary>
    /// get the full name of the symbol (without the database, node or message prefix)
    /// </summary>
    public string Name
    {
      get
      {
        return mName;
      }
    }
    /// <summary>
    /// get or set the name of the network segment the symbol is referenced from
    /// It can be optionaly set to spcecify the comm network the symbol is referenced from.
    /// It does not mean that the symbol is published by a node connected to this network.
    /// It is only added to external clients as an hint in which comm network to look for the symbol.
    /// </summary>
    public string Network
    {
      get
      {
        return mNetwork;
      }
      set
      {
        mNetwork = value;
      }   
    }

    /// <summary>
    /// get the name of the network database containing the symbol
    /// </summary>
    public string DatabaseName
    {
      get
      {
        return mDatabaseName;
      }
    }

    /// <summary>
    /// get the transmitting node of this symbol (empty if defined in an IL database)
    /// </summary>
    public string NodeName
    {
      get
      {
        return mNodeName;
      }
    }

    /// <summary>
    /// get the message name containing this symbol (empty if defined in an IL database)
    /// </summary>
    public string MessageName
    {
      get
      {
        return mMessageName;
      }
    }

    /// <summary>
    /// check if this signal symbol has a transmitting node assigned
    /// </summary>
    /// <returns></returns>
    public bool HasTxNode()
    {
      // Null and empty names both mean no transmitting node.
      return ((mNodeName != null) && (mNodeName.Length != 0));
    }

    /// <summary>
    /// get or set the type of bus referenced by the symbol (CAN, Ethernet, etc). It is only used within external clients and will not be propagated to the core CANoe configuration.
    /// </summary>
    public BusType Bus
    {
      get
      {
        return mBus;
      }
      set
      {
        mBus = value;
      }
    }

    /// <summary>
    /// get the sub type of this symbol 
    /// </summary>
    /// <returns></returns>
    /// <remarks>
    /// Systemvariable type: valid values: SPECIAL constants as defined in the CAPL onSysvarSync event handler, 
    ///                      e.g. 0 = undefined
    /// 
    /// Environment type: equals the IL environment variable type, e.g. 1 = ILInt
    /// 
    /// Function block (FB) pin type: The is the data type if set for the relative FB pin
    ///                               when the variable is not declared as Direct IL.
    ///                               Valid are : 1 = off ; 3 = Int ; 5 = Float.
    ///                               See ILGeneratorAccess for more information.                               
    /// </remarks>
    public long SubType
    {
      get
      {
        return mSubType;
      }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="type">symbol type</param>
    /// <param name="name">name of the symbol (without the database, node or message prefix)</param>
    /// <param name="database">name of the network database containing this symbol (empty if defined in an IL database)</param>
    /// <param name="node">name of transmitting node of this symbol (empty if defined in an IL database)</param>
    /// <param name="message">name of the message containing this symbol (empty if defined in an IL database)</param>
    /// <param name="network">name of the network segment</param>
    /// <param name="subType">sub type of this symbol</param>
    public SymbolID(SymbolType type, string name, string database, string node, string message, string network, long subType)
    {
      mType = type;
      mName = name;
      mDatabaseName = database;      
      mNodeName = node;      
      mMessageName = message;
      mNetwork = network;
      mBus = BusType.btUndefined;
      mSubType = subType;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    internal SymbolID()
      : this(SymbolType.Undefined, "", "", "", "", "", -1)
    {
    }

    #region ICloneable Members

    /// <summary>
    /// creates a copy the symbol ID
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
      // Bus is not passed on, so the copy starts with btUndefined even if the source had a bus
      // set.
      return new SymbolID(mType, mName, mDatabaseName, mNodeName, mMessageName, mNetwork, mSubType);
    }

    #endregion

    /// <summary>
    /// Gets an image for the given symbol
    /// </summary>    
    public static System.Drawing.Image GetImageBySymbolId(SymbolID symbolID)
    {
      switch (symbolID.Type)
      {
        case SymbolType.FBPort:
          return Resources.SysVarImage;

        case SymbolType.SysVar:
        case SymbolType.SysVarArrayElement:
          //user defined icon for sysvar or icon from type?
          IElement sysVar = CANoeServiceAdapter.GetSysVarElement(symbolID.Name);

          // Minus one means no custom icon, in which case the standard system variable image is
          // used.
          if ((sysVar != null) && (sysVar.CustomIconIndex != -1))
          {
            return StaticGlobalParameters.GetCustomIcons()[sysVar.CustomIconIndex].ToBitmap();
          }

          return Resources.SysVarImage;

        case SymbolType.EnvironmentVariable:
          return Resources.EnvVarImage;

        case SymbolType.Signal:
          // Bus is set only by external clients; when it is btUndefined or any other bus, the CAN
          // signal image is used.
          switch (symbolID.Bus)
          {
            case BusType.btCAN:
              return Resources.SignalImage;

            case BusType.btFlexRay:
              return Resources.SignalImageFR;

            case BusType.btLIN:
              return Resources.SignalImageLIN;

            default:
              return Resources.SignalImage;
          }
      }

      // Reached for Undefined and any type not listed above.
      return Resources.SignalImage;
    }

    /// <summary>
    /// Falls back to field comparison when the objects differ by reference. The database name is
    /// ignored for environment variables, and the network is compared only while the model needs
    /// network names. Bus is never compared, so symbols differing only in bus match.
    /// </summary>
    internal bool Equals(SymbolID refSymbol)
    {
      if (Equals((object)refSymbol))
        return true;

      // Each field is compared with instance Equals, so a null name, node or message on this
      // instance throws, while a null on the other side simply does not match.
      if ((mName.Equals(refSymbol.Name)) &&
          (mNodeName.Equals(refSymbol.NodeName)) &&
          (mMessageName.Equals(refSymbol.MessageName)) &&
          (mType.Equals(refSymbol.Type)) &&
          (mSubType.Equals(refSymbol.SubType)))
      {
        if (!mType.Equals(SymbolType.EnvironmentVariable))
        {
          if (!mDatabaseName.Equals(refSymbol.DatabaseName))
            return false;
        }

        if (SignalGeneratorModel.IsNetworkNameNeeded)
        {            
          if (!mNetwork.Equals(refSymbol.Network))
            return false;
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Override of the ToString() methode to add the database, node and message prefix
    /// the network place holder are optional and added if its a signal type and wait network support is enabled
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder(GetDisplayName());

      // The network prefix is added only for signals and only when network names are needed. For
      // network "N1" and display name "DB::Node::Msg::Sig" the result is "N1::DB::Node::Msg::Sig".
      if (SignalGeneratorModel.IsNetworkNameNeeded && mType == SymbolType.Signal) //not env var
      {
        // Inserting "::" first and the network second places the network before the separator.
        sb = sb.Insert(0, "::");
        sb = sb.Insert(0, mNetwork);
      }

      return sb.ToString();
    }


    /// <summary>
    /// Formats and returns the symbol name for the display in the Availabel signal tree
    /// </summary>
    /// <returns>The formated symbol name</returns>
    public string GetDisplayName()
    {
      // Environment variables show only the bare name in the display, while GetLongName prefixes
      // them with the database.
      if (mType == SymbolType.EnvironmentVariable)
      {
        return mName;
      }
      else
      {
        return GetLongName();
      }
    }
    /// <summary>
    /// Gets the full qualified name for the given symbol
    /// </summary>
    /// <returns>The long name</returns>
    public string GetLongName()
    {
      StringBuilder sb = new StringBuilder();

      switch (mType)
      {
        case SymbolType.Signal:
          // Signals are qualified as database, node, message and name joined with "::", for
          // example "DB::Node::Msg::Sig".
          sb = sb.Append(mDatabaseName).Append("::").Append(mNodeName).Append("::").Append(mMessageName).Append("::").Append(mName);
          break;

        case SymbolType.SysVar:
          sb = sb.Append(mName);
          break;

        case SymbolType.SysVarArrayElement:
          sb = sb.Append(mName);
          break;

        case SymbolType.EnvironmentVariable:
          sb = sb.Append(mDatabaseName).Append("::").Append(mName);
          break;

        case SymbolType.FBPort:
          sb = sb.Append(mName);
          break;

        default:
          // Undefined or unknown types yield an empty name.
          return "";
      }

      return sb.ToString();
    }
  }
}
