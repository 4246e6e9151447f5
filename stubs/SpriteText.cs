// Stand-in for the UI library's text class (EZ GUI's SpriteText): its font size and the font and
// material it draws with.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public FontSizeType fontSize = FontSizeType.Font12;
	public TextAsset font = null;
	public Material material = null;

	// Takes the font and material of its size from the loaded language pack.
	public void RefreshFont()
	{
		font = FontAssetLoader.instance.GetFontAsset(fontSize);
		material = FontAssetLoader.instance.GetFontMat(fontSize);
	}
}
