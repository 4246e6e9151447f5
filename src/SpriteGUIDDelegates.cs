/*
 * Declares three callback signatures that return strings: asset to path, GUID to path, and path to
 * GUID.
 */
using UnityEngine;
using System;

/// <summary>
/// The name is fully qualified because System and UnityEngine both define Object, so the bare name
/// would be ambiguous.
/// </summary>
public delegate string GetAssetPathDelegate( UnityEngine.Object asset );
public delegate string PathFromGUIDDelegate( string guid );
public delegate string GUIDFromPathDelegate( string path );
