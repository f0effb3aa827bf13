/*
 * Lets the design-time property grid show and edit the symbol bound to a panel control.
 * SymbolDisplay reads the control's current SymbolConfiguration through ISymbolControl,
 * SymbolConverter turns it into a one-line text plus qualifier rows renamed from that
 * configuration, and SymbolEditor paints a type icon and opens the symbol provider's dialog.
 * SymbolFilterDisplay keeps the symbol type the dialog opens with, and its converter offers only
 * types all selected controls support. A pick made in the dialog arrives through the provider's
 * SymbolSelectionChanged event and is applied by SymbolChanged inside a designer transaction.
 * PathArray lets a service signal's path change only its array indices.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using DevExpress.XtraEditors.Repository;
using System.Linq.Expressions;
using System.Drawing;
using JaldaNex.Panels.Design;
using Vector.WinFormsMvvm;
using JaldaNex.Panels.Common.ViewModel;
using Vector.PopupList.Data;
using Vector.PopupList.Editors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using JaldaNex.Panels.Design.Properties;
using System.Collections.Generic;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Property-grid wrapper around one symbol slot of an ISymbolControl; it holds no configuration
    /// itself and looks it up from the control by mCustomName each time, so every getter reflects
    /// the control's current state.
    /// </summary>
    [Editor(typeof(SymbolEditor), typeof(UITypeEditor))]
    [TypeConverter(typeof(SymbolConverter))]
    public class SymbolDisplay
    {
        #region Internal subclasses

        /// <summary>
        /// Supplies the collapsed text and the expandable child rows that the property grid shows
        /// for a SymbolDisplay value.
        /// </summary>
        internal class SymbolConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Descrition for ConvertTo. Converts the value from the original value to the destination type.
            /// </summary>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                // Only string output is handled here; any other destination type falls through to
                // the base converter at the end.
                if (destinationType == typeof(string))
                {
                    var symbol = value as SymbolDisplay;
                    // Both a value that is not a SymbolDisplay and a display whose control has no
                    // configuration end up as an empty cell.
                    if (symbol != null && symbol.SymbolConfiguration != null)
                    {
                        // A configuration of type Unknown gets a fixed text instead of its name,
                        // so an unresolved symbol is still visible in the grid.
                        if (symbol.SymbolConfiguration.SymbolType != SymbolTypes.Unknown)
                        {
                            //Do not use ToString here cause it will cause a InvalidOperationException inside the property grid.
                            return string.Format("{0}", symbol.SymbolConfiguration.DisplaySymbolName);
                        }
                        else
                        {
                            return "Unknown symbol type";
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
                // ExpandableObjectConverter adds no string handling of its own here, so non-string
                // targets get the standard conversion.
                return base.ConvertTo(context, culture, value, destinationType);
            }

            /// <summary>
            /// Description for GetProperties. Gets the properties
            /// </summary>
            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                // The base call returns the browsable public properties of the display, which are
                // the eight read-only SymbolQualifier rows; Filter is hidden by Browsable(false).
                PropertyDescriptorCollection propDesColl = base.GetProperties(context, value, attributes);
                var list = new List<PropertyDescriptor>(propDesColl.Count);

                // Stays null when the value is not a SymbolDisplay or has no configuration, and in
                // both cases every qualifier row is dropped below.
                SymbolConfiguration symbolConfiguration = null;
                if (value is SymbolDisplay)
                {
                    symbolConfiguration = (value as SymbolDisplay).SymbolConfiguration;
                }

                foreach (PropertyDescriptor propDes in propDesColl)
                {
                    string name = propDes.Name;

                    // Only the qualifier rows are filtered or renamed; any other property is
                    // passed through as it is.
                    if (propDes.Name.StartsWith("SymbolQualifier"))
                    {
                        // Without a configuration there are no qualifier labels to show, so these
                        // rows are left out entirely rather than shown empty.
                        if (symbolConfiguration == null)
                        {
                            continue;
                        }

                        switch (propDes.Name)
                        {
                            // Each case swaps the placeholder DisplayName for the label the
                            // configuration gives that qualifier slot, and drops the row when that
                            // label is an empty string. For example, a configuration naming only
                            // qualifiers 1 and 2 yields two rows under those names.
                            case "SymbolQualifier1":
                                name = symbolConfiguration.SymbolQualifier1Name;
                                if (name != "")
                                {
                                    list.Add(new DisplayNamePropertyDescriptor(propDes, name));
                                }
                                continue;
                            case "SymbolQualifier2":
                                name = symbolConfiguration.SymbolQualifier2Name;
                                if (name != "")
                                {
                                    list.Add(new DisplayNamePropertyDescriptor(propDes, name));
                                }
                                continue;
                            case "SymbolQualifier3":
                                name = symbolConfiguration.SymbolQualifier3Name;
                                if (name != "")
                                {
                                    list.Add(new DisplayNamePropertyDescriptor(propDes, name));
                                }
                                continue;
                            case "SymbolQualifier4":
                                name = symbolConfiguration.SymbolQualifier4Name;
                                if (name != "")
                                {
                                    list.Add(new DisplayNamePropertyDescriptor(propDes, name));
                                }
                                continue;
                            case "SymbolQualifier5":
                                name = symbolConfiguration.SymbolQualifier5Name;
                                if (name != "")
                                {
                                    list.Add(new DisplayNamePropertyDescriptor(propDes, name));
                                }
                                continue;
                            case "SymbolQualifier6":
                                name = symbolConfiguration.SymbolQualifier6Name;
                                if (name != "")
                                {
                                    list.Add(new DisplayNamePropertyDescriptor(propDes, name));
                                }
                                continue;
                            case "SymbolQualifier7":
                                name = symbolConfiguration.SymbolQualifier7Name;
                                if (name != "")
                                {
                                    list.Add(new DisplayNamePropertyDescriptor(propDes, name));
                                }
                                continue;
                            case "SymbolQualifier8":
                                name = symbolConfiguration.SymbolQualifier8Name;
                                if (name != "")
                                {
                                    list.Add(new DisplayNamePropertyDescriptor(propDes, name));
                                }
                                continue;
                            // A property that starts with SymbolQualifier but is not numbered 1 to
                            // 8 is kept unchanged.
                            default:
                                list.Add(propDes);
                                continue;
                        }
                    }
                    else
                    {
                        list.Add(propDes);
                    }
                }

                // The collection is built read-only, as it is only handed to the property grid for
                // display.
                PropertyDescriptorCollection filteredCollection = new PropertyDescriptorCollection(list.ToArray(), true);
                // Sort with a name list places these names first in the given order and sorts
                // anything left over by the default order, so the qualifiers keep their numbering
                // instead of being sorted by their renamed display text.
                return filteredCollection.Sort(new string[]
                        {
                            "SymbolQualifier1",
                            "SymbolQualifier2",
                            "SymbolQualifier3",
                            "SymbolQualifier4",
                            "SymbolQualifier5",
                            "SymbolQualifier6",
                            "SymbolQualifier7",
                            "SymbolQualifier8"
                        });
            }
        }

        /// <summary>
        /// Holds the symbol type the browse dialog opens with for one symbol slot of a control,
        /// kept in a normalized form where the signal pair and the variable pair each count as one
        /// filter.
        /// </summary>
        public class SymbolFilterDisplay
        {
            #region Internal subclasses

            /// <summary>
            /// Exposes the filter as a drop-down of symbol-type groups with fixed texts, converting
            /// between those texts and SymbolTypes values.
            /// </summary>
            public class SymbolFilterConverter : TypeConverter
            {
                public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
                {
                    // Together with the exclusive flag below, this makes the grid show a closed
                    // drop-down: only values from GetStandardValues can be chosen, no free text.
                    return true;
                }

                public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
                {
                    return true;
                }

                public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
                {
                    // Looked up once here and dereferenced only inside the control branches, for
                    // the three types whose availability depends on the provider.
                    ISymbolProviderService symbolProviderService = ServiceContainer.Instance().SymbolProviderService;
                    var filters = new List<SymbolTypes>(4);
                    // Every flag starts true so it can be narrowed with &= over all selected
                    // controls; a type survives only if each control supports it.
                    bool supportsSignal = true;
                    bool supportsEnvironmentVariable = true;
                    bool supportsLabel = true;
                    bool supportsSystemVariable = true;
                    bool supportsDiagnosticParameter = true;
                    bool supportsServiceSignal = true;
                    bool supportsFunctionBusPort = true;
                    bool supportsFunctionBusMethod = true;

                    // With several controls selected the grid passes an array as the instance. For
                    // example, if one control supports Signal and Label and another supports only
                    // Signal, only the signal entry remains.
                    if (context.Instance is System.Array)
                    {
                        foreach (Control control in context.Instance as System.Array)
                        {
                            supportsSignal &= Utility.SupportsSymbolType(control, SymbolTypes.Signal, false);
                            supportsEnvironmentVariable &= Utility.SupportsSymbolType(control, SymbolTypes.EnvironmentVariable, false);
                            supportsSystemVariable &= Utility.SupportsSymbolType(control, SymbolTypes.SystemVariable, false);
                            supportsLabel &= Utility.SupportsSymbolType(control, SymbolTypes.Label, false);
                            // Diagnostic parameters and the two communication-object types also
                            // need the provider to report them as available, not only control
                            // support.
                            supportsDiagnosticParameter &= symbolProviderService.IsSymbolTypeAvailable(SymbolTypes.DiagnosticParameter) && Utility.SupportsSymbolType(control, SymbolTypes.DiagnosticParameter, false);
                            supportsServiceSignal &= Utility.SupportsSymbolType(control, SymbolTypes.ServiceSignal, false);
                            supportsFunctionBusPort &= symbolProviderService.IsSymbolTypeAvailable(SymbolTypes.FunctionBusPort) && Utility.SupportsSymbolType(control, SymbolTypes.FunctionBusPort, false);
                            supportsFunctionBusMethod &= symbolProviderService.IsSymbolTypeAvailable(SymbolTypes.FunctionBusMethod) && Utility.SupportsSymbolType(control, SymbolTypes.FunctionBusMethod, false);
                        }
                    }
                    else
                    {
                        var control = context.Instance as Control;
                        if (control != null)
                        {
                            supportsSignal &= Utility.SupportsSymbolType(control, SymbolTypes.Signal, false);
                            supportsEnvironmentVariable &= Utility.SupportsSymbolType(control, SymbolTypes.EnvironmentVariable, false);
                            supportsSystemVariable &= Utility.SupportsSymbolType(control, SymbolTypes.SystemVariable, false);
                            supportsLabel &= Utility.SupportsSymbolType(control, SymbolTypes.Label, false);
                            supportsDiagnosticParameter &= symbolProviderService.IsSymbolTypeAvailable(SymbolTypes.DiagnosticParameter) && Utility.SupportsSymbolType(control, SymbolTypes.DiagnosticParameter, false);
                            supportsServiceSignal &= Utility.SupportsSymbolType(control, SymbolTypes.ServiceSignal, false);
                            supportsFunctionBusPort &= symbolProviderService.IsSymbolTypeAvailable(SymbolTypes.FunctionBusPort) && Utility.SupportsSymbolType(control, SymbolTypes.FunctionBusPort, false);
                            supportsFunctionBusMethod &= symbolProviderService.IsSymbolTypeAvailable(SymbolTypes.FunctionBusMethod) && Utility.SupportsSymbolType(control, SymbolTypes.FunctionBusMethod, false);
                        }
                        else
                        {
                            // An instance that is neither an array nor a Control supports nothing,
                            // which leaves the list empty and makes the method return null.
                            supportsSignal = false;
                            supportsEnvironmentVariable = false;
                            supportsSystemVariable = false;
                            supportsLabel = false;
                            supportsDiagnosticParameter = false;
                            supportsServiceSignal = false;
                            supportsFunctionBusPort = false;
                            supportsFunctionBusMethod = false;
                        }
                    }

                    // Signal and service signal share one entry, as do the two variable kinds,
                    // matching the combined values SelectedFilter stores. For example, a control
                    // supporting only ServiceSignal still gets the single Signal|ServiceSignal
                    // entry.
                    if (supportsSignal || supportsServiceSignal)
                    {
                        filters.Add(SymbolTypes.Signal | SymbolTypes.ServiceSignal);
                    }
                    if (supportsEnvironmentVariable || supportsSystemVariable)
                    {
                        filters.Add(SymbolTypes.EnvironmentVariable | SymbolTypes.SystemVariable);
                    }
                    if (supportsLabel)
                    {
                        filters.Add(SymbolTypes.Label);
                    }
                    if (supportsDiagnosticParameter)
                    {
                        filters.Add(SymbolTypes.DiagnosticParameter);
                    }
                    if (supportsFunctionBusPort)
                    {
                        filters.Add(SymbolTypes.FunctionBusPort);
                    }
                    if (supportsFunctionBusMethod)
                    {
                        filters.Add(SymbolTypes.FunctionBusMethod);
                    }

                    // Null instead of an empty collection when no type qualifies.
                    if (filters.Count > 0)
                    {
                        return new StandardValuesCollection(filters);
                    }
                    return null;
                }

                public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
                {
                    // String conversion is claimed only when the grid edits an enum-typed
                    // property; other contexts defer to the base converter.
                    if (destinationType == typeof(string) && context != null && context.PropertyDescriptor != null && context.PropertyDescriptor.PropertyType != null && context.PropertyDescriptor.PropertyType.IsEnum)
                    {
                        return true;
                    }
                    return base.CanConvertTo(context, destinationType);
                }

                public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
                {
                    if (sourceType == typeof(string) && context != null && context.PropertyDescriptor != null && context.PropertyDescriptor.PropertyType != null && context.PropertyDescriptor.PropertyType.IsEnum)
                    {
                        return true;
                    }
                    return base.CanConvertFrom(context, sourceType);
                }

                public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
                {
                    // The value is first folded into the same groups used by the drop-down, so any
                    // bit of a group picks that group's text. For example, SystemVariableMember
                    // alone becomes the variable pair and is shown as Variable.
                    if (destinationType == typeof(string) && value is SymbolTypes)
                    {
                        var symbolType = (SymbolTypes)value;
                        // The signal pair is tested before the variable pair here, while the
                        // SelectedFilter setter tests the variable pair first, so a value carrying
                        // both kinds of bits is shown as Signal here but stored as the variable
                        // pair there.
                        if ((symbolType & (SymbolTypes.Signal | SymbolTypes.ServiceSignal)) != 0)
                        {
                            symbolType = SymbolTypes.Signal | SymbolTypes.ServiceSignal;
                        }
                        else if ((symbolType & (SymbolTypes.EnvironmentVariable | SymbolTypes.SystemVariable | SymbolTypes.SystemVariableMember)) != 0)
                        {
                            symbolType = SymbolTypes.EnvironmentVariable | SymbolTypes.SystemVariable;
                        }

                        // Message and Node are matched only when the value is exactly that single
                        // type, since they are not folded into a group above.
                        switch (symbolType)
                        {
                            case SymbolTypes.Signal | SymbolTypes.ServiceSignal:
                                return "Signal";
                            case SymbolTypes.Message:
                                return "Message";
                            case SymbolTypes.Node:
                                return "Node";
                            case SymbolTypes.EnvironmentVariable | SymbolTypes.SystemVariable:
                                return "Variable";
                            case SymbolTypes.FunctionBusPort:
                                return "Communication Object Value";
                            case SymbolTypes.FunctionBusMethod:
                                return "Communication Object Method";
                            case SymbolTypes.Label:
                                return "Label";
                            case SymbolTypes.DiagnosticParameter:
                                return "Diagnostic Parameter";
                            // Values outside the listed groups get the base TypeConverter's string
                            // form.
                            default:
                                return base.ConvertTo(context, culture, value, destinationType);
                        }
                    }
                    return base.ConvertTo(context, culture, value, destinationType);
                }

                /// <summary>
                /// Inverse of ConvertTo: each of the eight texts maps back to the value ConvertTo
                /// renders under that same text, so a round trip through the drop-down keeps the
                /// value.
                /// </summary>
                public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
                {
                    var text = value as string;
                    if (text != null)
                    {
                        switch (text)
                        {
                            case "Signal":
                                return SymbolTypes.Signal | SymbolTypes.ServiceSignal;
                            case "Message":
                                return SymbolTypes.Message;
                            case "Node":
                                return SymbolTypes.Node;
                            case "Variable":
                                return SymbolTypes.EnvironmentVariable | SymbolTypes.SystemVariable;
                            case "Label":
                                return SymbolTypes.Label;
                            case "Diagnostic Parameter":
                                return SymbolTypes.DiagnosticParameter;
                            case "Communication Object Value":
                                return SymbolTypes.FunctionBusPort;
                            case "Communication Object Method":
                                return SymbolTypes.FunctionBusMethod;
                            // Unknown text is left to the base TypeConverter.
                            default:
                                return base.ConvertFrom(context, culture, value);
                        }
                    }
                    return base.ConvertFrom(context, culture, value);
                }
            }

            #endregion

            #region Data members

            /// <summary>
            /// Source of the symbol configuration and of the control whose supported types decide
            /// ResetFilter's choice.
            /// </summary>
            private ISymbolControl mSymbolControl;

            /// <summary>
            /// Describtion for mSelectedFilter.
            /// This data member contains the symbol type that should be presented in the database browser dialog
            /// after opening it.
            /// </summary>
            private SymbolTypes mSelectedFilter;

            /// <summary>
            /// Key passed to GetSymbolConfiguration to find the configuration this filter belongs
            /// to; SymbolDisplay builds it as DesignerSymbolFilter followed by its index.
            /// </summary>
            private string mPropertyName;

            #endregion

            #region C'tor
            /// <summary>
            /// With a null control nothing is set and mSelectedFilter keeps the default SymbolTypes
            /// value; ResetFilter is only reached with a non-null control.
            /// </summary>
            public SymbolFilterDisplay(ISymbolControl symbolControl, string propertyName)
            {
                mSymbolControl = symbolControl;
                mPropertyName = propertyName;

                if (mSymbolControl != null)
                {
                    if (mSymbolControl.GetSymbolConfiguration(mPropertyName) != null)
                    {
                        // Goes through the setter, so an existing configuration of type Signal
                        // starts the filter as Signal|ServiceSignal.
                        SelectedFilter = mSymbolControl.GetSymbolConfiguration(mPropertyName).SymbolType;
                    }
                    else
                    {
                        ResetFilter();
                    }
                }
            }
            #endregion

            #region Properties

            /// <summary>
            /// Hidden from the grid; the filter is edited through the converter's drop-down, not as
            /// a raw enum field.
            /// </summary>
            [Browsable(false)]
            public SymbolTypes SelectedFilter
            {
                get
                {
                    return mSelectedFilter;
                }
                set
                {
                    //Filter Types for all var, signal and svc signalrelated controls are combined
                    if((value & (SymbolTypes.EnvironmentVariable | SymbolTypes.SystemVariable | SymbolTypes.SystemVariableMember)) != 0)
                    {
                        value = SymbolTypes.EnvironmentVariable | SymbolTypes.SystemVariable;
                    }
                    else if((value & (SymbolTypes.Signal | SymbolTypes.ServiceSignal)) != 0)
                    {
                        value = SymbolTypes.Signal | SymbolTypes.ServiceSignal;
                    }

                    // The comparison only skips an assignment that would change nothing; there are
                    // no side effects on change.
                    if (value != mSelectedFilter)
                    {
                        mSelectedFilter = value;
                    }
                }
            }
            #endregion

            #region Public methods

            /// <summary>
            /// Equality depends only on the selected filter, not on the control or property name,
            /// so filters of different controls with the same group compare equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                bool result = false;
                if (obj is SymbolFilterDisplay)
                {
                    if (SelectedFilter == (obj as SymbolFilterDisplay).SelectedFilter)
                    {
                        result = true;
                    }
                }
                return result;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// Picks the first type the control supports in a fixed order: Signal,
            /// EnvironmentVariable, SystemVariable, ServiceSignal, Label, DiagnosticParameter,
            /// FunctionBusPort, FunctionBusMethod. The setter then folds it, so a control
            /// supporting SystemVariable ends with the variable pair. If none is supported the
            /// filter keeps its previous value. It dereferences mSymbolControl, so it needs a
            /// control.
            /// </summary>
            internal void ResetFilter()
            {
                if (Utility.SupportsSymbolType(mSymbolControl.SymbolControl, SymbolTypes.Signal))
                {
                    SelectedFilter = SymbolTypes.Signal;
                }
                else if (Utility.SupportsSymbolType(mSymbolControl.SymbolControl, SymbolTypes.EnvironmentVariable))
                {
                    SelectedFilter = SymbolTypes.EnvironmentVariable;
                }
                else if (Utility.SupportsSymbolType(mSymbolControl.SymbolControl, SymbolTypes.SystemVariable))
                {
                    SelectedFilter = SymbolTypes.SystemVariable;
                }
                else if (Utility.SupportsSymbolType(mSymbolControl.SymbolControl, SymbolTypes.ServiceSignal))
                {
                    SelectedFilter = SymbolTypes.ServiceSignal;
                }
                else if (Utility.SupportsSymbolType(mSymbolControl.SymbolControl, SymbolTypes.Label))
                {
                    SelectedFilter = SymbolTypes.Label;
                }
                else if (Utility.SupportsSymbolType(mSymbolControl.SymbolControl, SymbolTypes.DiagnosticParameter))
                {
                    SelectedFilter = SymbolTypes.DiagnosticParameter;
                }
                else if (Utility.SupportsSymbolType(mSymbolControl.SymbolControl, SymbolTypes.FunctionBusPort))
                {
                    SelectedFilter = SymbolTypes.FunctionBusPort;
                }
                else if (Utility.SupportsSymbolType(mSymbolControl.SymbolControl, SymbolTypes.FunctionBusMethod))
                {
                    SelectedFilter = SymbolTypes.FunctionBusMethod;
                }
            }

            #endregion
        }

        /// <summary>
        /// Modal property-grid editor that opens the symbol provider's browse dialog for one
        /// control or for a multi-selection of controls, and draws a type icon in the grid cell.
        /// </summary>
        internal class SymbolEditor : UITypeEditor
        {
            #region Data members
            /// <summary>
            /// The display being edited: the grid's own value for a single control, or a temporary
            /// display built in EditValue for a multi-selection; null when a multi-selection cannot
            /// be edited.
            /// </summary>
            private SymbolDisplay mSymbolDisplay;
            private string mPropName = "";
            /// <summary>
            /// Multi-selection only: holds the symbol picked in the dialog until EditValue has
            /// checked it against every selected control; reset to null before and after each
            /// dialog.
            /// </summary>
            private SymbolConfiguration mNewSymbolConfiguration;
            /// <summary>
            /// Chooses whether a dialog pick is applied at once or held back in
            /// mNewSymbolConfiguration.
            /// </summary>
            private bool mIsMultiSelection;
            #endregion

            #region C'tor
            #endregion

            #region Private methods

            /// <summary>
            /// Receives picks from the provider while the dialog is open. For a single control the
            /// first pick is applied at once, with initialize true only when the slot had no
            /// configuration yet and the display's own custom name as key; an empty or null list
            /// changes nothing.
            /// </summary>
            private void SymbolProviderService_SymbolSelectionChanged(IList<SymbolConfiguration> args)
            {
                if (mSymbolDisplay != null)
                {
                    if (!mIsMultiSelection)
                    {
                        if ((args != null) && (args.Count > 0))
                        {
                            mSymbolDisplay.SymbolChanged(args[0], mSymbolDisplay.SymbolConfiguration == null, mSymbolDisplay.mCustomName);
                        }
                    }
                    else
                    {
                        // In multi-selection mode only the first pick is stored; EditValue applies
                        // it after the dialog closes.
                        mNewSymbolConfiguration = args[0];
                    }
                }
            }

            #endregion
            #region Internal methods

            /// <summary>
            /// Works in three steps: find the control or controls and their using kind, open the
            /// dialog with the current filter and configuration, then for a multi-selection apply
            /// the held pick to every control that accepts it. The edited instance is returned in
            /// place, as the change itself goes through SymbolChanged.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                bool withOperatingControls = false;
                bool usesIndicatingControls = false;
                bool usesCombinedControls = false;

                ISymbolControl symbolControl = null;

                // The grid's container is the designer host, used for designer lookups and for the
                // property grid refresh.
                IDesignerHost host = (IDesignerHost)context.Container;

                if ((context.Instance is System.Array) && ((context.Instance as System.Array).GetLength(0) > 0))
                {
                    // The first element stands in for the whole selection: its control and
                    // designer give the shared filter and the base for the temporary display.
                    symbolControl = (context.Instance as System.Array).GetValue(0) as ISymbolControl;

                    if (symbolControl != null)
                    {
                        Control control = symbolControl.SymbolControl;
                        SingleSymbolPanelControlDesigner designer = host.GetDesigner(control) as SingleSymbolPanelControlDesigner;
                        // This is set before the designer check, so an array whose first designer
                        // is not a SingleSymbolPanelControlDesigner still counts as a
                        // multi-selection, and mSymbolDisplay is cleared so that no dialog is
                        // shown for it.
                        mIsMultiSelection = true;
                        mSymbolDisplay = null;
                        if (designer != null)
                        {
                            SymbolTypes selectedFilter = designer.DesignerSymbolFilter;

                            // Editing is refused, by returning null, as soon as one element is not
                            // an ISymbolControl or its designer uses a different filter than the
                            // first, so the dialog only opens for a consistent selection.
                            foreach (Control ctrl in context.Instance as System.Array)
                            {
                                if (ctrl is ISymbolControl)
                                {
                                    designer = (SingleSymbolPanelControlDesigner)host.GetDesigner(ctrl);
                                    if ((designer != null) && (designer.DesignerSymbolFilter != selectedFilter))
                                    {
                                        return null;
                                    }

                                    switch (Utility.UsingType(control))
                                    {
                                        case ControlUsingKind.Operating:
                                            withOperatingControls = true;
                                            break;
                                        case ControlUsingKind.Indicating:
                                            usesIndicatingControls = true;
                                            break;
                                        case ControlUsingKind.Combined:
                                            usesCombinedControls = true;
                                            break;
                                    }
                                }
                                else
                                {
                                    return null;
                                }
                            }
                            // Index -1 and custom name Symbol give the temporary display the keys
                            // DesignerSymbolFilter-1 and DesignerSymbolDisplay-1; it only carries
                            // the shared filter and is never bound to one slot of one control.
                            mSymbolDisplay = new SymbolDisplay(symbolControl, host, -1, "Symbol");
                            mSymbolDisplay.SymbolFilter.SelectedFilter = selectedFilter;
                        }
                    }
                }
                else
                {
                    mIsMultiSelection = false;
                    // Single selection edits the value the grid passes in, so a pick is written
                    // straight through that display.
                    mSymbolDisplay = (SymbolDisplay)value;
                    symbolControl = context.Instance as ISymbolControl;

                    if (symbolControl != null)
                    {
                        switch (Utility.UsingType(symbolControl.SymbolControl))
                        {
                            case ControlUsingKind.Operating:
                                withOperatingControls = true;
                                break;
                            case ControlUsingKind.Indicating:
                                usesIndicatingControls = true;
                                break;
                            case ControlUsingKind.Combined:
                                usesCombinedControls = true;
                                break;
                        }
                    }
                }

                // Without a display, a filter or a provider service there is nothing to browse,
                // and the base editor returns the value unchanged.
                if (mSymbolDisplay != null && mSymbolDisplay.SymbolFilter != null && ServiceContainer.Instance().SymbolProviderService != null)
                {
                    var selectedFilter = mSymbolDisplay.SymbolFilter.SelectedFilter;

                    // With several kinds flagged, Operating wins over Indicating, which wins over
                    // Combined; Undefined remains when no flag was set. For example, flags for
                    // Operating and Indicating give Operating.
                    var controlUsingKind = ControlUsingKind.Undefined;
                    if (withOperatingControls)
                    {
                        controlUsingKind = ControlUsingKind.Operating;
                    }
                    else if (usesIndicatingControls)
                    {
                        controlUsingKind = ControlUsingKind.Indicating;
                    }
                    else if (usesCombinedControls)
                    {
                        controlUsingKind = ControlUsingKind.Combined;
                    }

                    // check for supported Symbol Types
                    if (Utility.IsOneOrMoreSymbolTypeAllowedForControl(selectedFilter, controlUsingKind, false))
                    {
                        if (ServiceContainer.Instance().SymbolProviderService != null)
                        {
                            // The handler is attached only around ShowDialog and removed right
                            // after it returns, so only picks made while the dialog is open reach
                            // this editor.
                            ServiceContainer.Instance().SymbolProviderService.SymbolSelectionChanged += SymbolProviderService_SymbolSelectionChanged;
                            mNewSymbolConfiguration = null;
                            mPropName = context.PropertyDescriptor.Name;
                            // For a multi-selection the instance is an array and not a Control, so
                            // the title falls back to the first element's control.
                            var ctrl = context.Instance as Control ?? (symbolControl != null ? symbolControl.SymbolControl : null);
                            if (ctrl != null)
                            {
                                string defaultFileDialogTitle = Utility.GetControlTypeName(ctrl);
                                // Multi-symbol panels get a second title that also names the
                                // edited property, since one control has several symbol slots.
                                string cmbDefaultDatabasesTitel = (ctrl is MultiSymbolPanelControl) && context != null && context.PropertyDescriptor != null ? Utility.GetControlTypeName(ctrl, context.PropertyDescriptor.DisplayName) : defaultFileDialogTitle;
                                ServiceContainer.Instance().SymbolProviderService.ShowDialog(defaultFileDialogTitle, cmbDefaultDatabasesTitel, selectedFilter, mSymbolDisplay.SymbolConfiguration);
                            }
                            ServiceContainer.Instance().SymbolProviderService.SymbolSelectionChanged -= SymbolProviderService_SymbolSelectionChanged;
                        }
                    }
                    else
                    {
                        // The filter does not fit the control's using kind, so no dialog opens and
                        // a message explains it.
                        System.Windows.Forms.MessageBox.Show(JaldaNex.Panels.Design.Properties.StringResources.SymbolNotAllowedForControl_Part1 + "\n" + JaldaNex.Panels.Design.Properties.StringResources.SymbolNotAllowedForControl_Part2, JaldaNex.Panels.Design.Properties.StringResources.PropertiesWindow);
                    }

                    if ((mNewSymbolConfiguration != null) && (mIsMultiSelection))
                    {
                        // Every selected control must accept the pick; the loop stops at the first
                        // that does not, and then no control is changed.
                        bool symbolIsValidForAllSelectedControls = true;
                        foreach (Control ctrl in context.Instance as System.Array)
                        {
                            symbolIsValidForAllSelectedControls &= PanelControlDesignerCore.SupportsSymbolConfiguration(ctrl, mNewSymbolConfiguration, true, mSymbolDisplay.mCustomName);
                            if (!symbolIsValidForAllSelectedControls)
                            {
                                break;
                            }
                        }

                        if (symbolIsValidForAllSelectedControls)
                        {
                            foreach (Control ctrl in context.Instance as System.Array)
                            {
                                SingleSymbolPanelControlDesigner designer = host.GetDesigner(ctrl) as SingleSymbolPanelControlDesigner;
                                if ((designer != null) && (designer.DesignerSymbolDisplay != null))
                                {
                                    // Each designer applies the pick through its own display, with
                                    // initialize false and an empty property name, so every
                                    // control gets its own transaction and change notifications.
                                    designer.DesignerSymbolDisplay.SymbolChanged(mNewSymbolConfiguration, false, "");
                                }
                            }

                            // The grid is refreshed so the multi-selection shows the new symbol,
                            // which was applied outside the value the editor returns.
                            PropertyGrid propertyGrid = host.GetService(typeof(PropertyGrid)) as PropertyGrid;
                            if (propertyGrid != null)
                            {
                                propertyGrid.Refresh();
                            }
                        }
                    }
                    // Cleared so a later edit cannot reuse this pick.
                    mNewSymbolConfiguration = null;
                    return mSymbolDisplay;
                }
                else
                {
                    return base.EditValue(context, provider, value);
                }
            }

            /// <summary>
            /// Draws the icon for the configuration's exact type at the top-left of the small value
            /// box, then lets the base editor paint; combined flag values match no case and draw no
            /// icon.
            /// </summary>
            public override void PaintValue(PaintValueEventArgs e)
            {
                var symbol = e.Value as SymbolDisplay;
                if (symbol != null)
                {
                    if (symbol.SymbolConfiguration != null)
                    {
                        Image image = null;
                        switch (symbol.SymbolConfiguration.SymbolType)
                        {
                            case SymbolTypes.Signal:
                                image = Resources.signal;
                                break;
                            case SymbolTypes.Message:
                                image = Resources.message;
                                break;
                            case SymbolTypes.Node:
                                image = Resources.PropertyGrid_Node;
                                break;
                            case SymbolTypes.EnvironmentVariable:
                                image = Resources.EnvironmentVariable;
                                break;
                            case SymbolTypes.SystemVariable:
                                image = Resources.SystemVariable;
                                break;
                            case SymbolTypes.SystemVariableMember:
                                image = Resources.SystemVariable_Member;
                                break;
                            case SymbolTypes.FunctionBusPort:
                            case SymbolTypes.FunctionBusMethod:
                                image = Resources.PropertyGrid_FunctionBusValue;
                                break;
                            case SymbolTypes.Label:
                                // Labels reuse the signal icon, and both communication-object
                                // types share one icon.
                                image = Resources.signal;
                                break;
                            case SymbolTypes.Unknown:
                                image = Resources.PropertyGrid_SymbolTypeUnknown;
                                break;
                            case SymbolTypes.DiagnosticParameter:
                                image = Resources.PropertyGrid_Diagnose;
                                break;
                            case SymbolTypes.ServiceSignal:
                                image = Resources.ServiceSignal;
                                break;
                        }

                        if (image != null)
                        {
                            e.Graphics.DrawImage(image, e.Bounds.Left, e.Bounds.Top);
                        }
                    }
                }

                base.PaintValue(e);
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                // Modal makes the grid show an ellipsis button that calls EditValue.
                return UITypeEditorEditStyle.Modal;
            }

            public override bool GetPaintValueSupported(ITypeDescriptorContext context)
            {
                // Tells the grid to reserve the small box that PaintValue draws the type icon
                // into.
                return true;
            }


            #endregion
        }
        #endregion

        #region Data members

        /// <summary>
        /// Filter for this slot; built in the constructor and never replaced, so SymbolFilter and
        /// Filter always return this same object.
        /// </summary>
        private SymbolFilterDisplay mSymbolFilterDisplay;
        private ISymbolControl mSymbolControl;
        private IDesignerHost mDesignerHost;
        /// <summary>
        /// Built as DesignerSymbolDisplay followed by the index given to the constructor.
        /// </summary>
        private string mPropertyName;
        private string mPropertyFilterName;
        /// <summary>
        /// Key for this slot's configuration: passed to GetSymbolConfiguration and to the control's
        /// SymbolChanged.
        /// </summary>
        private string mCustomName;

        #endregion

        #region C'tor

        /// <summary>
        /// The index only shapes the property and filter names; customName picks which
        /// configuration of the control this display shows. For example, index 2 gives
        /// DesignerSymbolDisplay2, DesignerFilterDisplay2 and a filter keyed DesignerSymbolFilter2.
        /// </summary>
        public SymbolDisplay(ISymbolControl control, IDesignerHost designerHost, int index, string customName)
        {
            mSymbolControl = control;
            mSymbolFilterDisplay = new SymbolFilterDisplay(control, "DesignerSymbolFilter" + index);
            mDesignerHost = designerHost;
            mCustomName = customName;
            mPropertyName = "DesignerSymbolDisplay" + index;
            mPropertyFilterName = "DesignerFilterDisplay" + index;
            // The binding comes last because both of its path expressions read fields that must
            // already be assigned: SymbolFilter returns mSymbolFilterDisplay and the source reads
            // mSymbolControl.
            DataBinding.BindToPropertyPathOneWay(() => SymbolFilter.SelectedFilter, () => this.mSymbolControl.SymbolConfigurations, new SymbolConfigurations2FilterConverter(), () => customName);
        }

        #endregion

        #region Properties
        [System.ComponentModel.Browsable(false)]
        internal SymbolConfiguration SymbolConfiguration
        {
            get
            {
                if (mSymbolControl != null)
                {
                    return mSymbolControl.GetSymbolConfiguration(mCustomName);
                }
                return null;
            }
        }

        internal string PropertyName
        {
            get
            {
                return mPropertyName;
            }
        }

        [Browsable(false)]
        internal string PathArray
        {
            get
            {
                if ((mSymbolControl != null) && (SymbolConfiguration != null))
                {
                    return SymbolConfiguration.DisplaySymbolName;
                }
                return "";
            }
            set
            {
                if (mSymbolControl != null)
                {
                    ServiceSignalConfiguration config = null;
                    if (SymbolConfiguration != null && SymbolConfiguration is ServiceSignalConfiguration)
                    {
                        config = SymbolConfiguration as ServiceSignalConfiguration;
                        if (config != null)
                        {
                           // For example, changing s[0] to s[5] passes; changing it to t[5], s[-1]
                           // or s[x] does not, and a FormatException is thrown so the grid shows
                           // the input as invalid.
                           if (ChangedArrayValidation(config.DisplaySymbolName, value))
                           {
                                config.ParameterAndPathChanged(value);
                                // Default database settings are passed as null and initialize as
                                // false, as only the path of an existing configuration changed.
                                mSymbolControl.SymbolChanged(mCustomName, config, null, false);
                            }
                            else
                            {
                                throw new FormatException(GlobalStringResources.InvalidArrayIndices);
                            }
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        internal SymbolFilterDisplay SymbolFilter
        {
            get
            {
                return mSymbolFilterDisplay;
            }
        }

        /// <summary>
        /// The eight qualifier properties are read-only views of the configuration and return an
        /// empty string without one. Their placeholder display names are replaced by
        /// SymbolConverter.GetProperties with the labels from the configuration, and rows with an
        /// empty label are hidden.
        /// </summary>
        [DisplayName("SymbolQualifier1")]
        [ReadOnly(true)]
        public string SymbolQualifier1
        {
            get
            {
                if (SymbolConfiguration != null)
                {
                    return SymbolConfiguration.SymbolQualifier1;
                }
                return "";
            }
        }

        [DisplayName("SymbolQualifier2")]
        [ReadOnly(true)]
        public string SymbolQualifier2
        {
            get
            {
                if (SymbolConfiguration != null)
                {
                    return SymbolConfiguration.SymbolQualifier2;
                }
                return "";
            }
        }

        [DisplayName("SymbolQualifier3")]
        [ReadOnly(true)]
        public string SymbolQualifier3
        {
            get
            {
                if (SymbolConfiguration != null)
                {
                    return SymbolConfiguration.SymbolQualifier3;
                }
                return "";
            }
        }

        [DisplayName("SymbolQualifier4")]
        [ReadOnly(true)]
        public string SymbolQualifier4
        {
            get
            {
                if (SymbolConfiguration != null)
                {
                    return SymbolConfiguration.SymbolQualifier4;
                }
                return "";
            }
        }

        [DisplayName("SymbolQualifier5")]
        [ReadOnly(true)]
        public string SymbolQualifier5
        {
            get
            {
                if (SymbolConfiguration != null)
                {
                    return SymbolConfiguration.SymbolQualifier5;
                }
                return "";
            }
        }

        [DisplayName("SymbolQualifier6")]
        [ReadOnly(true)]
        public string SymbolQualifier6
        {
            get
            {
                if (SymbolConfiguration != null)
                {
                    return SymbolConfiguration.SymbolQualifier6;
                }
                return "";
            }
        }

        [DisplayName("SymbolQualifier7")]
        [ReadOnly(true)]
        public string SymbolQualifier7
        {
            get
            {
                if (SymbolConfiguration != null)
                {
                    return SymbolConfiguration.SymbolQualifier7;
                }
                return "";
            }
        }

        [DisplayName("SymbolQualifier8")]
        [ReadOnly(true)]
        public string SymbolQualifier8
        {
            get
            {
                if (SymbolConfiguration != null)
                {
                    return SymbolConfiguration.SymbolQualifier8;
                }
                return "";
            }
        }

        /// <summary>
        /// Public, hidden route to the same filter object that the internal SymbolFilter returns.
        /// </summary>
        [Browsable(false)]
        public SymbolFilterDisplay Filter
        {
            get
            {
                return mSymbolFilterDisplay;
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Applies a new configuration to the control slot, or clears it when symbolConfiguration
        /// is null. A supported change is wrapped in a designer transaction and component-change
        /// notifications, a missing symbol is reported as a warning, the filter follows the new
        /// type and the provider is told that the control's symbol changed.
        /// </summary>
        public void SymbolChanged(SymbolConfiguration symbolConfiguration, bool initialize, string propertyName)
        {
            if (symbolConfiguration == null)
            {
                if (mSymbolControl == null)
                {
                    return;
                }
                else
                {
                    // Clearing the symbol also sets the filter back to the control's first
                    // supported type, so the next dialog does not open on the removed symbol's
                    // type.
                    if (SymbolFilter != null)
                    {
                        SymbolFilter.ResetFilter();
                    }
                }
            }

            var panel = mSymbolControl.SymbolControl;
            if (panel != null)
            {
                //Characteristic: In design-time it is possible to modify controls which are not (yet) supported.
                //Therefore this check is supposed to display supported controls.
                bool supportsSymbol = ((symbolConfiguration == null) || PanelControlDesignerCore.SupportsSymbolConfiguration(panel, symbolConfiguration, true, propertyName));

                // A configuration the panel does not support changes nothing: no transaction, no
                // notification and no message.
                if (supportsSymbol && (mSymbolControl != null))
                {
                    IComponentChangeService componentChangeService = null;
                    DesignerTransaction designerTransaction = null;
                    IOutputWindowService outputWindowService = null;
                    if (mDesignerHost != null)
                    {
                        componentChangeService = mDesignerHost.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                        outputWindowService = mDesignerHost.GetService(typeof(IOutputWindowService)) as IOutputWindowService;
                        // The transaction groups the change so the designer can treat it as one
                        // step; it is committed after the control has been updated.
                        designerTransaction = mDesignerHost.CreateTransaction("Drag Drop");

                        if (componentChangeService != null)
                        {
                            // Changing and Changed surround the update so the designer host sees
                            // the control change.
                            componentChangeService.OnComponentChanging(mSymbolControl, null);
                        }
                    }

                    DefaultDatabaseSettings defaultDatabaseSettings = null;
                    if (symbolConfiguration != null && ServiceContainer.Instance().SymbolProviderService != null)
                    {
                        // The not-found warning is skipped for diagnostic parameters and service
                        // signals, and when no output window service is available.
                        if (!(symbolConfiguration is DiagnosticParameterConfiguration) &&
                            !(symbolConfiguration is ServiceSignalConfiguration) &&
                            !ServiceContainer.Instance().SymbolProviderService.SymbolExists(symbolConfiguration) &&
                            outputWindowService != null)
                        {
                            var controlName = panel.Name;
                            // The warning names the control by its ControlName when it is an
                            // IPanelControl, and by its Name otherwise.
                            var IpanelControl = panel as IPanelControl;
                            if (IpanelControl != null)
                            {
                                controlName = IpanelControl.ControlName;
                            }
                            outputWindowService.Add(new OutputMessage(PanelErrorWarning.eWarning, controlName + StringResources.SymbolNotFound.Replace("{0}", symbolConfiguration.DisplaySymbolName), panel));
                        }
                        // Remains null when clearing or when no provider service exists; the
                        // control then receives null settings.
                        defaultDatabaseSettings = ServiceContainer.Instance().SymbolProviderService.GetDefaultDatabaseSettings(symbolConfiguration);
                    }

                    mSymbolControl.SymbolChanged(mCustomName, symbolConfiguration, defaultDatabaseSettings, initialize);                 
                    if (componentChangeService != null)
                    {
                        componentChangeService.OnComponentChanged(mSymbolControl, null, null, null);
                    }

                    if (designerTransaction != null)
                    {
                        designerTransaction.Commit();
                    }

                    if (SymbolFilter != null && symbolConfiguration != null)
                    {
                        // Goes through the setter, so a new Signal configuration leaves the filter
                        // at Signal|ServiceSignal.
                        SymbolFilter.SelectedFilter = symbolConfiguration.SymbolType;
                    }

                    ServiceContainer.Instance().SymbolProviderService.FireControlSymbolChanged(mSymbolControl as Control);
                }
            }
        }

        /// <summary>
        /// Aligns the filter with the current configuration's type, or with the control's first
        /// supported type when there is none.
        /// </summary>
        public void ResetFilterToConfig()
        {
            if (mSymbolFilterDisplay != null)
            {
                if (SymbolConfiguration != null)
                {
                    mSymbolFilterDisplay.SelectedFilter = SymbolConfiguration.SymbolType;
                }
                else
                {
                    mSymbolFilterDisplay.ResetFilter();
                }
            }
        }

        /// <summary>
        /// Two displays are equal when their filters are equal and their configurations are equal
        /// or both null; the control and keys are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj is SymbolDisplay)
            {
                SymbolDisplay otherDisplay = obj as SymbolDisplay;
                if (mSymbolFilterDisplay.Equals(otherDisplay.mSymbolFilterDisplay))
                {
                    if ((SymbolConfiguration != null && SymbolConfiguration.Equals(otherDisplay.SymbolConfiguration)) || (SymbolConfiguration == null && otherDisplay.SymbolConfiguration == null))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Private

        #region private

        /// <summary>
        /// Empties the contents of every bracket pair, working from the right, so only the
        /// structure of the path remains. Trace for a[3].b[12]: the last ] is at 9 and the [ before
        /// it at 6, giving a[3].b[]; then the ] at 3 and [ at 1 give a[].b[]; no ] is left before
        /// index 1, so a[].b[] is returned.
        /// </summary>
        private string ClearArrayIndexes(string arrayString)
        {
            if (string.IsNullOrEmpty(arrayString))
            {
                return arrayString;
            }
            int last = arrayString.LastIndexOf("]");
            int first = -1;
            // A ] at index 0 leaves first at -1, so such a string is returned unchanged.
            if (last > 0)
            {
                first = arrayString.Substring(0, last).LastIndexOf("[");
            }
            while (last != -1 && first != -1)
            {
                arrayString = arrayString.Substring(0, first + 1) + arrayString.Substring(last);
                // Only the part before the current [ is searched, so the brackets already emptied
                // are not found again.
                last = arrayString.Substring(0, first).LastIndexOf("]");

                if (last >= 0)
                {
                    first = arrayString.Substring(0, last).LastIndexOf("[");
                }
            }
            return arrayString;
        }

        /// <summary>
        /// Checks that every bracketed index is a non-negative integer. last is the offset of ]
        /// counted from just after [, so it equals the length of the index text. Trace for
        /// a[3].b[12]: 3 parses, the rest .b[12] is kept, 12 parses, and an empty rest ends the
        /// loop with true. a[-1], a[x] and a[] return false.
        /// </summary>
        private bool CheckArrayValues(string arrayString)
        {
            if (string.IsNullOrEmpty(arrayString))
            {
                return true;
            }
            int first = arrayString.IndexOf("[");
            int last = arrayString.Substring(first + 1).IndexOf("]");

            // The loop runs only while both a [ and a following ] exist, so text without brackets
            // is accepted.
            while (first != -1 && last != -1)
            {
                int arrayIndex;
                if (!int.TryParse(arrayString.Substring(first + 1, last), out arrayIndex) || arrayIndex < 0)
                {
                    return false;
                }
                //do not check substring for forced valid values
                arrayString = arrayString.Substring(first + last + 2);
                first = arrayString.IndexOf("[");
                last = arrayString.Substring(first + 1).IndexOf("]");
            }
            return true;
        }

        /// <summary>
        /// Accepts the new path only if it has the same text and bracket layout as the old one once
        /// indices are emptied, and all of its new indices are valid. For example, old s[0] and new
        /// s[5][1] reduce to s[] and s[][], so the change is rejected.
        /// </summary>
        private bool ChangedArrayValidation(string oldArrayString, string newArrayString)
        {
            bool result = false;

            string oldSanitisedString = ClearArrayIndexes(oldArrayString);
            string newSanitisedString = ClearArrayIndexes(newArrayString);

            if (oldSanitisedString == newSanitisedString)
            {
                result = CheckArrayValues(newArrayString);
            }
            else
            {
                result = false;
            }

            return result;
        }

        #endregion private
    }
}
