using JaldaNex.Serialization;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;


namespace ZenraRo.Debugger
{

    /// <summary>
    /// Represents a watched variable that caches the data of the underlying <see cref="IVariable"/>.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 1)]
    internal class WatchedVariable : ISerializable, IVariable
    {
        /// <summary>
        /// Stores the value if no variable is available
        /// </summary>
        const string DefaultValue = "N/A";

        #region Members
        /// <summary>
        /// Holds the variable proxy
        /// </summary>
        IVariable moVariable;

        /// <summary>
        /// Caches the <see cref="Id"/> property
        /// </summary>
        readonly string moId;

        /// <summary>
        /// Caches the <see cref="Name"/> property
        /// </summary>
        readonly string moName;

        /// <summary>
        /// Caches the <see cref="LongName"/> property
        /// </summary>
        readonly string moLongName;

        /// <summary>
        /// Caches the <see cref="Value"/> property
        /// </summary>
        string moValue;

        /// <summary>
        /// Caches the <see cref="CompilationUnit"/> property
        /// </summary>
        readonly string moCompilationUnit;

        /// <summary>
        /// Caches the <see cref="Function"/> property
        /// </summary>
        readonly string moFunction;

        #endregion

        #region Construction
        /// <summary>
        /// Creates a new <see cref="WatchedVariable"/> entry
        /// </summary>
        /// <param name="oVariable">The variable to add</param>
        public WatchedVariable(IVariable oVariable)
        {
            // All properties are copied at construction so the getters can fall back to these
            // values once the variable is detached.
            moVariable = oVariable;
            moId = moVariable.Id;
            moName = moVariable.Name;
            moLongName = moVariable.LongName;
            moValue = moVariable.Value;
            moCompilationUnit = moVariable.CompilationUnit;
            moFunction = moVariable.Function;
        }
        #endregion

        #region ISerializable Members
        /// <summary>
        /// The value is not written; after loading, Value is the default until a variable is
        /// attached again.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Id", Id);
            info.AddValue("Name", Name);
            info.AddValue("CompilationUnit", CompilationUnit);
            info.AddValue("Function", Function);
            info.AddValue("LongName", LongName);
        }

        /// <summary>
        /// The serialization constructor leaves the variable detached; every getter then serves the
        /// cached fields.
        /// </summary>
        private WatchedVariable(SerializationInfo info, StreamingContext context)
        {
            // Avoid destruction of underlying variable
            moVariable = null;

            // The stored version decides which fields can be read; data written before 1.0.1 has
            // no long name.
            SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
            // The number after the variable ID tag is normalized to 1, so reloaded IDs compare
            // equal regardless of the number they were saved with.
            moId = Regex.Replace(info.GetString("Id"), @"NDebugger::VVariableID [0-9]+", "NDebugger::VVariableID 1");
            moName = info.GetString("Name");
            // For data older than 1.0.1 the name doubles as the long name, matching the rule that
            // top-level variables use their name.
            moLongName = (version >= new SerializationVersion(1, 0, 1)) ? info.GetString("LongName") : moName;
            // No value is saved, so a reloaded entry starts with the default until a variable is
            // attached.
            moValue = DefaultValue;
            moCompilationUnit = info.GetString("CompilationUnit");
            moFunction = info.GetString("Function");
        }
        #endregion

        #region IWatchedVariableId Members

        /// <summary>
        /// Gets the underlying proxy variable
        /// </summary>
        public IVariable Variable
        {
            get
            {
                return moVariable;
            }
            set
            {
                // Assigning null detaches the entry; the getters then return the cached data of
                // construction or loading.
                moVariable = value;
            }
        }

        /// <summary>
        /// Returns the unique ID of this object (pass this ID into the ctor to pair this object with its "parent").
        /// </summary>
        public string Id
        {
            get
            {
                if (moVariable == null) return moId;
                return moVariable.Id;
            }
        }

        /// <summary>
        /// Returns the symbolic name of this variable.
        /// </summary>
        public string Name
        {
            get
            {
                if (moVariable == null) return moName;
                return moVariable.Name;
            }
        }

        /// <summary>
        /// Returns the long name of this variable.
        /// If the variable is a top-level variable the <see cref="Name"/> is returned.
        /// </summary>
        public string LongName
        {
            get
            {
                if (moVariable == null) return moLongName;
                return moVariable.LongName;
            }
        }

        /// <summary>
        /// Returns the value of this variable. If the variable is a pseudo-variable (such as $time)
        /// the value of the variable is returned in the respective
        /// unit the variable stores. Otherwise if the variable is not in scope "N/A" is returned. 
        /// </summary>
        public string Value
        {
            get
            {
                if (moVariable == null) return moValue;
                // Each read while attached refreshes the cache, so the last seen value remains
                // after detaching.
                return moValue = moVariable.Value;
            }
        }

        /// <summary>
        /// Returns the data type of this variable. Does not return meaningful values for pseudo-variables.
        /// </summary>
        public string DataType
        {
            get
            {
                // Data type is not cached, so a detached entry returns the default text.
                if (moVariable == null) return DefaultValue;
                return moVariable.DataType;
            }
        }

        /// <summary>
        /// Determines whether the variable is currently active, i.e. in scope.
        /// </summary>
        public bool IsInScope
        {
            get
            {
                if (moVariable == null) return false;
                return moVariable.IsInScope;
            }
        }

        /// <summary>
        /// Returns the name of the compilation unit where this variable is defined. This method may return not meaningful values for 
        /// pseudo-variables.
        /// </summary>
        public string CompilationUnit
        {
            get
            {
                if (moVariable == null) return moCompilationUnit;
                return moVariable.CompilationUnit;
            }
        }

        /// <summary>
        /// Returns the name of the function where this variable is defined.
        /// This method may return not meaningful values for pseudo-variables
        /// or empty string if the variable is not defined within a function.
        /// </summary>
        public string Function
        {
            get
            {
                if (moVariable == null) return moFunction;
                return moVariable.Function;
            }
        }

        /// <summary>
        /// Determines whether this variable has sub variables. E.g. the top-level struct 'var' has the sub-variables 
        /// "var.val1", "var.val2" etc.
        /// </summary>
        public bool HasSubVariables
        {
            get
            {
                if (moVariable == null) return false;
                return moVariable.HasSubVariables;
            }
        }

        /// <summary>
        /// Returns the sub variables of this variable. May return an empty collection if the variable does not have sub variables.
        /// </summary>
        public IList<IVariable> SubVariables
        {
            get
            {
                // A new empty list is returned on each call while detached, never null.
                if (moVariable == null) return new List<IVariable>();
                return moVariable.SubVariables;
            }
        }

        /// <summary>
        /// Returns the source code position where this variable is defined.
        /// </summary>
        public FilePosition Position
        {
            get
            {
                if (moVariable == null) return new FilePosition();
                return moVariable.Position;
            }
        }

        /// <summary>
        /// Determines whether this variable is local function parameter
        /// </summary>
        public bool IsParameter
        {
            get
            {
                if (moVariable == null) return false;
                return moVariable.IsParameter;
            }
        }


        /// <summary>
        /// Checks whether this variable contains the requested string.
        /// Returns TRUE as well if there are SubVariables whose name match.
        /// </summary>
        /// <param name="oSearchRequest">The search request.</param>
        /// <returns><c>true</c> if this variable or any sub-variable contains the string;</returns>
        public bool Contains(SearchRequest oSearchRequest)
        {
            return moVariable != null && moVariable.Contains(oSearchRequest);
        }

        /// <summary>
        /// Occurs when attempted to update the <see cref="Value"/> of this variable but the 
        /// variable has already gone out of scope (i.e. was destroyed).
        /// </summary>
        public event Action Destroying
        {
            add
            {
                // Handlers added while detached are dropped and are not attached when a variable
                // is set later.
                if (moVariable != null)
                    moVariable.Destroying += value;
            }
            remove
            {
                if (moVariable != null)
                    moVariable.Destroying -= value;
            }
        }

        /// <summary>
        /// Occurs if sub variables exist already - but have been destroyed.
        /// </summary>
        public event Action SubVariablesDestroyed
        {
            add
            {
                if (moVariable != null)
                    moVariable.SubVariablesDestroyed += value;
            }
            remove
            {
                if (moVariable != null)
                    moVariable.SubVariablesDestroyed -= value;
            }
        }
        #endregion

        #region Class invariance
        private void ObjectInvariant()
        {
        }
        #endregion
    }
}
