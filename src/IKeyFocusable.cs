/*
 * Contract that exposes a readable and writable keyboard-focus flag on a control.
 */
using UnityEngine;

public interface IKeyFocusable
{
	bool isKeyboardFocus { get; set; }
}
