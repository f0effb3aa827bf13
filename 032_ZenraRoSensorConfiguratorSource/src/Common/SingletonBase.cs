using System;
using System.Globalization;
using System.Reflection;

namespace ZenraRo.SensorConfigurator.Source.Common
{
    /// <summary>
    /// Base class for singletons that are created lazily through their private constructor
    /// </summary>
    /// <typeparam name="T">Type of the singleton</typeparam>
    internal abstract class SingletonBase<T> where T : class
    {
        /// <summary>
        /// The single instance of the type
        /// </summary>
        public static T Instance
        {
            // Touching Instance runs the nested type's static constructor. The runtime guarantees
            // this happens a single time, even with concurrent callers.
            get { return SingletonFactory.Instance; }
        }

        protected SingletonBase()
        {
        }

        /// <summary>
        /// Creates the instance on first access
        /// </summary>
        private abstract class SingletonFactory
        {
            public static readonly T Instance;

            static SingletonFactory()
            {
                // An exception here reaches callers of Instance wrapped in
                // TypeInitializationException, and every later access fails again.
                Instance = GetInstance();
            }

            private SingletonFactory()
            {
            }

            private static T GetInstance()
            {
                var type = typeof(T);
                try
                {
                    // NonPublic only matches non-public parameterless constructors. A type with
                    // only a public one lands in the catch.
                    return (T)type.InvokeMember(type.Name,
                        BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.CreateInstance,
                        null, null, null, CultureInfo.InvariantCulture);
                }
                catch (MissingMethodException ex)
                {
                    throw new TypeLoadException(string.Format(CultureInfo.CurrentCulture,
                        "The type '{0}' must have a private constructor to be used in the Singleton pattern.",
                        type.FullName), ex);
                }
            }
        }
    }
}
