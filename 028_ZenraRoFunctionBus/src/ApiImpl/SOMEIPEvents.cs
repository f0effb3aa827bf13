/*
 * Enumerators over the function bus configuration collections, in pairs: for each collection type,
 * one yields the Editing interface and the other the non-editing interface, both from the same
 * collection. Each enumerator holds a collection and a one-based cursor, mIndex. MoveNext advances
 * the cursor and compares it with the collection's Size, and Current turns the cursor into the
 * zero-based call GetElement(mIndex - 1). Elements are read from the collection on every Current
 * access, so the collection must stay usable for as long as enumeration runs. As with any
 * IEnumerator, MoveNext must succeed before Current is read.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// Walks an EventElementsBase and yields Editing.IEventConfig. mIndex is one-based, and 0 means
    /// "before the first element". Trace with Size 3: the first MoveNext sets mIndex to 1 and
    /// returns true, and Current then returns GetElement(0). The fourth MoveNext sets mIndex to 4
    /// and returns false, and Current then throws InvalidOperationException. On an empty list the
    /// first MoveNext already returns false. The mIndex != 0 test runs before mIndex - 1 is
    /// computed, so the uint subtraction cannot wrap around.
    /// </summary>
    internal sealed class EditingEventConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IEventConfig> { private EventElementsBase mList; private uint mIndex; public EditingEventConfigEnumerator(EventElementsBase list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.Editing.IEventConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// Uses the same cursor over EventElementsBase but is typed as the non-editing IEventConfig.
    /// The elements that GetElement returns therefore serve both this interface and
    /// Editing.IEventConfig. Current reads Size again on each access, so if the list shrinks below
    /// the cursor it throws instead of asking GetElement for a missing index.
    /// </summary>
    internal sealed class EventConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IEventConfig> { private EventElementsBase mList; private uint mIndex; public EventConfigEnumerator(EventElementsBase list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.IEventConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// Yields Editing.IFieldConfig from a FieldElementsBase. Reset only puts mIndex back to 0, so
    /// the next MoveNext lands on the first element again. Nothing else needs clearing, because no
    /// element is cached in the enumerator.
    /// </summary>
    internal sealed class EditingFieldConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IFieldConfig> { private FieldElementsBase mList; private uint mIndex; public EditingFieldConfigEnumerator(FieldElementsBase list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.Editing.IFieldConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// The non-editing IFieldConfig partner over the same FieldElementsBase. Past the end, each
    /// further MoveNext still increments mIndex and returns false while Size stays the same.
    /// Because the test uses the live Size, a list that grows afterwards makes MoveNext return true
    /// again.
    /// </summary>
    internal sealed class FieldConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IFieldConfig> { private FieldElementsBase mList; private uint mIndex; public FieldConfigEnumerator(FieldElementsBase list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.IFieldConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// Yields Editing.IPDUConfig from a PduElementsBase. The non-generic IEnumerator.Current
    /// forwards to the typed Current. Code that enumerates through the non-generic interface
    /// therefore gets the same bounds check and the same exception.
    /// </summary>
    internal sealed class EditingPduConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IPDUConfig> { private PduElementsBase mList; private uint mIndex; public EditingPduConfigEnumerator(PduElementsBase list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.Editing.IPDUConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// The IPDUConfig partner over PduElementsBase. Dispose only suppresses finalization and leaves
    /// mList alone, because the enumerator borrows the collection rather than owning it. Both
    /// enumerators of a pair can run over one collection at the same time, each with its own
    /// cursor.
    /// </summary>
    internal sealed class PduConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IPDUConfig> { private PduElementsBase mList; private uint mIndex; public PduConfigEnumerator(PduElementsBase list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.IPDUConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// Yields Editing.ISecOCProfile from a SecOcProfileElementsBase. Reading Current straight after
    /// construction or Reset throws, because mIndex stays 0 until the first MoveNext.
    /// </summary>
    internal sealed class EditingSecOcProfileEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.ISecOCProfile> { private SecOcProfileElementsBase mList; private uint mIndex; public EditingSecOcProfileEnumerator(SecOcProfileElementsBase list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.Editing.ISecOCProfile Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// The non-editing ISecOCProfile partner over SecOcProfileElementsBase. With Size 1, one
    /// MoveNext returns true and Current returns GetElement(0). The second MoveNext returns false.
    /// </summary>
    internal sealed class SecOcProfileEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.ISecOCProfile> { private SecOcProfileElementsBase mList; private uint mIndex; public SecOcProfileEnumerator(SecOcProfileElementsBase list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.ISecOCProfile Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// Yields Editing.ISecOCConfig from a SecOCConfigCollection. Of that collection the enumerator
    /// uses only Size and GetElement, which takes the zero-based position derived from the cursor.
    /// </summary>
    internal sealed class EditingSecOcConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.ISecOCConfig> { private SecOCConfigCollection mList; private uint mIndex; public EditingSecOcConfigEnumerator(SecOCConfigCollection list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.Editing.ISecOCConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// The ISecOCConfig partner over the same SecOCConfigCollection. Each Current call goes back to
    /// GetElement, so two reads at one cursor position return whatever the collection yields each
    /// time.
    /// </summary>
    internal sealed class SecOcConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.ISecOCConfig> { private SecOCConfigCollection mList; private uint mIndex; public SecOcConfigEnumerator(SecOCConfigCollection list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.ISecOCConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// Yields Editing.INMConfig from an NMConfigCollection. The cursor moves only forward. Starting
    /// over requires Reset or a new enumerator, and a new one starts at 0 like Reset does.
    /// </summary>
    internal sealed class EditingNmConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.INMConfig> { private NMConfigCollection mList; private uint mIndex; public EditingNmConfigEnumerator(NMConfigCollection list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.Editing.INMConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// The non-editing INMConfig partner over NMConfigCollection. Elements come back in GetElement
    /// order, 0 to Size - 1, with no filtering or sorting.
    /// </summary>
    internal sealed class NmConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.INMConfig> { private NMConfigCollection mList; private uint mIndex; public NmConfigEnumerator(NMConfigCollection list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.INMConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// Yields Editing.ISignalPDUConfig from a SignalPDUConfigCollection. When Size is 0, Current
    /// throws at any cursor value, because mIndex &lt;= Size can hold only when mIndex is 0, and
    /// that case is already rejected.
    /// </summary>
    internal sealed class EditingSignalPduConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.ISignalPDUConfig> { private SignalPDUConfigCollection mList; private uint mIndex; public EditingSignalPduConfigEnumerator(SignalPDUConfigCollection list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.Editing.ISignalPDUConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// The ISignalPDUConfig partner over SignalPDUConfigCollection. With Size 2, MoveNext returns
    /// true, true, then false. Current gives GetElement(0) and then GetElement(1).
    /// </summary>
    internal sealed class SignalPduConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.ISignalPDUConfig> { private SignalPDUConfigCollection mList; private uint mIndex; public SignalPduConfigEnumerator(SignalPDUConfigCollection list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.ISignalPDUConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// Yields Editing.INMPDUConfig from an NMPDUConfigCollection. The class is sealed and keeps
    /// only the collection reference and the cursor as state.
    /// </summary>
    internal sealed class EditingNmPduConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.INMPDUConfig> { private NMPDUConfigCollection mList; private uint mIndex; public EditingNmPduConfigEnumerator(NMPDUConfigCollection list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.Editing.INMPDUConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// The non-editing INMPDUConfig partner over NMPDUConfigCollection. Dispose does not end
    /// enumeration: mIndex is untouched, so Current and MoveNext behave afterwards as they did
    /// before.
    /// </summary>
    internal sealed class NmPduConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.INMPDUConfig> { private NMPDUConfigCollection mList; private uint mIndex; public NmPduConfigEnumerator(NMPDUConfigCollection list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.INMPDUConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// Yields Editing.IDataId from a DataIdCollection. Positions and bounds come entirely from the
    /// collection's Size, with no cached count, so additions made during enumeration are reached by
    /// later MoveNext calls.
    /// </summary>
    internal sealed class EditingDataIdEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IDataId> { private DataIdCollection mList; private uint mIndex; public EditingDataIdEnumerator(DataIdCollection list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.Editing.IDataId Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// The IDataId partner over DataIdCollection. The cursor is shared between Current and MoveNext
    /// only within this instance. Separate enumerators over one collection do not affect each
    /// other.
    /// </summary>
    internal sealed class DataIdEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IDataId> { private DataIdCollection mList; private uint mIndex; public DataIdEnumerator(DataIdCollection list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.IDataId Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// Yields Editing.IE2EProfile from an E2EProfileCollection. Current checks both ends of the
    /// range on every access: 0 before the first MoveNext, and above Size after the last one.
    /// </summary>
    internal sealed class EditingE2eProfileEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IE2EProfile> { private E2EProfileCollection mList; private uint mIndex; public EditingE2eProfileEnumerator(E2EProfileCollection list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.Editing.IE2EProfile Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// The non-editing IE2EProfile partner over E2EProfileCollection. Reset followed by MoveNext
    /// gives GetElement(0) again, so a second pass sees the collection as it is at that moment.
    /// </summary>
    internal sealed class E2eProfileEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IE2EProfile> { private E2EProfileCollection mList; private uint mIndex; public E2eProfileEnumerator(E2EProfileCollection list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.IE2EProfile Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// Yields Editing.IE2EConfig from an E2EConfigCollectionBase. Any collection derived from that
    /// base can be passed in, and the enumerator reaches it only through Size and GetElement.
    /// </summary>
    internal sealed class EditingE2eConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IE2EConfig> { private E2EConfigCollectionBase mList; private uint mIndex; public EditingE2eConfigEnumerator(E2EConfigCollectionBase list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.Editing.IE2EConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
    /// <summary>
    /// The IE2EConfig partner over E2EConfigCollectionBase. The last element returned is
    /// GetElement(Size - 1), reached when mIndex equals Size. The next MoveNext returns false.
    /// </summary>
    internal sealed class E2eConfigEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IE2EConfig> { private E2EConfigCollectionBase mList; private uint mIndex; public E2eConfigEnumerator(E2EConfigCollectionBase list) { this.mList = list; mIndex = 0; } public ZenraRo.FunctionBus.IE2EConfig Current { get { if (this.mIndex != 0 && this.mIndex <= this.mList.Size) { return this.mList.GetElement(this.mIndex - 1); } throw new System.InvalidOperationException(); } } public void Reset() { this.mIndex = 0; } public bool MoveNext() { this.mIndex += 1; return this.mIndex <= this.mList.Size; } object System.Collections.IEnumerator.Current { get { return this.Current; } } public void Dispose() { System.GC.SuppressFinalize(this); } }
}
