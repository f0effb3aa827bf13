/*
 * Holds the state shared by a control view model and its symbol assignments: a name, a parent
 * link, a symbol configuration and the values derived from it. Each of these raises a change
 * notification when set. The SymbolConfiguration setter is the hub: it refreshes the edit-value
 * text, rebuilds the detail rows and picks the image index. The SymbolNameEditValue setter works
 * the other way, resolving typed text or a chosen list item into a configuration through the
 * symbol provider service. It checks that configuration against the control type, then either
 * accepts it or restores the previous value. ChangeSymbol and its command set a configuration
 * directly after a data type check.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using JaldaNex.Panels.Design;
using JaldaNex.Panels.Design.Properties;
using Vector.PopupList.Data;
using Vector.PopupList.Editors;
using Vector.WinFormsMvvm;

namespace JaldaNex.Panels.Common
{
    public abstract class SymbolAssignmentBaseViewModel : ViewModelBase, ISymbolAssignmentDisplay
    {
        private string mName = "";
        private ISymbolAssignmentDisplay mParentID;
        /// <summary>
        /// Starts as an empty edit value rather than null, so the setter's first Text comparison
        /// has a current value to compare with.
        /// </summary>
        private PopupListEditValue mSymbolNameEditValue = new PopupListEditValue();
        private bool mIsSymbolEditable;
        private bool mShallBeShownOnSymbolFilter;
        private SymbolConfiguration mSymbolConfiguration;
        private int mSymbolImageIndex;
        private BindingList<SymbolDetailsViewModel> mDetailsViewModels = new BindingList<SymbolDetailsViewModel>();
        private ICommand mChangeSymbolCommand;

        /// <summary>
        /// The property-qualified type name starts equal to the plain type name, with an empty
        /// property name; derived types can change both through the protected setters.
        /// SymbolImageIndex starts at -1, the same value SetImageIndex uses when there is no
        /// configuration.
        /// </summary>
        public SymbolAssignmentBaseViewModel(IPanelControl control)
        {
            ControlTypeName = Utility.GetControlTypeName(control as Control);
            ControlTypeWithPropertyName = ControlTypeName;
            ControlType = control.GetType();
            PropertyName = "";
            SymbolImageIndex = -1;
        }

        #region ISymbolAssignmentDisplay Members

        /// <summary>
        /// Returns the instance itself; ControlViewModel assigns this reference as the ParentID of
        /// its assignments.
        /// </summary>
        public ISymbolAssignmentDisplay ID
        {
            get { return this; }
        }

        /// <summary>
        /// This and the setters below store and notify only on a changed value, using reference
        /// comparison here. ShallBeShownOnSymbolFilter is the exception and notifies on every set.
        /// </summary>
        public ISymbolAssignmentDisplay ParentID
        {
            get
            {
                return mParentID;
            }
            set
            {
                if (mParentID == value)
                {
                    return;
                }

                mParentID = value;
                this.NotifyPropertyChanged(() => ParentID);
            }
        }

        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                if (mName == value)
                {
                    return;
                }

                mName = value;
                this.NotifyPropertyChanged(() => Name);
            }
        }

        #endregion

        public bool IsSymbolEditable
        {
            get
            {
                return mIsSymbolEditable;
            }
            set
            {
                if (mIsSymbolEditable == value)
                {
                    return;
                }

                mIsSymbolEditable = value;
                this.NotifyPropertyChanged(() => IsSymbolEditable);
            }
        }

        public bool ShallBeShownOnSymbolFilter
        {
            get
            {
                return mShallBeShownOnSymbolFilter;
            }
            set
            {
                mShallBeShownOnSymbolFilter = value;
                this.NotifyPropertyChanged(() => ShallBeShownOnSymbolFilter);
            }
        }

        public PopupListEditValue SymbolNameEditValue
        {
            get
            {
                return mSymbolNameEditValue;
            }
            // A value with the same reference or the same Text as the current one is ignored; this
            // also ends the call from the SymbolConfiguration setter when the text is unchanged.
            // The host defaults to None when no application service is registered.
            set
            {
                if (mSymbolNameEditValue == value || (mSymbolNameEditValue != null && value != null && mSymbolNameEditValue.Text == value.Text))
                {
                    return;
                }

                HostApplications host = HostApplications.None;
                if (ServiceContainer.Instance().ApplicationService != null)
                {
                    host = ServiceContainer.Instance().ApplicationService.HostApplication;
                }

                // Kept so that each rejection below can restore it.
                PopupListEditValue oldValue = mSymbolNameEditValue;
                mSymbolNameEditValue = value;
                // Resolution runs only for a value carrying a list item, or for plain text under
                // the one host value tested here. Otherwise the new value is stored with no
                // configuration lookup and no notification.
                if (mSymbolNameEditValue != null && (mSymbolNameEditValue.Item != null || host == HostApplications.CANape))
                {
                    ISymbolProviderService service = ServiceContainer.Instance().SymbolProviderService;
                    if (service != null)
                    {
                        // A list item is resolved on its own; plain text is resolved together with
                        // the current configuration.
                        SymbolConfiguration config = mSymbolNameEditValue.Item != null ? service.GetSymbolConfigForPopupListItem(mSymbolNameEditValue.Item) : service.GetSymbolConfigForPopupListItem(mSymbolNameEditValue.Text, this.SymbolConfiguration);
                        bool isSysVarReadOnly = false;
                        if (ServiceContainer.Instance().SymbolProviderService != null)
                        {
                            isSysVarReadOnly = ServiceContainer.Instance().SymbolProviderService.IsSystemVariableReadOnly(config);
                        }

                        if (config != null)
                        {
                            // Under that host, any resolved configuration is accepted. Otherwise
                            // the type name must support the symbol type, given the read-only
                            // flag, and the property-qualified name must support the data type.
                            // Accepting goes through the SymbolConfiguration setter, which sets
                            // this property again with the display name.
                            if (host == HostApplications.CANape || (Utility.SupportsSymbolType(ControlTypeName, config.SymbolType, isSysVarReadOnly) && Utility.SupportsSymbolDataType(ControlTypeWithPropertyName, config.SymbolDataType)))
                            {
                                this.SymbolConfiguration = config;
                                this.NotifyPropertyChanged(() => SymbolNameEditValue);
                            }
                            else if (config.SymbolDataType == SymbolDataTypes.DoubleArray || config.SymbolDataType == SymbolDataTypes.LongArray)
                            {
                                // A rejected double or long array symbol is converted to an array
                                // element and resolved again. The element is accepted if its data
                                // type passes; its symbol type is not checked again.
                                service.UpdateToArrayElement(mSymbolNameEditValue.Item);
                                config = service.GetSymbolConfigForPopupListItem(mSymbolNameEditValue.Item);
                                if (config != null)
                                {
                                    if (Utility.SupportsSymbolDataType(ControlTypeWithPropertyName, config.SymbolDataType))
                                    {
                                        this.SymbolConfiguration = config;
                                        this.NotifyPropertyChanged(() => SymbolNameEditValue);
                                    }
                                    else
                                    {
                                        mSymbolNameEditValue = oldValue;
                                        string msg = StringResources.DataTypeOrSymbolTypeIsNotSupportedForOneOrMore + "\n" + StringResources.DataTypeIsNotSupported2;
                                        IDialogService dlg = ServiceContainer.Instance().DialogService;
                                        if (dlg != null)
                                        {
                                            dlg.ShowMessageBox(msg, "Vector Panel Designer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Any other rejected configuration restores the previous value and
                                // reports it through the dialog service when one is registered.
                                mSymbolNameEditValue = oldValue;
                                string msg = StringResources.DataTypeOrSymbolTypeIsNotSupportedForOneOrMore + "\n" + StringResources.DataTypeIsNotSupported2;
                                IDialogService dlg = ServiceContainer.Instance().DialogService;
                                if (dlg != null)
                                {
                                    dlg.ShowMessageBox(msg, "Vector Panel Designer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                        else
                        {
                            // A value that resolves to no configuration is reverted without a
                            // message.
                            mSymbolNameEditValue = oldValue;
                        }
                    }
                }
            }
        }

        public SymbolConfiguration SymbolConfiguration
        {
            get
            {
                return mSymbolConfiguration;
            }
            set
            {
                // Two nulls, or a configuration that Equals the current one, are ignored; this
                // ends the round trip through SymbolNameEditValue when the text resolves back to
                // the same configuration.
                if ((mSymbolConfiguration == null && value == null) || (mSymbolConfiguration != null && mSymbolConfiguration.Equals(value)))
                {
                    return;
                }

                // Stored before the edit value is synchronized, so a text lookup in
                // SymbolNameEditValue receives the new configuration as context.
                mSymbolConfiguration = value;

                // synchronize model and edit value
                string symbolName = value != null ? value.DisplaySymbolName : "";
                this.SymbolNameEditValue = new PopupListEditValue(symbolName);

                // create detail view model
                this.DetailsViewModels = CreateSymbolDetailsModel(mSymbolConfiguration);

                // set the image index
                SetImageIndex();

                this.NotifyPropertyChanged(() => SymbolConfiguration);
            }
        }

        public int SymbolImageIndex
        {
            get
            {
                return mSymbolImageIndex;
            }
            set
            {
                if (mSymbolImageIndex == value)
                {
                    return;
                }
                mSymbolImageIndex = value;
                this.NotifyPropertyChanged(() => SymbolImageIndex);
            }
        }

        public abstract bool ShowControlImage { get; }

        public abstract bool IsNameEditable { get; }

        /// <summary>
        /// Compared by reference; each configuration change supplies a new list, so anything bound
        /// to the old list has to follow this notification.
        /// </summary>
        public BindingList<SymbolDetailsViewModel> DetailsViewModels
        {
            get { return mDetailsViewModels; }
            set
            {
                if (mDetailsViewModels == value)
                {
                    return;
                }

                mDetailsViewModels = value;
                this.NotifyPropertyChanged(() => DetailsViewModels);
            }
        }

        public Type ControlType
        {
            get;
            protected set;
        }

        public string ControlTypeName
        {
            get;
            protected set;
        }

        public string ControlTypeWithPropertyName
        {
            get;
            protected set;
        }

        public string PropertyName
        {
            get;
            protected set;
        }

        public ICommand ChangeSymbolCommand
        {
            get
            {
                // Created on first access and then reused. CanExecute accepts only a
                // SymbolConfiguration, so a null parameter disables the command, and clearing has
                // to call ChangeSymbol(null) directly.
                return mChangeSymbolCommand ?? (mChangeSymbolCommand = new RelayCommand(parameter => ChangeSymbol((SymbolConfiguration)parameter), CanChangeSymbol));
            }
        }

        private bool CanChangeSymbol(object parameter)
        {
            return parameter is SymbolConfiguration;
        }

        /// <summary>
        /// Unlike the edit-value path, this checks only the data type against the
        /// property-qualified name, not the symbol type. A rejected configuration keeps the current
        /// one and shows a message box directly rather than through the dialog service. Null clears
        /// the configuration.
        /// </summary>
        public void ChangeSymbol(SymbolConfiguration configuration)
        {
            if (configuration != null)
            {
                if (Utility.SupportsSymbolDataType(ControlTypeWithPropertyName, configuration.SymbolDataType))
                {
                    this.SymbolConfiguration = configuration;
                }
                else
                {
                    string msg = StringResources.DataTypeIsNotSupported + "\n" + StringResources.DataTypeIsNotSupported2;
                    MessageBox.Show(msg, "Vector Panel Designer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                this.SymbolConfiguration = null;
            }
        }

        /// <summary>
        /// For a non-null configuration, the first qualifier always gets a row; qualifiers two to
        /// eight get one only when their name isn't the empty string. Example: names set for
        /// qualifiers 1 and 2 and empty for the rest give two rows. A null configuration gives an
        /// empty list.
        /// </summary>
        private static BindingList<SymbolDetailsViewModel> CreateSymbolDetailsModel(SymbolConfiguration config)
        {
            BindingList<SymbolDetailsViewModel> detailsViewModels = new BindingList<SymbolDetailsViewModel>();
            if (config != null)
            {
                detailsViewModels.Add(new SymbolDetailsViewModel(config.SymbolQualifier1Name, config.SymbolQualifier1));
                if (config.SymbolQualifier2Name != "")
                {
                    detailsViewModels.Add(new SymbolDetailsViewModel(config.SymbolQualifier2Name, config.SymbolQualifier2));
                }
                if (config.SymbolQualifier3Name != "")
                {
                    detailsViewModels.Add(new SymbolDetailsViewModel(config.SymbolQualifier3Name, config.SymbolQualifier3));
                }
                if (config.SymbolQualifier4Name != "")
                {
                    detailsViewModels.Add(new SymbolDetailsViewModel(config.SymbolQualifier4Name, config.SymbolQualifier4));
                }
                if (config.SymbolQualifier5Name != "")
                {
                    detailsViewModels.Add(new SymbolDetailsViewModel(config.SymbolQualifier5Name, config.SymbolQualifier5));
                }
                if (config.SymbolQualifier6Name != "")
                {
                    detailsViewModels.Add(new SymbolDetailsViewModel(config.SymbolQualifier6Name, config.SymbolQualifier6));
                }
                if (config.SymbolQualifier7Name != "")
                {
                    detailsViewModels.Add(new SymbolDetailsViewModel(config.SymbolQualifier7Name, config.SymbolQualifier7));
                }
                if (config.SymbolQualifier8Name != "")
                {
                    detailsViewModels.Add(new SymbolDetailsViewModel(config.SymbolQualifier8Name, config.SymbolQualifier8));
                }
            }

            return detailsViewModels;
        }

        /// <summary>
        /// Some symbol types share an index: Label with Signal, SystemVariable with
        /// SystemVariableMember, and the two function bus kinds. A null configuration or any
        /// unlisted type yields -1. The result goes through the SymbolImageIndex setter, so a
        /// notification is raised only when the index changes.
        /// </summary>
        private void SetImageIndex()
        {
            int imageIndex = -1;
            if (mSymbolConfiguration != null)
            {
                switch (mSymbolConfiguration.SymbolType)
                {
                    case SymbolTypes.Label:
                    case SymbolTypes.Signal:
                        {
                            imageIndex = 0;
                        }
                        break;
                    case SymbolTypes.SystemVariable:
                        {
                            imageIndex = 1;
                        }
                        break;
                    case SymbolTypes.EnvironmentVariable:
                        {
                            imageIndex = 2;
                        }
                        break;
                    case SymbolTypes.DiagnosticParameter:
                        {
                            imageIndex = 3;
                        }
                        break;
                    case SymbolTypes.SystemVariableMember:
                        {
                            imageIndex = 1;
                        }
                        break;
                    case SymbolTypes.FunctionBusPort:
                    case SymbolTypes.FunctionBusMethod:
                        {
                            imageIndex = 4;
                        }
                        break;
                    case SymbolTypes.ServiceSignal:
                        {
                            imageIndex = 5;
                        }
                        break;
                    default:
                        {
                            imageIndex = -1;
                        }
                        break;
                }
            }
            this.SymbolImageIndex = imageIndex;
        }
    }
}
