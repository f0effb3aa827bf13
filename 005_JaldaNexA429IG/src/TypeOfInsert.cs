/// <summary>
/// Tells whether an insert came from a paste or from drag and drop.
/// </summary>
public enum TypeOfInsert
{
	Paste,
	DragNDrop,
}
