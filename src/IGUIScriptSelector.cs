/*
 * Contract for drawing a script choice; it returns a MonoBehaviour and updates the method name
 * through ref.
 */
using UnityEngine;

public interface IGUIScriptSelector
{
	MonoBehaviour	DrawScriptSelection( MonoBehaviour script, ref string method );
}
