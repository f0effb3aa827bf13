using System.Collections.Generic;

namespace JaldaNex.StartValues.Presenter
{
  /// <summary>
  /// Passes the initialization of start value presenters on to the registered observers.
  /// </summary>
  public class StartValuePresenterManager
  {
    private static readonly StartValuePresenterManager mInstance = new StartValuePresenterManager();

    private readonly List<IStartValueObserver> mObservers = new List<IStartValueObserver>();

    private StartValuePresenterManager()
    {
    }

    /// <summary>
    /// Gets the one manager.
    /// </summary>
    public static StartValuePresenterManager Instance
    {
      get { return mInstance; }
    }

    /// <summary>
    /// Registers an observer (once).
    /// </summary>
    public void AddObserver(IStartValueObserver observer)
    {
      if (observer != null && !mObservers.Contains(observer))
      {
        mObservers.Add(observer);
      }
    }

    /// <summary>
    /// Unregisters an observer.
    /// </summary>
    public void RemoveObserver(IStartValueObserver observer)
    {
      mObservers.Remove(observer);
    }

    /// <summary>
    /// Tells every observer that the start value of the presenter is initialized.
    /// </summary>
    public void OnStartValueInitialized(StartValuePresenter startValue)
    {
      foreach (IStartValueObserver observer in mObservers.ToArray())
      {
        observer.OnStartValueInitialized(startValue);
      }
    }
  }
}
