namespace JaldaNex.StartValues.Presenter
{
  /// <summary>
  /// Interface needed by the registration of this interface as Event Observer.
  /// </summary>
  public interface IStartValueObserver
  {
    /// <summary>
    /// Event signalizing if a start value is initialized.
    /// </summary>
    /// <param name="startValue">Corresponding start value.</param>
    void OnStartValueInitialized(StartValuePresenter startValue);
  }
}
