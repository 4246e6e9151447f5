/*
 * Declares a callback signature that returns a Unity Object for a path and a requested type.
 */
using UnityEngine;

public delegate Object AssetLoaderDelegate( string path, System.Type type );
