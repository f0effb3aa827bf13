using System;
using System.ComponentModel;
using DevExpress.XtraVerticalGrid;
using JaldaNex.LIN.InteractiveScheduler.View.Settings;

namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
    /// <summary>
    /// A <see cref="PropertyGridControl"/> that provides support for an <see cref="IViewSettings"/>,
    /// which is a wrapper to make command execution (REC action recorder) easier to use.
    /// </summary>
    /// <remarks>
    /// If you want to record user actions (like 'property was changed') or want to support user undo,
    /// you must use the <see cref="ViewSettings"/> member for listing to events from this property
    /// grid control (and associating the commands to execute in response to previous reveiced events).
    /// </remarks>
    public class ExtendedPropertyGridControl : PropertyGridControl, IViewSettingsSink, IServiceProvider
    {
        #region Events

        /// <inheritdoc />
        public event EventHandler ViewSettingsChanging;

        /// <inheritdoc />
        public event EventHandler ViewSettingsChanged;

        /// <inheritdoc />
        public event EventHandler<PropertyChangedEventArgs> ViewSettingsPropertyChanged;

        #endregion
        #region Fields

        /// <inheritdoc cref="ViewSettings" />
        private IViewSettings mViewSettings;

        #endregion
        #region Properties

        /// <inheritdoc />
        public IViewSettings ViewSettings
        {
            get { return mViewSettings; }
            set { SetViewSettings(value); }
        }

        #endregion
        #region Methods: Protected, events

        /// <summary>
        /// To be called before setting the <see cref="ViewSettings"/>. Fire the
        /// <see cref="ViewSettingsChanging"/> event.
        /// </summary>
        protected virtual void OnViewSettingsChanging()
        {
            if (ViewSettingsChanging != null)
            {
                ViewSettingsChanging.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// To be called after setting the <see cref="ViewSettings"/>. Fire the
        /// <see cref="ViewSettingsChanged"/> event.
        /// </summary>
        protected virtual void OnViewSettingsChanged()
        {
            if (ViewSettingsChanged != null)
            {
                ViewSettingsChanged.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// To be called when a property inside the <see cref="ViewSettings"/> has changed.
        /// Fire the <see cref="ViewSettingsPropertyChanged"/> event.
        /// </summary>
        /// <param name="sender">The <see cref="ViewSettings"/> publishing the events.</param>
        /// <param name="e">The <see cref="EventArgs"/> providing the name
        /// of the property that has changed.</param>
        protected virtual void OnViewSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ViewSettingsPropertyChanged != null)
            {
                // The sender is forwarded unchanged, so listeners receive the view settings
                // instance rather than this grid control.
                ViewSettingsPropertyChanged.Invoke(sender, e);
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Sets the <see cref="ViewSettings"/>.
        /// </summary>
        /// <param name="settings">The <see cref="IViewSettings"/> to attach. If <c>null</c>,
        /// the current configuration will be removed and none set instead.</param>
        private void SetViewSettings(IViewSettings settings)
        {
            /* if we have the same reference, we have nothing to do */
            if (mViewSettings == settings)
            {
                // Re-assigning the same instance raises no events and does not resubscribe, so the
                // handler is never attached twice.
                return;
            }

            /* unsubscribe from old configuration */
            if (mViewSettings != null)
            {
                // The unsubscribe happens before ViewSettingsChanging fires. Listeners of that
                // event therefore no longer receive property changes from the old settings.
                mViewSettings.PropertyChanged -= OnViewSettingsPropertyChanged;
            }

            /* call events before and after changing the reference */
            OnViewSettingsChanging();
            mViewSettings = settings;
            // ViewSettingsChanged fires before the subscription to the new settings. A property
            // change raised by a listener in that event is not forwarded.
            OnViewSettingsChanged();

            /* subscribe to new configuration */
            if (mViewSettings != null)
            {
                mViewSettings.PropertyChanged += OnViewSettingsPropertyChanged;
            }
        }

        #endregion
        #region Methods: IServiceProvider

        /// <inheritdoc />
        /// <remarks>Forwards requests for the <see cref="IViewSettings"/> to the wrapped
        /// instance.</remarks> 
        object IServiceProvider.GetService(Type serviceType)
        {
            // PropertyListPropertyDescriptor gets its command manager through this path, when the
            // grid is passed in as the descriptor context.
            if (serviceType == typeof(IViewSettings))
            {
                return mViewSettings;
            }
            // All other service types go to the control's own service lookup. Without a site this
            // yields null.
            return GetService(serviceType);
        }

        #endregion
    }
}
