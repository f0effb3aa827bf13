/*
 * Answers scalar sysvar reads by finding a property or a user value on a list of channel states.
 * Setters do nothing, and the array getters and metadata getters return fixed values. A sysvar
 * name is split on ':'. The last segment is the property name. The middle segment of a three-part
 * name must equal a channel's Name; otherwise every channel is searched. The first matching
 * channel in list order wins. A typed getter returns the value only when its runtime type is
 * exactly bool, double or int; any other type gives that getter's default.
 */
using System.Collections.Generic;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates
{
    /// <summary>
    /// Delivers values to simulation state diagram sysvars.
    /// </summary>
    internal class ChannelStateSysvarProvider : ISysvarProvider
    {
        #region Members

        private readonly List<IChannelState> mChannelStates;

        #endregion


        #region constructors

        public ChannelStateSysvarProvider(IChannelState channelState)
        {
            mChannelStates = new List<IChannelState>
            {
                channelState
            };
        }

        public ChannelStateSysvarProvider(List<IChannelState> channelStates)
        {
            mChannelStates = channelStates;
        }

        #endregion

        private static string CleanupSysvarName(string oldName)
        {
            // Empty entries are kept here, so "ns:chan:Prop" gives "Prop", but a trailing colon,
            // as in "Prop:", gives an empty name.
            string[] splitted = oldName.Split(new []{':'});
            return splitted[splitted.Length - 1];
        }

        private static string GetNamespace(string sysvarName)
        {
            // Empty entries are dropped, so "a::b::c" also has three parts and yields "b". Names
            // with one, two or four parts yield "", which matches any channel.
            string[] splitted = sysvarName.Split(new[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
            if(splitted.Length == 3)
            {
                return splitted[1];
            }
            return "";
        }
	
        private object GetPropertyValueFromChannelState(string propertyName, string namespaceName)
        {
            foreach (IChannelState channel in mChannelStates)
            {
                if (namespaceName == "" || namespaceName == channel.Name)
                {
                    // Properties are read from the runtime type, so subclass members such as
                    // RowSwitch1 resolve, and so do base members such as IsDefaultState. Matching
                    // is case-sensitive, and a property hides a user value of the same name.
                    foreach (System.Reflection.PropertyInfo info in channel.GetType().GetProperties())
                    {
                        if (info.Name == propertyName)
                        {
                            return info.GetValue(channel, null);
                        }
                    }

                    // If a channel matches the namespace but has neither a property nor a user
                    // value by that name, the search moves on to the next channel.
                    if (channel.UserValues.ContainsKey(propertyName))
                    {
                        return channel.UserValues[propertyName].GetValue();
                    }
                }
            }

            // Null makes every typed getter fall back to its default.
            return null;
        }

        #region ISysvarProvider implementation

        public bool GetSVValueBool(string sysvarName)
        {
            string propertyName = CleanupSysvarName(sysvarName);
            string namespaceString = GetNamespace(sysvarName);
            object propDtoValue = GetPropertyValueFromChannelState(propertyName, namespaceString);
            // A boxed bool passes this check, so the conversion just unboxes it.
            if (propDtoValue is bool)
            {
                return System.Convert.ToBoolean(propDtoValue);
            }

            return false;
        }

        public bool[] GetSVValueBoolArray(string sysvarName)
        {
            // Array reads always return a one-element array holding the default value.
            bool[] allValues = new [] { false };
            return allValues;
        }

        public double GetSVValueDouble(string sysvarName)
        {
            string propertyName = CleanupSysvarName(sysvarName);
            string namespaceString = GetNamespace(sysvarName);
            object propDtoValue = GetPropertyValueFromChannelState(propertyName, namespaceString);
            if (propDtoValue is double)
            {
                return System.Convert.ToDouble(propDtoValue);
            }
            
            return 0.0;
        }

        public double[] GetSVValueDoubleArray(string sysvarName)
        {
            double[] allValues = new [] { 0.0 };
            return allValues;
        }

        public long GetSVValueInteger(string sysvarName)
        {
            string propertyName = CleanupSysvarName(sysvarName);
            string namespaceString = GetNamespace(sysvarName);
            object propDtoValue = GetPropertyValueFromChannelState(propertyName, namespaceString);
            // Only a boxed int passes. A long, or a double such as Resistance, returns 0, while an
            // int such as CurveType of 3 returns 3.
            if(propDtoValue is int)
            {
                return System.Convert.ToInt32(propDtoValue);
            }
            
            return 0;
        }

        public long[] GetSVValueIntegerArray(string sysvarName)
        {
            long[] allValues = new [] { 0L };
            return allValues;
        }

        public void SetSVValueBool(string sysvarName, bool value)
        {
        }

        public void SetSVValueBoolArray(string sysvarName, bool[] value)
        {
        }

        public void SetSVValueDouble(string sysvarName, double value)
        {
        }

        public void SetSVValueDoubleArray(string sysvarName, double[] value)
        {
        }

        public void SetSVValueInteger(string sysvarName, long value)
        {
        }

        public void SetSVValueIntegerArray(string sysvarName, long[] value)
        {
        }

        public int GetSVDataType(string sysvarName)
        {
            // The data type, min and max getters all return -1 for every name.
            return -1;
        }

        public double GetSVMinValue(string sysvarName)
        {
            return -1;
        }

        public double GetSVMaxValue(string sysvarName)
        {
            return -1;
        }

        #endregion
    }
}
