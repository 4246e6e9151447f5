/*
 * Same shape as AssetLoaderDelegate, but C# treats it as a distinct type, so the two do not
 * convert into each other.
 */
using UnityEngine;

public delegate Object LoadAssetDelegate( string path, System.Type type );
