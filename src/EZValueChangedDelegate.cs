/*
 * Declares a callback signature that receives the affected IUIObject and returns nothing.
 */
using UnityEngine;

public delegate void EZValueChangedDelegate( IUIObject obj );
