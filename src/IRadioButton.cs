/*
 * Contract for radio-style members that exposes a settable boolean Value and a settable name.
 */
using UnityEngine;

public interface IRadioButton
{
	bool Value { get; set; }
	string name { get; set; }
}
