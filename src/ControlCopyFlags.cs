using UnityEngine;

/// <summary>
/// Control copy flags.
/// </summary>
public enum ControlCopyFlags
{
	/// <summary>
	/// Each value is its own bit, so flags combine with OR; All sets the low sixteen bits.
	/// </summary>
	Appearance = 1,
	Sound = 2,
	Text = 4,
	Data = 8,
	State = 16,
	Transitions = 32,
	Invocation = 64,
	Settings = 128,
	
	All = 0xffff,
}
