using System;
using System.Collections.Generic;

namespace JaldaNex.Panels.Common
{
  /// <summary>
  /// The service container class handles the services server-side.
  /// It is realized as singleton. Holds all available services
  /// and makes account for the corresponding service when the panel
  /// control requests the service.
  /// </summary>
  public class ServiceContainer : IServiceContainer
  {
    #region Private

    /// <summary> member variable with all available services </summary>
    private Dictionary<Type, object> m_Services;

    /// <summary> member variable transparency service </summary>
    private ITransparencyService m_TransparencyService = null;
    /// <summary> member variable application service </summary>
    private IApplicationService m_ApplicationService = null;
    /// <summary> member variable control service </summary>
    private IPanelControlService m_PanelControlService = null;
    /// <summary> member variable symbol service </summary>
    private ISymbolService m_SymbolService = null;
    /// <summary> member variable file manager service </summary>
    private IFileManagerService m_FileManagerService = null;
    /// <summary> member variable symbol provider service </summary>
    private ISymbolProviderService m_SymbolProviderService = null;
    /// <summary> member variable application settings service </summary>
    private IApplicationSettingsService m_ApplicationSettingsService = null;
    /// <summary> member variable application events service </summary>
    private IApplicationEventsService m_ApplicationEventsService = null;
    /// <summary> member variable path service </summary>
    private IPathService m_PathService = null;
    /// <summary> member variable node layer service </summary>
    private INodeLayerService m_NodeLayerService = null;

    /// <summary> member variable IDialogService </summary>
    private IDialogService mDialogService = null;

    /// <summary>
    /// Created lazily with no lock, so the first calls to Instance are assumed to come from a
    /// single thread.
    /// </summary>
    private static ServiceContainer m_ServiceContainer = null;

    #endregion

    #region Constructor

    /// <summary> Constructor </summary>
    private ServiceContainer()
    {
      m_Services = new Dictionary<Type, object>();

      // Transparency and path services are always registered; every other typed property stays
      // null until AddService supplies it.
      m_TransparencyService = JaldaNex.Panels.Common.TransparencyService.Instance();
      m_Services[typeof(ITransparencyService)] = m_TransparencyService;

      m_PathService = JaldaNex.Panels.Common.PathService.Instance();
      m_Services[typeof(IPathService)] = m_PathService;
    }

    #endregion

    #region Members

    /// <summary>
    /// Singleton instance method.
    /// </summary>
    /// <returns></returns>
    public static ServiceContainer Instance()
    {
      if (m_ServiceContainer == null)
      {
        m_ServiceContainer = new ServiceContainer();
      }

      return m_ServiceContainer;
    }

    #endregion

    #region IServiceContainer Members

    /// <summary>
    /// Returns the corresponding service.
    /// </summary>
    /// <param name="serviceType"> type of the service </param>
    /// <returns> service instance </returns>
    public object GetService(Type serviceType)
    {
      object serviceInstance = null;
      m_Services.TryGetValue(serviceType, out serviceInstance);

      return serviceInstance;
    }

    /// <summary>
    /// Adds the service to the list of services.
    /// </summary>
    /// <param name="serviceType"> type of the service </param>
    /// <param name="serviceInstance"> service instance </param>
    public void AddService(Type serviceType, object serviceInstance)
    {
      // A null instance is ignored, so it cannot be used to clear an entry; RemoveService does
      // that.
      if (serviceInstance != null)
      {
        // A repeated type overwrites the earlier instance in the dictionary and in its typed
        // field.
        m_Services[serviceType] = serviceInstance;

        // set to typed members also for faster access

        // symbol service
        if (serviceType == typeof(ISymbolService))
        {
          m_SymbolService = serviceInstance as ISymbolService;
        }
        // application service
        else if (serviceType == typeof(IApplicationService))
        {
          m_ApplicationService = serviceInstance as IApplicationService;
        }
        // panel control service
        else if (serviceType == typeof(IPanelControlService))
        {
          m_PanelControlService = serviceInstance as IPanelControlService;
        }
        // file manager service
        else if (serviceType == typeof(IFileManagerService))
        {
          m_FileManagerService = serviceInstance as IFileManagerService;
        }
        // symbol provider service
        else if (serviceType == typeof(ISymbolProviderService))
        {
          m_SymbolProviderService = serviceInstance as ISymbolProviderService;
        }
        // application settings service
        else if (serviceType == typeof(IApplicationSettingsService))
        {
          m_ApplicationSettingsService = serviceInstance as IApplicationSettingsService;
        }
        // application events service
        else if (serviceType == typeof(IApplicationEventsService))
        {
          m_ApplicationEventsService = serviceInstance as IApplicationEventsService;
        }
        //node layer service        
        else if (serviceType == typeof(INodeLayerService))
        {
          m_NodeLayerService = serviceInstance as INodeLayerService;
        }
        // IDialogService
        else if (serviceType == typeof(IDialogService))
        {
          this.mDialogService = serviceInstance as IDialogService;
        }
      }
    }

    /// <summary>
    /// Removes the service.
    /// </summary>
    /// <param name="serviceType"> type of the service </param>
    public void RemoveService(Type serviceType)
    {
      // Only the dictionary entry is removed; the typed property keeps returning the old instance.
      m_Services.Remove(serviceType);
    }

    #endregion IServiceContainer

    #region Public

    /// <summary>
    /// Property TransparencyService.
    /// </summary>
    public ITransparencyService TransparencyService
    {
      get
      {
        return m_TransparencyService;
      }
    }

    /// <summary>
    /// Property ApplicationService.
    /// </summary>
    public IApplicationService ApplicationService
    {
      get
      {
        return m_ApplicationService;
      }
    }

    /// <summary>
    /// Property PanelControlService.
    /// </summary>
    public IPanelControlService PanelControlService
    {
      get
      {
        return m_PanelControlService;
      }
    }

    /// <summary>
    /// Property SymbolService.
    /// </summary>
    public ISymbolService SymbolService
    {
      get
      {
        return m_SymbolService;
      }
    }

    /// <summary>
    /// Property SymbolProviderService.
    /// </summary>
    public ISymbolProviderService SymbolProviderService
    {
      get
      {
        return m_SymbolProviderService;
      }
    }

    /// <summary>
    /// Property FileManagerService.
    /// </summary>
    public IFileManagerService FileManagerService
    {
      get
      {
        return m_FileManagerService;
      }
    }

    /// <summary>
    /// Property ApplicationSettingsService.
    /// </summary>
    public IApplicationSettingsService ApplicationSettingsService
    {
      get
      {
        return m_ApplicationSettingsService;
      }
    }

    /// <summary>
    /// Property ApplicationEventsService.
    /// </summary>
    public IApplicationEventsService ApplicationEventsService
    {
      get
      {
        return m_ApplicationEventsService;
      }
    }

    /// <summary>
    /// Property PathService.
    /// </summary>
    public IPathService PathService
    {
      get
      {
        return m_PathService;
      }
    }

    /// <summary>
    /// Property NodeLayerService.
    /// </summary>
    public INodeLayerService NodeLayerService
    {
      get
      {
        return m_NodeLayerService;
      }
    }

    /// <summary>
    /// Property DialogService.
    /// </summary>
    public IDialogService DialogService
    {
      get
      {
        return this.mDialogService;
      }
    }

    #endregion
  }
}
