using System.Collections;

namespace JaldaNex.Panels.Common
{
  #region class SignalGeneratorItem

  /// <summary>
  /// Item of a signal generator list
  /// </summary>
  public class SignalGeneratorItem
  {

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="signalGeneratorType"> panel control signal generator type </param>
    /// <param name="typeName"> type name </param>
    public SignalGeneratorItem(SignalGeneratorType signalGeneratorType, string typeName)
    {
      // ToString returns this name, so it is the text shown when the item is displayed in a list.
      mTypeName = typeName;
      mSignalGeneratorType = signalGeneratorType;
    }

    /// <summary>
    /// Property SigGeneratorType.
    /// </summary>
    public SignalGeneratorType SigGeneratorType
    {
      get
      {
        return mSignalGeneratorType;
      }
    }

    /// <summary>
    /// Returns the string expression of this item.
    /// </summary>
    /// <returns> type name of this item </returns>
    public override string ToString()
    {
      return mTypeName;
    }

    #region Private

    /// <summary> member variable type name </summary>
    private string mTypeName;
    /// <summary> member variable panel control signal generator type </summary>
    private SignalGeneratorType mSignalGeneratorType;

    #endregion      
  }
  #endregion

  #region class SignalGeneratorItemList

  /// <summary>
  ///  Signal generator list
  /// </summary>
  public class SignalGeneratorItemList : ArrayList
  {
    #region Constructors/Destructors for SignalGeneratorItemList

    /// <summary>
    /// Constructor
    /// </summary>
    public SignalGeneratorItemList()
      : base()
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="capacity"> start capacity of the signal generator list </param>
    public SignalGeneratorItemList(int capacity)
      : base(capacity)
    {
    }
    #endregion

    #region Methods for SignalGeneratorItemList

    /// <summary>
    /// Adds an object to the end of the signal generator list.
    /// </summary>
    /// <param name="value"> item to be added to the signal generator list </param>
    /// <returns> position into which the new element was inserted </returns>
    public override int Add(object value)
    {
      // Non-item objects are still added to the list, but no typed property is set for them.
      if (value is SignalGeneratorItem)
      {
        SignalGeneratorItem item = value as SignalGeneratorItem;

        switch (item.SigGeneratorType)
        {
          case SignalGeneratorType.Sine:
            // A second item of the same type replaces this reference while both stay in the list.
            m_SigGeneratorSine = item;
            break;

          case SignalGeneratorType.Ramp:
            m_SigGeneratorRamp = item;
            break;

          case SignalGeneratorType.Range:
            m_SigGeneratorRange = item;
            break;

          case SignalGeneratorType.Toggle:
            m_SigGeneratorToggle = item;
            break;

          case SignalGeneratorType.Random:
            m_SigGeneratorRandom = item;
            break;

          case SignalGeneratorType.UserDefined:
            m_SigGeneratorUserDefined = item;
            break;

          case SignalGeneratorType.LogFile:
            m_SigGeneratorLogFile = item;
            break;

          case SignalGeneratorType.Replay:
            m_SigGeneratorReplay = item;
            break;

          default:
            break;
        }
      }
      // The typed shortcuts are set only through this Add; Insert, AddRange or Remove leave them
      // unchanged.
      return base.Add(value);
    }
    #endregion

    #region Public

    /// <summary>
    /// Property SigGeneratorSine.
    /// </summary>
    public SignalGeneratorItem SigGeneratorSine
    {
      get
      {
        return m_SigGeneratorSine;
      }
    }

    /// <summary>
    /// Property SigGeneratorRamp.
    /// </summary>
    public SignalGeneratorItem SigGeneratorRamp
    {
      get
      {
        return m_SigGeneratorRamp;
      }
    }

    /// <summary>
    /// Property SigGeneratorRange.
    /// </summary>
    public SignalGeneratorItem SigGeneratorRange
    {
      get
      {
        return m_SigGeneratorRange;
      }
    }

    /// <summary>
    /// Property SigGeneratorToggle.
    /// </summary>
    public SignalGeneratorItem SigGeneratorToggle
    {
      get
      {
        return m_SigGeneratorToggle;
      }
    }

    /// <summary>
    /// Property SigGeneratorRandom.
    /// </summary>
    public SignalGeneratorItem SigGeneratorRandom
    {
      get
      {
        return m_SigGeneratorRandom;
      }
    }

    /// <summary>
    /// Property SigGeneratorUserDefined.
    /// </summary>
    public SignalGeneratorItem SigGeneratorUserDefined
    {
      get
      {
        return m_SigGeneratorUserDefined;
      }
    }

    /// <summary>
    /// Property SigGeneratorLogFile.
    /// </summary>
    public SignalGeneratorItem SigGeneratorLogFile
    {
      get
      {
        return m_SigGeneratorLogFile;
      }
    }

    /// <summary>
    /// Property SigGeneratorReplay.
    /// </summary>
    public SignalGeneratorItem SigGeneratorReplay
    {
      get
      {
        return m_SigGeneratorReplay;
      }
    }

    #endregion

    #region Private

    /// <summary> signal generator item for sine </summary>
    private SignalGeneratorItem m_SigGeneratorSine;
    /// <summary> signal generator item for ramp </summary>
    private SignalGeneratorItem m_SigGeneratorRamp;
    /// <summary> signal generator item for range </summary>
    private SignalGeneratorItem m_SigGeneratorRange;
    /// <summary> signal generator item for toggle </summary>
    private SignalGeneratorItem m_SigGeneratorToggle;
    /// <summary> signal generator item for random </summary>
    private SignalGeneratorItem m_SigGeneratorRandom;
    /// <summary> signal generator item for user defined </summary>
    private SignalGeneratorItem m_SigGeneratorUserDefined;
    /// <summary> signal generator item for logfile </summary>
    private SignalGeneratorItem m_SigGeneratorLogFile;
    /// <summary> signal generator item for replay </summary>
    private SignalGeneratorItem m_SigGeneratorReplay;

    #endregion

  }
  #endregion
}
