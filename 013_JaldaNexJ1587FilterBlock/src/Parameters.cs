using System;
using System.Collections.Generic;
using JaldaNex.Database;
using JaldaNex.DatabaseUtils;

namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// The J1587 parameter types a filter can name, their text prefixes and the checks for the
    /// proprietary databases they need.
    /// </summary>
    public static class Parameters
    {
        /// <summary>
        /// The type of a parameter; the value is the index into <see cref="ParameterTypes" />.
        /// MAX marks an unknown type, ptUndefined a value shown without prefix.
        /// </summary>
        public enum ParameterType
        {
            None = 0,
            PID = 1,
            PPID = 2,
            MAX = 3,
            ptUndefined = None,
        }

        /// <summary>
        /// One parameter type and the prefix its values are written with.
        /// </summary>
        internal struct ParameterTypeDefinition
        {
            internal ParameterTypeDefinition(ParameterType type, string prefix)
            {
                ParameterType = type;
                mPrefix = prefix;
            }

            internal readonly ParameterType ParameterType;

            internal readonly string mPrefix;
        }

        /// <summary>
        /// An entry of a type combo box.
        /// </summary>
        internal class ParameterTypeCBoxDisplay
        {
            private readonly ParameterTypeDefinition mDefinition;

            internal ParameterTypeCBoxDisplay(ParameterTypeDefinition definition)
            {
                mDefinition = definition;
            }

            internal ParameterType ParameterType
            {
                get { return mDefinition.ParameterType; }
            }

            public override string ToString()
            {
                return mDefinition.ParameterType.ToString();
            }
        }

        /// <summary>
        /// The parameter types, indexed by their <see cref="ParameterType" /> value.
        /// </summary>
        internal static readonly ParameterTypeDefinition[] ParameterTypes = new ParameterTypeDefinition[]
        {
            new ParameterTypeDefinition(ParameterType.None, ""),
            new ParameterTypeDefinition(ParameterType.PID, "PID"),
            new ParameterTypeDefinition(ParameterType.PPID, "PPID"),
        };

        /// <summary>
        /// True when a database of the configuration carries the given maker's name.
        /// </summary>
        private static bool IsDBAdded(DBLibManager dbLibManager, string maker)
        {
            IList<IDatabaseFile> files = dbLibManager == null ? null : dbLibManager.GetDatabaseFiles();
            if (files == null)
            {
                return false;
            }
            foreach (IDatabaseFile file in files)
            {
                if ((file.Name ?? "").IndexOf(maker, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the proprietary database that defines PPIDs is part of the configuration.
        /// </summary>
        internal static bool IsTorronixDBAdded(DBLibManager dbLibManager)
        {
            return IsDBAdded(dbLibManager, "Torronix");
        }

        /// <summary>
        /// True when the proprietary database that defines typed parameters is part of the configuration.
        /// </summary>
        internal static bool IsVolvoDBAdded(DBLibManager dbLibManager)
        {
            return IsDBAdded(dbLibManager, "Volvo");
        }
    }
}
