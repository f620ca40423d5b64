/// <summary>
/// Not stored for replay; sets the text shown by the text mesh.
/// </summary>
public class UISetTextEvent : GameEvent
{
	public TextMeshBase mesh;
	public string message;

	public UISetTextEvent(TextMeshBase _mesh, string _message)
	{
		mesh = _mesh;
		message = _message;
		storeEvent = false;
	}
}
