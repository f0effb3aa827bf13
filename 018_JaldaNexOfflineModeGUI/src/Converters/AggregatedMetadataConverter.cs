using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.ViewModels;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Converters
{
    /// <summary>
    /// A <see cref="T:Vector.WinFormsMvvm.IValueConverter" /> to convert a
    /// <see cref="T:System.Collections.Generic.List`1" /> of
    /// <see cref="T:JaldaNex.OfflineMode.GUI.ViewModels.OfflineSourceViewModel" /> to a
    /// <see
    ///     cref="T:JaldaNex.OfflineMode.GUI.ViewModels.AggregatedOfflineSourceViewModel" />
    /// .
    /// </summary>
    internal class AggregatedMetadataConverter : IValueConverter
    {
        #region IValueConverter Implementation

        /// <summary>
        /// <para>
        /// Creates a single view model aggregating the metadata of the specified view models:
        /// </para>
        /// <para>
        /// If a value is equal in all view models its value is taken.
        /// </para>
        /// <para>
        /// If a value is different in any view model it is set to the default value (0 or null).
        /// </para>
        /// </summary>
        /// <param name="value">
        /// Expects a <see cref="T:System.Collections.Generic.List`1" /> of
        /// <see
        ///     cref="T:JaldaNex.OfflineMode.GUI.ViewModels.Interfaces.IOfflineSourceViewModel" />
        /// s to be passed.
        /// </param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>
        /// An <see cref="T:JaldaNex.OfflineMode.GUI.ViewModels.OfflineSourceViewModel" />
        /// aggregating all metadata of the specified view models. If the value is different in one
        /// view model it is set to the default value (0 or null). If the values is equal in all
        /// view models it will be taken.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Built before the type check, so a non-list input discards it unused; only the
            // default branch fills and returns it.
            var aggregatedViewModel = new AggregatedOfflineSourceViewModel();

            // Only a list typed exactly as a list of the source view model interface is handled;
            // any other input leaves the target unchanged.
            if (!(value is IList<IOfflineSourceViewModel> viewModels))
            {
                return DataBinding.DoNothing;
            }

            // Groups are taken out first so that their children, not the group nodes, take part in
            // the aggregation.
            var selectedGroups = viewModels.Where(item => item is IOfflineSourceGroupViewModel)
                .Cast<IOfflineSourceGroupViewModel>()
                .ToList();

            // Rebinds the local to a new list, so the caller's list is never modified by the adds
            // below.
            viewModels = viewModels.Where(item => !(item is IOfflineSourceGroupViewModel)).ToList();

            foreach (var group in selectedGroups)
            {
                // A file selected on its own and through its group counts once. For example,
                // selecting file A plus a group holding A and B gives two files, not three.
                foreach (var viewModel in group.Children.Where(item => !viewModels.Contains(item)))
                {
                    viewModels.Add(viewModel);
                }
            }

            // No file gives null, one file is shown as itself, and two or more get a merged view
            // model.
            switch (viewModels.Count)
            {
                case 0:
                    return null;

                case 1:
                    return viewModels[0];

                default:
                    // Used only so the property names come from expressions and stay in step with
                    // renames; its values are not read here.
                    IOfflineSourceViewModel dummyModel = viewModels[0];

                    // Each call compares one property across all files and writes either the
                    // shared value or the type's default into the aggregate.
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.FileName), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.FileTitle), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.CreatorApplicationVersion), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.CreatorApplicationName), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.MeasurementStart), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.MeasurementEnd), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.FileFormat), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.FileCreatorId), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.FileSize), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.UncompressedSize), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.CreatorUserName), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.FileSplittingInfo), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.MiscData), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.ChannelInfos), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.IsInvalid), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.IsCompressed), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.NumberOfObjects), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.FormatVersion), aggregatedViewModel, viewModels);
                    AggregateProperty(GeneralUtil.GetMemberName(() => dummyModel.Comment), aggregatedViewModel, viewModels);

                    return aggregatedViewModel;
            }
        }

        /// <summary>
        /// Unused. All data binding is only one way (view-model to view).
        /// </summary>
        /// <param name="value">Not used.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Not used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies one property by name from the files onto the aggregate. A property missing on
        /// either type is skipped silently. The first file's value is the reference the others are
        /// compared to.
        /// </summary>
        private static void AggregateProperty(string propertyName, IOfflineSourceViewModel aggregatedViewModel, IList<IOfflineSourceViewModel> viewModels)
        {
            // Convert only calls this with two or more files, so an empty list means a caller
            // broke that rule.
            if (viewModels.Count == 0)
            {
                throw new ArgumentException(ExceptionTexts.ListCannotBeEmpty, GeneralUtil.GetMemberName(() => viewModels));
            }

            PropertyInfo viewModelPropInfo = viewModels[0].GetType().GetProperty(propertyName);
            PropertyInfo aggregatedViewModelPropInfo = aggregatedViewModel.GetType().GetProperty(propertyName);

            if (viewModelPropInfo == null || aggregatedViewModelPropInfo == null)
            {
                return;
            }

            var aggregatedPropertyValue = viewModelPropInfo.GetValue(viewModels[0], null);

            // The first file is compared with itself as well, which always matches and does not
            // change the outcome.
            if (viewModels.Any(viewModel => !ArePropertiesEqual(aggregatedPropertyValue, viewModelPropInfo.GetValue(viewModel, null))))
            {
                Type type = viewModelPropInfo.PropertyType;
                // Differing values collapse to 0, false or DateTime.MinValue for value types and
                // to null for references. For example, sizes 100 and 200 show as 0.
                aggregatedPropertyValue = type.IsValueType ? Activator.CreateInstance(type) : null;
            }

            aggregatedViewModelPropInfo.SetValue(aggregatedViewModel, aggregatedPropertyValue, null);
        }

        /// <summary>
        /// Recursive structural equality: strings ordinal, DateTime and primitives by value,
        /// sequences element by element in order, other objects property by property.
        /// </summary>
        private static bool ArePropertiesEqual(object expectedObject, object actualObject)
        {
            if (expectedObject == null && actualObject == null)
            {
                return true;
            }

            if (expectedObject == null || actualObject == null)
            {
                return false;
            }

            // Compare two strings
            var expectedString = expectedObject as string;
            if (expectedString != null)
            {
                // The cast assumes both values share the property's type, which holds because both
                // come from the same PropertyInfo.
                return string.Equals(expectedString, (string)actualObject, StringComparison.Ordinal);
            }

            // Compare two DateTime structures
            if (expectedObject is DateTime)
            {
                return (DateTime)expectedObject == (DateTime)actualObject;
            }

            // Compare two derived primitive types (like bool or int)
            if (expectedObject.GetType().IsPrimitive)
            {
                return expectedObject.Equals(actualObject);
            }

            // Compare two enumerables, the order of the elements has to be the same
            if (expectedObject is IEnumerable enumerableProperty)
            {
                // Both sequences are materialised so their counts and elements can be compared by
                // index.
                var expectedList = enumerableProperty.Cast<object>().ToList();
                var actualList = ((IEnumerable)actualObject).Cast<object>().ToList();

                if (expectedList.Count != actualList.Count)
                {
                    return false;
                }

                for (var index = 0; index < expectedList.Count; index++)
                {
                    var expectedListElement = expectedList[index];
                    var actualListElement = actualList[index];

                    if (!ArePropertiesEqual(expectedListElement, actualListElement))
                    {
                        return false;
                    }
                }
                return true;
            }

            // Objects with public properties are equal only if every property is equal, compared
            // recursively.
            var properties = expectedObject.GetType().GetProperties().ToList();

            return properties.Any()
                       ? properties.All(
                           property => ArePropertiesEqual(
                               property.GetValue(expectedObject, null),
                               property.GetValue(actualObject, null)))

                       // If we do not have any properties to compare, we simply may just compare the objects
                       : expectedObject.Equals(actualObject);
        }

        #endregion
    }
}
