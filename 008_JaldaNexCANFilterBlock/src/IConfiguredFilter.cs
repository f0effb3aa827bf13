/*
 * Serializable base filter contract that exposes its configured event, binds to or unbinds from a
 * FilterModel, and checks serialization-version compatibility.
 */
using System.Runtime.Serialization;
using JaldaNex.Serialization;

namespace JaldaNex.CAN.FilterBlock
{
    internal interface IConfiguredFilter : ISerializable
    {
        JaldaNex.IConfiguredEvent ConfigEvent { get; }

        void UpdateData();

        void Bind2Model(FilterModel m);

        void RemoveBinding();

        bool IsCompatibleWithVersion(SerializationVersion version);
    }
}
