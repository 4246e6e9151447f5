/*
 * Value type that bundles an iPhoneKeyboardType with autocorrect, multiline, secure and alert
 * flags and an insert integer.
 */
using UnityEngine;

public struct KEYBOARD_INFO
{
	public iPhoneKeyboardType	type;
	public bool					autoCorrect;
	public bool					multiline;
	public bool					secure;
	public bool					alert;
	public int					insert;
}
