/// <summary>
/// Lets an item of type T hold settable prev and next links, so items can chain both ways.
/// </summary>
public interface IEZLinkedListItem<T>
{
	T	prev { get; set; }
	T	next { get; set; }
}
