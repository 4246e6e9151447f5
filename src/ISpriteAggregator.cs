/*
 * Aggregate receives GUID-to-path, asset-loading and path-to-GUID callbacks; implementations
 * expose source textures and sprite frames.
 */
using UnityEngine;

public interface ISpriteAggregator
{
	void Aggregate( PathFromGUIDDelegate guid2Path, LoadAssetDelegate load, GUIDFromPathDelegate path2Guid );
	
	Texture2D[] SourceTextures
	{
		get;
	}

	CSpriteFrame[] SpriteFrames
	{
		get;
	}
}
