/*
 * Two read-only adapters expose the model's extended XCP settings through public interfaces. Each
 * keeps a reference to its model object and forwards every getter without caching. The collection
 * kind reports the model's selected Index as its Value, while the numerical kind reports its value
 * together with its minimum and maximum.
 */
using System;

namespace ZenraRo.XCPConfigurator.Public
{
    /// <summary>
    /// Adapter for a setting chosen from a collection. It exposes no setters, so public callers can
    /// only read it.
    /// </summary>
    internal class VXcpExtSettingsCollection : IXcpExtSettingsCollection, IXcpExtSettings
    {
        private ZenraRo.XCPConfigurator.Model.VXcpExtSettingsCollection mXcpExtSettingsCollection;
        
        public VXcpExtSettingsCollection(ZenraRo.XCPConfigurator.Model.VXcpExtSettingsCollection settings)
        {
            mXcpExtSettingsCollection = settings;
        }

        public string Parameter
        {
            get
            {
                return mXcpExtSettingsCollection.Parameter;
            }
        }

        public string Description
        {
            get
            {
                return mXcpExtSettingsCollection.Description;
            }
        }

        public ExtendedSettingsType Type
        {
            get
            {
                return mXcpExtSettingsCollection.Type;
            }
        }

        /// <summary>
        /// Value returns the model's Index, that is, the position of the selected entry, not an
        /// item of the collection.
        /// </summary>
        public int Value
        {
            get
            {
                return mXcpExtSettingsCollection.Index;
            }
        }
    }

    /// <summary>
    /// Adapter for a numeric setting. MinValue and MaxValue are passed through as the model holds
    /// them, and no range check is done here.
    /// </summary>
    internal class VXcpExtSettingsNumerical : IXcpExtSettingsNumerical, IXcpExtSettings
    {
        private ZenraRo.XCPConfigurator.Model.VXcpExtSettingsNumerical mXcpExtSettingsNumerical;

        public VXcpExtSettingsNumerical(ZenraRo.XCPConfigurator.Model.VXcpExtSettingsNumerical settings)
        {
            mXcpExtSettingsNumerical = settings;
        }

        public string Parameter
        {
            get
            {
                return mXcpExtSettingsNumerical.Parameter;
            }
        }

        public string Description
        {
            get
            {
                return mXcpExtSettingsNumerical.Description;
            }
        }

        public ExtendedSettingsType Type
        {
            get
            {
                return mXcpExtSettingsNumerical.Type;
            }
        }

        public int MaxValue
        {
            get
            {
                return mXcpExtSettingsNumerical.MaxValue;
            }
        }

        public int MinValue
        {
            get
            {
                return mXcpExtSettingsNumerical.MinValue;
            }
        }

        public int Value
        {
            get
            {
                return mXcpExtSettingsNumerical.Value;
            }
        }

    }
}
