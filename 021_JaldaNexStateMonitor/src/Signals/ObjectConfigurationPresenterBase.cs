/*
 * Holds the editable settings of one monitored signal: its renderer type, the draw-missing-updates
 * flag, the value display mode, and a color configuration taken from the signal's
 * ColorSettings.Clone(). Each entry in that color configuration is wrapped in a
 * ValueConfigurationPresenter kept in a BindingList. Edits made through those presenters go back
 * through UpdateValueConfiguraton to the color configuration. Whenever the color configuration
 * raises ValueConfigurationChanged, the whole presenter list is rebuilt. Derived classes decide
 * whether the renderer settings can be written, which properties are listed, and how CommitData
 * applies the edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Interfaces;
using System.Windows;

namespace JaldaNex.StateMonitor.Signals
{
    internal abstract class ObjectConfigurationPresenterBase : INotifyPropertyChanged
    {
        #region private members

        protected DrawTypePresenter mStateType;
        protected bool mDrawMissingUpdates;
        protected ValueDisplayModePresenter mValueDisplayMode;

        /// <summary>
        /// The renderer types the derived class passes in. SupportedStateTypes turns these into
        /// presenters each time it is read.
        /// </summary>
        protected DrawType[] mSupportedStateTypes;
        /// <summary>
        /// Assigned from mItem.ColorSettings.Clone() in Initialize. All add, delete, move and
        /// update calls in this class act on this object, not on mItem.ColorSettings.
        /// </summary>
        protected ColorConfiguration mColorMappings;

        /// <summary>
        /// Rebuilt in place by InitValueConfigurationPresenters, so UI bound to the list returned
        /// by GetValueConfigurations keeps one list instance and sees the clear and the new adds.
        /// </summary>
        protected BindingList<ValueConfigurationPresenter> mValueConfigPresenters;

        protected IMonitoredSignal mItem;

        #endregion

        #region public members

        public event PropertyChangedEventHandler PropertyChanged;

        public abstract bool RendererTypeWriteable
        {
            get;
        }

        public abstract List<ObjectConfigurationProperty> GetProperties();
        public abstract bool CommitData();

        public string DisplayName
        {
            get
            { return mItem.DisplayName; }
        }

        public string ToolTipText
        {
            get
            { return mItem.ToolTipText; }
        }


        /// <summary>
        /// When RendererTypeWriteable is false the setter ignores the value and raises no
        /// PropertyChanged. A bound control may then still show the value the user picked.
        /// </summary>
        public DrawTypePresenter StateType
        {
            get
            { return mStateType; }
            set
            {
                if (RendererTypeWriteable)
                {
                    mStateType = value;
                    OnPropertyChanged("StateType");
                }
            }
        }

        /// <summary>
        /// Follows the same rule as StateType: a write is dropped silently unless
        /// RendererTypeWriteable is true.
        /// </summary>
        public bool DrawMissingUpdates
        {
            get
            { return mDrawMissingUpdates; }

            set
            {
                if (RendererTypeWriteable)
                {
                    mDrawMissingUpdates = value;
                    OnPropertyChanged("DrawMissingUpdates");
                }
            }
        }

        /// <summary>
        /// Unlike StateType and DrawMissingUpdates, this setter always stores the value and raises
        /// PropertyChanged.
        /// </summary>
        public ValueDisplayModePresenter DisplayMode
        {
            get
            { return mValueDisplayMode; }
            set
            {
                mValueDisplayMode = value;
                OnPropertyChanged("DisplayMode");
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Every read creates new DrawTypePresenter instances. DrawTypePresenter does not override
        /// Equals, so compare TypeFlag values, not instances, when matching one of these against
        /// StateType.
        /// </summary>
        internal DrawTypePresenter[] SupportedStateTypes
        {
            get
            {
                List<DrawTypePresenter> res = new List<DrawTypePresenter>(mSupportedStateTypes.Length);
                foreach (DrawType type in mSupportedStateTypes)
                {
                    res.Add(new DrawTypePresenter(type));
                }
                return res.ToArray(); ;
            }
        }

        internal ColorConfiguration ColorConfiguration
        {
            get
            { return mColorMappings; }
        }

        internal IMonitoredSignal Item
        {
            get
            { return mItem; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initialize runs from this base constructor, so it runs before any field initialisation
        /// in the derived constructor body. item must be non-null, and its ColorSettings and
        /// DisplayMode must be non-null too.
        /// </summary>
        protected ObjectConfigurationPresenterBase(IMonitoredSignal item, DrawType[] supportedRenderers)
        {
            mItem = item;
            mSupportedStateTypes = supportedRenderers;
            Initialize();
        }
        #endregion

        #region private Methods
        /// <summary>
        /// mColorMappings must be assigned before the event is hooked and before the presenters are
        /// built. mValueConfigPresenters must exist before InitValueConfigurationPresenters clears
        /// and fills it.
        /// </summary>
        private void Initialize()
        {
            mColorMappings = mItem.ColorSettings.Clone();
            mValueDisplayMode = new ValueDisplayModePresenter(mItem.DisplayMode.Mode);
            mColorMappings.ValueConfigurationChanged += new EventHandler(mColorMappings_DataChanged);

            mStateType = new DrawTypePresenter(mItem.RendererType);
            mDrawMissingUpdates = mItem.DrawMissingData;
            mValueConfigPresenters = new BindingList<ValueConfigurationPresenter>();
            InitValueConfigurationPresenters();
        }

        internal BindingList<ValueConfigurationPresenter> GetValueConfigurations()
        {
            return mValueConfigPresenters;
        }

        void mColorMappings_DataChanged(object sender, EventArgs e)
        {
            InitValueConfigurationPresenters();
        }

        /// <summary>
        /// Builds one presenter per mapping, in the order of mColorMappings.Mappings. Each
        /// presenter keeps a reference to this object, which it uses to report its edits.
        /// </summary>
        private void InitValueConfigurationPresenters()
        {
            mValueConfigPresenters.Clear();

            foreach (ValueConfiguration cm in mColorMappings.Mappings)
            {
                mValueConfigPresenters.Add(new ValueConfigurationPresenter(cm, this));
            }
        }

        internal void UpdateValueConfiguraton(ValueConfigurationPresenter presenter)
        {
            mColorMappings.Update(presenter.Owner);
        }

        internal void UpdateValueConfig(ValueConfiguration valueConfiguration)
        {
            mColorMappings.Update(valueConfiguration);
        }

        /// <summary>
        /// This method, DeleteValues and MoveValueConfiguration do not rebuild the presenter list
        /// here. The list changes only if the color configuration raises ValueConfigurationChanged.
        /// CopyFromTheme instead rebuilds the list explicitly.
        /// </summary>
        internal void AddNewValue()
        {
            mColorMappings.AddNewValue();
        }

        internal void MoveValueConfiguration(int sourceIndex, int targetIndex, ValueConfiguration sourceValue)
        {
            mColorMappings.MoveValueConfiguration(sourceIndex, targetIndex, sourceValue);
        }

        internal void CopyFromTheme(ColorSetType ct)
        {
            mColorMappings.CopyColorsFromTheme(ct);
            InitValueConfigurationPresenters();
        }

        /// <summary>
        /// Unwraps each presenter to its ValueConfiguration through Owner and passes them all in
        /// one call. An empty input list is passed through as an empty list.
        /// </summary>
        internal void DeleteValues(List<ValueConfigurationPresenter> vcm)
        {
            List<ValueConfiguration> values = new List<ValueConfiguration>();
            foreach (ValueConfigurationPresenter vcPres in vcm)
            {
                values.Add(vcPres.Owner);
            }
            mColorMappings.DeleteValues(values);
        }

        /// <summary>
        /// Filters on the edited StateType, not on Item.RendererType. An item whose type was
        /// changed to RectState in this session is included even before CommitData runs.
        /// </summary>
        internal static List<ObjectConfigurationPresenterBase> GetActiveRectangleItems(List<ObjectConfigurationPresenterBase> items)
        {
            return items.FindAll(delegate(ObjectConfigurationPresenterBase item)
                                        {
                                            return item.Item.Active && item.StateType.TypeFlag == DrawType.RectState;
                                        }
                                );
        }

        internal static List<ObjectConfigurationPresenterBase> GetActiveItems(List<ObjectConfigurationPresenterBase> items)
        {
            return items.FindAll(delegate(ObjectConfigurationPresenterBase item)
                                        {
                                            return item.Item.Active;
                                        }
                                );
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
