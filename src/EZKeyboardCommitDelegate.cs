/*
 * Declares a callback signature that receives an IKeyFocusable control and returns nothing.
 */
using UnityEngine;

public delegate void EZKeyboardCommitDelegate( IKeyFocusable control );
