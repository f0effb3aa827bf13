// Host stand-in for part 013: a configured range of J1587 parameters.
using System;
using JaldaNex;

namespace HostStart.J1587Filter013
{
    [Serializable]
    public class J1587ConfiguredParameterRange : J1587ConfiguredEvent, IConfiguredJ1587ParameterRange
    {
        public int Parameter1 { get; private set; }

        public int Parameter2 { get; private set; }

        public int ParameterType { get; set; }

        public void SetParameters(int parameter1, int parameter2)
        {
            Parameter1 = parameter1;
            Parameter2 = parameter2;
        }
    }
}
