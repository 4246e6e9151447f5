/// <summary>
/// Pairs a listener object with the priority TouchManager dispatches by.
/// </summary>
public class TouchListener
{
	public object go;
	public int priority;
}
