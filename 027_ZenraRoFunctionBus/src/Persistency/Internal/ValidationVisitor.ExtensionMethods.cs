/*
 * Static helpers, declared next to an empty part of ValidationVisitor, that answer small questions
 * about the function-bus model. They flatten a library's encoding groups into single sequences,
 * say whether data types and Variant values are numeric, order two Variants of the same numeric
 * kind, test whether a data type can hold a value of a given VariantType, compare semantic types,
 * and build readable descriptions of model objects. The methods are independent and keep no state,
 * so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Linq;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    internal sealed partial class ValidationVisitor : LibraryVisitor
    {
    }

    #region Extensions
    /// <summary>
    /// Extension methods on library, data type, Variant and model-object interfaces; every member
    /// is static and stateless.
    /// </summary>
    internal static class ExtensionMethods
    {
        public static IEnumerable<ITextualEncoding> AllTextualEncodings(this IFunctionBusLibrary library)
        {
            // Groups whose Encodings is null are skipped rather than dereferenced, so a group of
            // two encodings plus a group with null Encodings yields two items.
            return library.TextualEncodings.ToEnumerable().Where(e => e.Encodings != null).
                                            SelectMany(e => e.Encodings.ToEnumerable());
        }

        public static IEnumerable<ILinearEncoding> AllLinearEncodings(this IFunctionBusLibrary library)
        {
            // Same flattening as AllTextualEncodings, applied to the linear encoding groups.
            return library.LinearEncodings.ToEnumerable().Where(e => e.Encodings != null).
                                           SelectMany(e => e.Encodings.ToEnumerable());
        }

        /// <summary>
        /// Only the integer and float data type interfaces count as numeric; null gives false.
        /// </summary>
        public static bool IsNumeric(this IDataType dataType)
        {
            //// Check DataType
            return (dataType != null && (dataType is IIntegerDataType || dataType is IFloatDataType));
        }

        /// <summary>
        /// A null Variant is not numeric, and neither is any kind other than the five numeric
        /// VariantType values checked below, such as Empty, Array or Structure.
        /// </summary>
        public static bool IsNumeric(this Variant variant)
        {
            if (variant == null)
            {
                return false;
            }

            var variantType = variant.ValueType;
            return variantType == VariantType.Double || variantType == VariantType.Int32 ||
                   variantType == VariantType.Int64 ||
                   variantType == VariantType.UInt32 || variantType == VariantType.UInt64;
        }

        public static bool IsNumericOrEmpty(this Variant variant)
        {
            if (variant == null)
            {
                return false;
            }

            // Empty is accepted here, but a null Variant still gives false, so a missing Variant
            // differs from one that holds no value.
            if (variant.ValueType == VariantType.Empty)
            {
                return true;
            }

            return IsNumeric(variant);
        }

        /// <summary>
        /// Both arguments are dereferenced without a null check. No conversion happens: an Int32
        /// holding 5 and an Int64 holding 7 have different ValueType, so the result is false, not
        /// true.
        /// </summary>
        public static bool IsSmallerThan(this Variant variant1, Variant variant2)
        {
            var type = variant1.ValueType;
            if (type != variant2.ValueType)
            {
                return false;
            }

            switch (type)
            {
                case VariantType.Double:
                    return variant1.DoubleValue < variant2.DoubleValue;
                case VariantType.Int32:
                    return variant1.Int32Value < variant2.Int32Value;
                case VariantType.Int64:
                    return variant1.Int64Value < variant2.Int64Value;
                case VariantType.UInt32:
                    return variant1.UInt32Value < variant2.UInt32Value;
                case VariantType.UInt64:
                    return variant1.UInt64Value < variant2.UInt64Value;
            }

            // Reached when both Variants share a non-numeric kind, for example two Empty values.
            return false;
        }

        /// <summary>
        /// Same type rules as IsSmallerThan; only the operator differs, so 3 and 3 of the same kind
        /// give true here but false there.
        /// </summary>
        public static bool IsSmallerOrEqualThan(this Variant variant1, Variant variant2)
        {
            var type = variant1.ValueType;
            if (type != variant2.ValueType)
            {
                return false;
            }

            switch (type)
            {
                case VariantType.Double:
                    return variant1.DoubleValue <= variant2.DoubleValue;
                case VariantType.Int32:
                    return variant1.Int32Value <= variant2.Int32Value;
                case VariantType.Int64:
                    return variant1.Int64Value <= variant2.Int64Value;
                case VariantType.UInt32:
                    return variant1.UInt32Value <= variant2.UInt32Value;
                case VariantType.UInt64:
                    return variant1.UInt64Value <= variant2.UInt64Value;
            }

            return false;
        }

        /// <summary>
        /// Maps a VariantType to the data type category that can hold it; value is read only in the
        /// Structure case and may otherwise be null.
        /// </summary>
        public static bool MatchesType(this IDataType dataType, VariantType variantType, Variant value = null)
        {
            bool classifies = false;
            switch (variantType)
            {
                case VariantType.Array:
                    classifies = dataType.TypeTag == DataTypeType.Array;
                    break;
                case VariantType.Int32:
                // All four integer kinds map to the Integer tag, whatever their sign or width.
                case VariantType.UInt32:
                case VariantType.Int64:
                case VariantType.UInt64:
                    classifies = dataType.TypeTag == DataTypeType.Integer;
                    break;
                case VariantType.Double:
                    classifies = dataType.TypeTag == DataTypeType.Float;
                    break;
                case VariantType.Structure:
                    switch (dataType.TypeTag)
                    {
                        case DataTypeType.Structure:
                        case DataTypeType.Struct:
                        case DataTypeType.Union:
                        case DataTypeType.Stringx:
                            var composite = dataType as ICompositeDataType;
                            // A composite only matches when its layout is fixed and the value's
                            // byte array length equals Bytecount, so a Bytecount of 8 needs an
                            // 8-byte array; without a fixed layout the result stays false.
                            if (composite.HasFixedBinaryLayout)
                            {
                                classifies = value != null && value.ByteArrayValue != null && value.ByteArrayValue.LongLength == (dataType as ICompositeDataType).Bytecount;
                            }
                            break;
                    }
                    break;
            }

            return classifies;
        }

        /// <summary>
        /// DataType is compared with the interface == operator, which is reference identity. Both
        /// inputs null gives true, and both non-null with null DataType also gives true; any mix of
        /// these gives false.
        /// </summary>
        public static bool IsEqualType(this ISemanticDataType x, ISemanticDataType y)
        {
            bool equals = false;
            if (x != null && x.DataType != null && y != null && y.DataType != null)
            {
                if (x.DataType == y.DataType)
                {
                    equals = true;
                }
            }
            else if (x == null && y == null)
            {
                equals = true;
            }
            else if (x != null && x.DataType == null && y != null && y.DataType == null)
            {
                equals = true;
            }

            return equals;
        }

        /// <summary>
        /// The checks run in order and the first match wins, so an object that is both an
        /// INamespace and an IFunctionBusObject is described as a namespace.
        /// </summary>
        public static string ObjectName(this IFBModelObject obj)
        {
            if ((obj) is INamespace)
            {
                if (!string.IsNullOrWhiteSpace((obj as IFunctionBusObject).Name))
                {
                    return "Namespace '" + (obj as IFunctionBusObject).Name + "'";
                }
                else
                {
                    // With a blank object name, the description falls back to INamespace's Name
                    // together with the object's Path.
                    return "Namespace '" + (obj as INamespace).Name + "' located below '" + (obj as IFunctionBusObject).Path + "'";
                }
            }

            if ((obj) is ILibraryPart)
            {
                return "File '" + (obj as ILibraryPart).FilePath + "'";
            }

            if ((obj) is IBindings)
            {
                var bindings = (obj) as IBindings;
                return "Bindings of " + (bindings.CommunicationObject != null ? "Communication Object '" + (bindings.CommunicationObject as IFunctionBusObject).Path + "'" : "an unknown object");
            }

            if ((obj) is IBinding)
            {
                var binding = (obj) as IBinding;
                // Recurses into ObjectName for the communication object, so the text embeds that
                // object's own description.
                return "Binding of " + (binding.Bindings != null && binding.Bindings.CommunicationObject != null ? ObjectName(binding.Bindings.CommunicationObject) : "an unknown object") +
                    " employing Provider '" + binding.Provider + "'";
            }

            if (obj is IFunctionBusObject)
            {
                if (!string.IsNullOrWhiteSpace((obj as IFunctionBusObject).Name))
                {
                    // A named object is shown by its runtime class name and its Path, not its
                    // Name.
                    return (obj).GetType().Name + " '" + (obj as IFunctionBusObject).Path + "'";
                }
                else
                {
                    return (obj).GetType().Name + " located below '" + (obj as IFunctionBusObject).Path + "'";
                }
            }

            if (obj is IEncoding)
            {
                // Textual is tested before linear, so an object implementing both is described as
                // a textual encoding.
                var textual = (obj) as ITextualEncoding;
                var linear = (obj) as ILinearEncoding;
                if (textual == null)
                {
                    if (linear == null)
                    {
                        return "Encoding object";
                    }
                    return "LinearEncoding with Factor = '" + linear.Factor + "', Offset = '" + linear.Offset + "' and Unit = '" + linear.Unit + "'";
                }
                else
                {
                    return "TextualEncoding with TextualValue = '" + textual.TextualValue + "' and DisplayValue = '" + textual.DisplayValue + "'";
                }
            }

            if (obj is IDataType)
            {
                return "DataType '" + (obj as IDataType).Name + "'";
            }

            // Fallback for any other object: only its runtime class name.
            return (obj).GetType().Name;
        }
    }
    #endregion
}
