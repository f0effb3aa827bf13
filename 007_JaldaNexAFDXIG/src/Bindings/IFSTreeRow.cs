/*
 * Declares the contract for a row in a function-set tree: addresses, name, key index and UID,
 * error text, value and signal manager, plus a settable parent link and a read-only self
 * reference.
 */
using System;
using JaldaNex.AFDX.IG.COMdbAccess;
using Vector.COMdbLib;
using JaldaNex.AFDX.IG.Persistors;

namespace JaldaNex.AFDX.IG.Bindings
{
    #region IFunctionSetNode (AFDX.IG.ConfigUI) Interface

    public interface IFSTreeRow
    {
        UInt32 FSAddress { get; set; }
        UInt32 FDSAdress { get; set; }
        string Name { get; set; }
        UInt32 KeyIdx { get; set; }
        string KeyUID { get; set; }
        string ErrorDescription { get; set; }
        AFDXDBConst.FSValues FSValue { get; set; }
        AFDXIGSignalManager SignalManager { get; set; }
        
        IFSTreeRow ParentID { get; set; }
        IFSTreeRow ID { get; }
    }
    #endregion
}
