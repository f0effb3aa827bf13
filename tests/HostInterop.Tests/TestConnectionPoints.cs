using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

/// <summary>
/// A connection point container made by the tests: it serves one connection point for the
/// interface IDs it is given, hands out cookies on Advise and records every Unadvise.
/// </summary>
internal sealed class TestConnectionPoints : IConnectionPointContainer, IConnectionPoint
{
    public readonly List<Guid> Offered = new List<Guid>();
    public readonly List<Guid> Asked = new List<Guid>();
    public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
    public readonly List<int> Unadvised = new List<int>();
    private int mNextCookie = 100;

    public TestConnectionPoints(params string[] interfaceIds)
    {
        foreach (string id in interfaceIds)
        {
            Offered.Add(new Guid(id));
        }
    }

    public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
    {
        Asked.Add(riid);
        if (!Offered.Contains(riid))
        {
            // CONNECT_E_NOCONNECTION, as a COM server answers for an interface it does not source.
            throw new COMException("no connection point", unchecked((int)0x80040200));
        }
        ppCP = this;
    }

    public void Advise(object pUnkSink, out int pdwCookie)
    {
        pdwCookie = mNextCookie++;
        Sinks.Add(pdwCookie, pUnkSink);
    }

    public void Unadvise(int dwCookie)
    {
        Unadvised.Add(dwCookie);
        Sinks.Remove(dwCookie);
    }

    /// <summary>Calls every advised sink, as the server does when it raises an event.</summary>
    public void Raise<T>(Action<T> call)
    {
        foreach (object sink in new List<object>(Sinks.Values))
        {
            call((T)sink);
        }
    }

    public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
    public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
    public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = this; }
    public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
}
