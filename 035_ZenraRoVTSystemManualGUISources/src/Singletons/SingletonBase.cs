using System;
using System.Globalization;
using System.Reflection;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
    /// <summary>
    /// Abstract base for singleton implementations.
    /// </summary>
    /// <typeparam name="T">Type of the singleton</typeparam>
    public abstract class SingletonBase<T> where T : class
    {
        #region Public Properties

        /// <summary>
        /// Instance property of the singleton
        /// </summary>
        public static T Instance { get { return SingletonFactory.Instance; } }

        #endregion Public Properties

        #region Protected Constructors

        /// <summary>
        /// Constructor of the singleton base.
        /// </summary>
        protected SingletonBase()
        {
        }

        #endregion Protected Constructors

        #region Private Classes

        /// <summary>
        /// Singleton factory for the singleton.
        /// </summary>
        /// <remarks>The only way of creating a singleton.</remarks>
        private class SingletonFactory
        {
            #region Private Constructors

            /// <summary>
            /// Private constructor of the factory class
            /// </summary>
            private SingletonFactory()
            {
            }

            #endregion Private Constructors

            #region Private Methods

            /// <summary>
            /// Method to create the instance of the singleton type.
            /// </summary>
            /// <returns>A new instance of the factory's singleton type</returns>
            private static T GetInstance()
            {
                // Builds T through reflection so that a non-public parameterless constructor can
                // be used.
                var t = typeof(T);
                try
                {
                    // NonPublic restricts the search to non-public constructors, so a type with
                    // only a public constructor fails here.
                    const BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.CreateInstance;
                    return (T)t.InvokeMember(t.Name, bindingFlags, null, null, null, CultureInfo.InvariantCulture);
                }
                catch (MissingMethodException ex)
                {
                    // A missing constructor is rethrown as a TypeLoadException naming the type,
                    // with the original exception kept as the inner exception.
                    throw new TypeLoadException(String.Format(System.Globalization.CultureInfo.CurrentCulture, "The type '{0}' must have a private constructor to be used in the Singleton pattern.", t.FullName), ex);
                }
            }

            #endregion Private Methods

            #region Public Fields

            /// <summary>
            /// The instance that will be shared for the factory.
            /// </summary>
            public static readonly T Instance;

            #endregion Public Fields

            #region Private Constructors

            /// <summary>
            /// Static constructor to create the instance
            /// </summary>
            static SingletonFactory()
            {
                // This is thread safe since it's part of the class constructor.
                Instance = GetInstance();
            }

            #endregion Private Constructors
        }

        #endregion Private Classes
    }
}
