using System.Diagnostics;

using ZenraRo.FunctionBus;
using VectorThreading = System.Threading; // Avoiding ambiguities with 'ZenraRo.FunctionBus.Threading'.

namespace ZenraRo.FBTypeLibGenerator
{
    /// <summary>
    /// Some usefull methods for the generation.
    /// </summary>
    class GeneratorHelper
    {
        /// <summary>
        /// Return a tempfile path with specified prefix.
        /// The returned string is an absolute path including the directory, a prefix, the current process id, the
        /// curent thread id and .cs as file extension.
        /// </summary>
        /// <param name="prefix">The prefix the return value should begin with.</param>
        /// <param name="contextId">A context id that helps distinguishing between (parallel) threads working on separate TypeLibraries.</param>
        /// <returns>A tempfile as string (a full path that contains the temp directory etc)</returns>
        internal static string GetTempFile(string prefix, long contextId)
        {
            int processId = Process.GetCurrentProcess().Id;
            int threadId = VectorThreading.Thread.CurrentThread.ManagedThreadId;
            // Context id, process id and thread id together keep the name distinct for parallel
            // generations, in other processes too; e.g. prefix "Types", context 3, process 1200,
            // thread 7 gives "vgeneration_3_Types1200_7.cs".
            string tmpFileName = "vgeneration_" + contextId + "_" + prefix + processId + "_" + threadId + ".cs";
            // The same inputs on the same thread always yield the same path, so a later call
            // overwrites the file of an earlier one.
            string tmpFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), tmpFileName);

            return tmpFilePath;
        }

        /// <summary>
        /// Checks whether the passed IDataType is a scalar typ (a signed or unsigned integer or a floating point).
        /// </summary>
        internal static bool IsScalarType(IDataType dataType)
        {
            switch (dataType.TypeTag)
            {
            // Booleans and strings are excluded here, unlike in IsPrimitiveType.
            case DataTypeType.floatingPointType:
            case DataTypeType.integerType:
                    return true;

            // Any other tag, such as boolean, string or a composite type, is not scalar.
            default:
                    return false;
            }
        }

        /// <summary>
        /// Checks whether the passed IDataType is a primitive type (a signed or unsigned integer or a floating point or a string).
        /// </summary>
        internal static bool IsPrimitiveType(IDataType dataType)
        {
            switch (dataType.TypeTag)
            {
            // Booleans count as primitive even though the summary lists only numbers and strings.
            case DataTypeType.booleanType:
            case DataTypeType.floatingPointType:
            case DataTypeType.integerType:
            // Only ASCII strings are treated as primitive; any other string-like tag falls to the
            // default case.
            case DataTypeType.asciiStringType:
                return true;

            default:
                return false;
            }
        }

        /// <summary>
        /// Checks whether the passed IDatatype is a string typ.
        /// </summary>
        internal static bool IsStringType(IDataType dataType)
        {
            // Only the ASCII string tag is recognised as a string.
            return dataType.TypeTag == DataTypeType.asciiStringType;
        }

        /// <summary>
        /// Checks whether the passed semanticType has any encondings specified.
        /// Check's not restricted to physical encodings, all existing encodings of impl, raw and phys are checked.
        /// </summary>
        internal static bool HasEncoding(ISemanticDataType semanticType)
        {
            // Only integer and floating point types can carry encodings, so every other type
            // reports false without reading NumericProperties.
            if (semanticType.DataType.TypeTag == DataTypeType.integerType || semanticType.DataType.TypeTag == DataTypeType.floatingPointType)
            {
                if (semanticType.NumericProperties != null)
                {
                    // All tests were positive so far, now we check the actual status to see, if we really have encodings.
                    INumericProperties numericSemanticType = semanticType.NumericProperties;

                    // Check the implToPhysEncodings
                    IEncodings encodung2Check = numericSemanticType.ImplToPhysEncodings;
                    // Implementation-to-physical encodings are checked first, and one non-empty
                    // linear or textual list is enough to return true.
                    if (encodung2Check != null)
                    {
                        // Check the linear encodings
                        if ((encodung2Check.LinearEncodings != null) &&
                            (encodung2Check.LinearEncodings.Encodings != null) &&
                            (encodung2Check.LinearEncodings.Encodings.Size > 0))
                            return true;
                        // Check the textual encodings
                        if ((encodung2Check.TextualEncodings != null) &&
                            (encodung2Check.TextualEncodings.Encodings != null) &&
                            (encodung2Check.TextualEncodings.Encodings.Size > 0))
                            return true;
                    }

                    // Check the rawToPhysEncodings
                    encodung2Check = numericSemanticType.RawToPhysEncodings;
                    // Raw-to-physical encodings are checked the same way; a null set or empty
                    // lists fall through to false.
                    if (encodung2Check != null)
                    {
                        // Check the linear encodings
                        if ((encodung2Check.LinearEncodings != null) &&
                            (encodung2Check.LinearEncodings.Encodings != null) &&
                            (encodung2Check.LinearEncodings.Encodings.Size > 0))
                            return true;
                        // Check the textual encodings
                        if ((encodung2Check.TextualEncodings != null) &&
                            (encodung2Check.TextualEncodings.Encodings != null) &&
                            (encodung2Check.TextualEncodings.Encodings.Size > 0))
                            return true;
                    }
                }
            }

            // We didn't find any encodings.
            return false;
        }

        /// <summary>
        /// For the given communication object this method returns an arbitrary port. First priority has a source-port and the corresponding function-block with state 'running'.
        /// Second priority has a target-port with corrsponding function-block with state 'running'. Third priority are source-ports. Fourth priority are target-ports.
        /// </summary>
        internal static IPort GetAnyPort(ICommunicationObject co)
        {
            // Source ports are tried before target ports, each judged by its own endpoint:
            // SourceFEP for sources, TargetFEP for targets.
            foreach (IPort port in co.SourcePorts)
                 if (port.SourceFEP.State==FEPState.running)
                     return port;
            foreach (IPort port in co.TargetPorts)
                if (port.TargetFEP.State == FEPState.running)
                    return port;
            // No endpoint is running, so the first source port is taken regardless of state.
            if (co.SourcePorts.Size>0)
                return co.SourcePorts.GetElement(0);
            if (co.TargetPorts.Size>0)
                return co.TargetPorts.GetElement(0);
            // A communication object with no ports at all yields null, and callers must handle
            // that.
            return null;
        }
    } // class GeneratorHelper
} // namespace ZenraRo.FBTypeLibGenerator
