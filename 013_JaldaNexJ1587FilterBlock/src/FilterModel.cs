/*
 * Keeps the ordered parameter-filter and node-filter lists of the block, along with the enabled
 * state last applied to each filter. A filter can be built from a database symbol, a raw id or
 * address, an id range, or a clone. Each creation path gets a configured event from the host's
 * factory and wraps it in a filter object. It then appends or inserts that filter into the
 * matching list, registers the filter's event with the hook's checker through EnableFilter, and
 * marks the host configuration modified. Deletion reverses this: unregister, forget, dispose,
 * unbind. Database, hardware or configuration-opened notifications make every filter reload its
 * data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaNex.DatabaseUtils;
using JaldaNex;

namespace JaldaNex.J1587.FilterBlock
{
  internal class FilterModel
  {
    #region Data Fields

    private FilterBlockComponent mComponent;

    private GenericFilterList<IConfiguredParameterFilter> mPGFilterSet;
    private GenericFilterList<IConfiguredNodeFilter> mNodeFilterSet;
    /// <summary>
    /// The last enabled state passed to EnableFilter for each filter. A filter missing here has
    /// never been through EnableFilter. The map lets AddConfiguredEvent and RemoveConfiguredEvent
    /// run only when the state actually changes.
    /// </summary>
    private Dictionary<IConfiguredFilter, bool> mFilter2EnabledMap;

    #endregion

    #region Construction / Initialization

    #region Construction

    /// <summary>
    /// The lists and the map are created before the component events are subscribed, so a handler
    /// that fires later never finds them null.
    /// </summary>
    public FilterModel( FilterBlockComponent component )
    {
      mComponent = component;
      mPGFilterSet = new GenericFilterList<IConfiguredParameterFilter>();
      mNodeFilterSet = new GenericFilterList<IConfiguredNodeFilter>();
      mFilter2EnabledMap = new Dictionary<IConfiguredFilter, bool>();
      
      mComponent.OnDatabaseChanged += new EventHandler(mComponent_OnDatabaseChanged);
      mComponent.OnHardwareConfigChanged += new EventHandler(mComponent_OnHardwareConfigChanged);
      mComponent.OnConfigurationOpened += new EventHandler(mComponent_OnConfigurationOpened);
      mComponent.ComponentConfiguration.OnFilterSettingsChanged += new ComponentConfiguration.FilterSettingsChanged(Configuration_OnFilterSettingsChanged);
      mComponent.OnMeasurementInit += new EventHandler(mComponent_OnMeasurementInit);
    }

    #endregion

    #endregion

    #region Properties

    public FilterBlockComponent Component
    {
      get
      {
        return mComponent;
      }
    }
    
    public GenericFilterList<IConfiguredParameterFilter> ParameterFilters
    {
      get { return mPGFilterSet; }
    }

    public GenericFilterList<IConfiguredNodeFilter> NodeFilters
    {
      get { return mNodeFilterSet; }
    }

    #endregion

    #region Methods

    #region Event Helpers

    private void mComponent_OnMeasurementInit(object sender, EventArgs e)
    {
      
    }

    private void Configuration_OnFilterSettingsChanged(object sender, OperationMode mode)
    {
    }

    private void mComponent_OnConfigurationOpened(object sender, EventArgs e)
    {
      UpdateFilterProperties();
    }

    private void mComponent_OnHardwareConfigChanged(object sender, EventArgs e)
    {
      UpdateFilterProperties();
    }

    void mComponent_OnDatabaseChanged(object sender, EventArgs e)
    {
      UpdateFilterProperties();
    }

    #endregion

    #region General / Misc Helpers

    /// <summary>
    /// For each filter, UpdateData runs before FirePropertyChanged, so listeners read the refreshed
    /// values. Parameter filters are handled before node filters.
    /// </summary>
    private void UpdateFilterProperties()
    {
      foreach (IConfiguredParameterFilter filter in mPGFilterSet)
      {
        filter.UpdateData();
        mPGFilterSet.FirePropertyChanged(filter);
      }

      foreach (IConfiguredNodeFilter filter in mNodeFilterSet)
      {  
        filter.UpdateData();  
        mNodeFilterSet.FirePropertyChanged(filter);
      }
    }

    /// <summary>
    /// Adds the sizes of both lists; for example, 3 parameter filters and 2 node filters give 5.
    /// </summary>
    internal int GetDynamicFiltersCount()
    {
      int count = 0;

      count += mPGFilterSet.Count;
      count += mNodeFilterSet.Count;
      
      return count;
    }

    /// <summary>
    /// Returns a new list holding the parameter filters followed by the node filters, each group in
    /// list order. Changing the returned list does not change the model's lists.
    /// </summary>
    internal List<IConfiguredFilter> GetDynamicFilters()
    {
      List<IConfiguredFilter> filters = new List<IConfiguredFilter>();

      foreach (IConfiguredParameterFilter filter in mPGFilterSet)
      {
        filters.Add(filter);
      }

      foreach (IConfiguredNodeFilter filter in mNodeFilterSet)
      {
        filters.Add(filter);
      }

      return filters;
    }

    #endregion

    #region Bind / Unbind Filters

    /// <summary>
    /// Hands this model to every filter in the proxy's serialized set through Bind2Model.
    /// </summary>
    internal void LoadSerializedFilters()
    {
      foreach( IConfiguredFilter filter in mComponent.ApplicationInterface.SerializedFilters )
      {
        filter.Bind2Model(this);
      }
    }

    #endregion

    #region Add Filters

    /// <summary>
    /// Appends the filter, then applies its own Enabled flag. A disabled filter is recorded in the
    /// map as false and its event is not registered.
    /// </summary>
    internal void AddParameterFilter(IConfiguredParameterFilter pg)
    {
      mPGFilterSet.AddFilter(pg);

      EnableFilter(pg, pg.Enabled);
    }

    /// <summary>
    /// The insertafter value is passed straight to Collection.Insert as the index, so 0 puts the
    /// filter first. An index below 0 or above Count throws ArgumentOutOfRangeException.
    /// </summary>
    internal void InsertParameterFilter(IConfiguredParameterFilter pg, int insertafter)
    {
      mPGFilterSet.InsertFilter(pg, insertafter);

      EnableFilter(pg, pg.Enabled);
    }

    internal void InsertNodeFilter(IConfiguredNodeFilter node, int insertafter)
    {
      mNodeFilterSet.InsertFilter(node, insertafter);

      EnableFilter(node, node.Enabled);
    }

    internal void AddNodeFilter(IConfiguredNodeFilter node)
    {
      mNodeFilterSet.AddFilter( node );

      EnableFilter(node, node.Enabled);
    }

    /// <summary>
    /// Fits the Utils.GetNetworkName delegate by converting the unsigned channel to the int the
    /// proxy expects.
    /// </summary>
    private string GetNetworkName(uint channel)
    {
        return mComponent.ApplicationInterface.GetNetworkName((int)channel);
    }

    /// <summary>
    /// The out parameters of ResolveSymbol replace the initial values. Of the resolved values, only
    /// channel is passed to the factory. The DBLibManager is disposed when the using block ends, on
    /// both branches.
    /// </summary>
    internal void CreateDatabaseParameterFilter(SymbolSelectionItem item)
    {
      uint ecuAddress = 0;
      uint channel = 1;
      string databaseName = "";
      string networkName = "";

      using (DBLibManager dbLibManager = new DBLibManager(mComponent.ApplicationInterface.Application.Database))
      {
        if (Utils.ResolveSymbol(dbLibManager, item, out ecuAddress, out channel, out databaseName, out networkName, new Utils.GetNetworkName(GetNetworkName)))
        {
          IConfiguredJ1587Parameter configEvent =
            mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateJ1587ConfiguredParameter( item.FullName, channel)
            as
            IConfiguredJ1587Parameter;

          configEvent.SrcAddr = configEvent.SrcAddr;

          ParameterFilter pf = new ParameterFilter(configEvent, this);
          AddParameterFilter(pf);

          mComponent.ApplicationInterface.Application.Configuration.SetModified();
        }
        else
        {
          // Reading Component.Control here creates the main control if it does not exist yet, so
          // the warning always has an owner window.
          MessageBox.Show(Component.Control, item.FullName + " " + TextResources.TEXT_ADD_PARAMETER_NOT_J1587, TextResources.TEXT_ADD_PARAMETER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }

    }

    /// <summary>
    /// Builds the configured parameter from the raw id, type and channel with no database lookup,
    /// then inserts the filter at the given index.
    /// </summary>
    internal void InsertRawParameterFilter(int id, Parameters.ParameterType parameterType, int channel, int insertafter)
    {
      IConfiguredEvent configEvent = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateJ1587ConfiguredParameter((uint)id, (uint)parameterType, (uint)channel);
      ParameterFilter pf = new ParameterFilter(configEvent as IConfiguredJ1587Parameter, this);

      InsertParameterFilter(pf, insertafter);

      mComponent.ApplicationInterface.Application.Configuration.SetModified();
    }

    internal void CreateRawParameterFilter(int id, Parameters.ParameterType parameterType, int channel)
    {
      IConfiguredEvent configEvent = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateJ1587ConfiguredParameter((uint)id, (uint)parameterType, (uint)channel);
      ParameterFilter pf = new ParameterFilter(configEvent as IConfiguredJ1587Parameter, this);

      AddParameterFilter(pf);

      mComponent.ApplicationInterface.Application.Configuration.SetModified();
    }

    /// <summary>
    /// The range runs from id1 to id2 as given, and the new range filter goes into the same
    /// parameter list as single-id filters.
    /// </summary>
    internal void InsertParameterRangeFilter(int id1, int id2, Parameters.ParameterType parameterType, int channel, int insertafter)
    {
      IConfiguredEvent configEvent = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateJ1587ConfiguredParameterRange((uint)id1, (uint)id2, (uint)parameterType, (uint)channel);
      ParameterFilterParameterRange pfpr = new ParameterFilterParameterRange(configEvent as IConfiguredJ1587ParameterRange, this);

      InsertParameterFilter(pfpr, insertafter);

      mComponent.ApplicationInterface.Application.Configuration.SetModified();
    }

    internal void CreateParameterRangeFilter(int id1, int id2, Parameters.ParameterType parameterType, int channel)
    {
      IConfiguredEvent configEvent = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateJ1587ConfiguredParameterRange((uint)id1, (uint)id2, (uint)parameterType, (uint)channel);
      ParameterFilterParameterRange pfpr = new ParameterFilterParameterRange(configEvent as IConfiguredJ1587ParameterRange, this);

      AddParameterFilter(pfpr);

      mComponent.ApplicationInterface.Application.Configuration.SetModified();
    }

    /// <summary>
    /// A null list returns without any change. Each entry is tried as a parameter filter first and
    /// as a node filter second. An entry of neither kind, or one whose clone is not of its own
    /// kind, is skipped. The configuration is marked modified only if at least one clone was added;
    /// for example, a list of two unknown filters leaves it untouched.
    /// </summary>
    internal void CreateClonedFilters(List<IConfiguredFilter> filters)
    {
      if( filters == null )  
      {
        return;
      }

      bool filter_added = false;

      foreach (IConfiguredFilter filter in filters)
      {
        IConfiguredParameterFilter pg = filter as IConfiguredParameterFilter;

        if (pg != null)
        {
          IConfiguredParameterFilter pg_clone = pg.Clone() as IConfiguredParameterFilter;

          if (pg_clone != null)
          {
            AddParameterFilter(pg_clone);
            filter_added = true;
          }
          
          // Skips the node-filter test, so a filter that matches both interfaces is cloned only
          // once.
          continue;
        }

        IConfiguredNodeFilter node = filter as IConfiguredNodeFilter;

        if (node != null)
        {
          IConfiguredNodeFilter node_clone = node.Clone() as IConfiguredNodeFilter;

          if (node_clone != null)
          {
            AddNodeFilter(node_clone);
            filter_added = true;
          }
        }
      }

      if (filter_added)
      {
        SetDataDirty();
      }

      return;
    }

    /// <summary>
    /// ResolveChannel's out parameter always replaces the initial 1, and it runs before the J1708
    /// check. The factory identifies the node by the database name and node name joined with "::".
    /// </summary>
    internal void InsertNodeFilter(string nodeName, string dbName, string networkName, int insertafter)
    {
      uint channel = 1;
      using (DBLibManager dbLibManager = new DBLibManager(mComponent.ApplicationInterface.Application.Database))
      {
        Utils.ResolveChannel(dbLibManager, dbName, networkName, out channel, new Utils.GetNetworkName(GetNetworkName) );

        if (Utils.IsJ1708Node(dbLibManager, dbName, networkName, nodeName))
        {
          IConfiguredEvent configEvent =
            mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateJ1708ConfiguredNode(dbName + "::" + nodeName, channel);

          NodeFilter nodeFilter = new NodeFilter(configEvent as IConfiguredJ1708Node, this);
          InsertNodeFilter(nodeFilter, insertafter);

          mComponent.ApplicationInterface.Application.Configuration.SetModified();
        }
        else
        {
          MessageBox.Show(Component.Control, dbName + "::" + nodeName + " " + TextResources.TEXT_ADD_NODE_NOT_J1708, TextResources.TEXT_ADD_NODE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
    }

    /// <summary>
    /// Creates the node from a raw address and channel without consulting the database, then
    /// inserts it at the given index.
    /// </summary>
    internal void InsertRawNodeFilter(int addr, int channel, int insertafter)
    {
      IConfiguredEvent configEvent = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateJ1708ConfiguredNode((uint)addr, (uint)channel);
      NodeFilter nodeFilter = new NodeFilter(configEvent as IConfiguredJ1708Node, this);
      InsertNodeFilter(nodeFilter, insertafter);

      mComponent.ApplicationInterface.Application.Configuration.SetModified();
    }

    internal void CreateRawNodeFilter(int addr, int channel)
    {
      IConfiguredEvent configEvent = mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateJ1708ConfiguredNode((uint)addr, (uint)channel);
      NodeFilter nodeFilter = new NodeFilter(configEvent as IConfiguredJ1708Node, this);
      AddNodeFilter(nodeFilter);

      mComponent.ApplicationInterface.Application.Configuration.SetModified();
    }

    /// <summary>
    /// Works like the inserting overload above, but appends the node filter to the end of the node
    /// list.
    /// </summary>
    internal void CreateNodeFilter(string nodeName, string dbName, string networkName)
    {      
      uint channel = 1;
      using (DBLibManager dbLibManager = new DBLibManager(mComponent.ApplicationInterface.Application.Database))
      {
        Utils.ResolveChannel(dbLibManager, dbName, networkName, out channel, new Utils.GetNetworkName(GetNetworkName));

        if (Utils.IsJ1708Node(dbLibManager, dbName, networkName, nodeName))
        {
          IConfiguredEvent configEvent =
            mComponent.ApplicationInterface.Application.ConfiguredEventFactory.CreateJ1708ConfiguredNode(dbName + "::" + nodeName, channel);

          NodeFilter nodeFilter = new NodeFilter(configEvent as IConfiguredJ1708Node, this);
          AddNodeFilter(nodeFilter);

          mComponent.ApplicationInterface.Application.Configuration.SetModified();
        }
        else
        {
          MessageBox.Show(Component.Control, dbName + "::" + nodeName + " " + TextResources.TEXT_ADD_NODE_NOT_J1708, TextResources.TEXT_ADD_NODE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
    }
    
    #endregion

    #region Enable Filters

    /// <summary>
    /// There are three cases. A known filter whose state is unchanged does nothing. A known filter
    /// whose state changed is updated and its event is added to or removed from the checker. An
    /// unknown filter is recorded and registered only if enabled. For example, a new disabled
    /// filter is stored as false. A later EnableFilter(true) registers it once, and a repeated true
    /// call does nothing.
    /// </summary>
    internal void EnableFilter(IConfiguredFilter filter, bool enable)
    {
      bool old_enable;
      if (mFilter2EnabledMap.TryGetValue(filter, out old_enable))
      {
        if (old_enable != enable)
        {
          mFilter2EnabledMap[filter] = enable;

          if (enable)
          {
            mComponent.ApplicationInterface.Hook.EventConfigurationChecker.AddConfiguredEvent(filter.ConfigEvent);
          }
          else
          {
            mComponent.ApplicationInterface.Hook.EventConfigurationChecker.RemoveConfiguredEvent(filter.ConfigEvent);
          }
        }
      }
      else
      {
        mFilter2EnabledMap[filter] = enable;

        if (enable)
        {
          mComponent.ApplicationInterface.Hook.EventConfigurationChecker.AddConfiguredEvent(filter.ConfigEvent);
        }
      }
    }

    #endregion

    #region Delete / Disable Filters

    /// <summary>
    /// The order is deliberate. The event is first taken out of the checker, then the filter is
    /// dropped from the map so a re-added filter starts fresh, and only after that is the event
    /// disposed. The binding is removed last. A filter that never went through EnableFilter is
    /// briefly recorded as false and then removed.
    /// </summary>
    private void DeleteFilter(IConfiguredFilter filter)
    {
      EnableFilter(filter, false);

      mFilter2EnabledMap.Remove(filter);
      
      filter.ConfigEvent.Dispose();

      filter.RemoveBinding();
    }

    /// <summary>
    /// Each filter is deleted in list order. When setDirty is true, the configuration is marked
    /// modified even if the list was empty.
    /// </summary>
    internal void DeleteFilters(List<IConfiguredFilter> filters, bool setDirty)
    {
      foreach (IConfiguredFilter filter in filters)
      {
        DeleteFilter(filter);
      }

      if (setDirty)
      {
        mComponent.ApplicationInterface.Application.Configuration.SetModified();
      }
    }

    #endregion

    #region DataBase Helpers

    internal void SetDataDirty()
    {
      mComponent.ApplicationInterface.Application.Configuration.SetModified();
    }

    #endregion

    #endregion
  }
}
