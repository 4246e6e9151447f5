/*
 * Declares a callback signature that takes pointer info by reference, so a handler can change the
 * caller's copy.
 */
using UnityEngine;

public delegate void EZInputDelegate( ref POINTER_INFO ptr );
