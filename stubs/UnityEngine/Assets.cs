// Stand-in for the Unity engine (not rebuilt): assets, and bundles read from a plain text format of
// this stand-in's own, since the engine's is not rebuilt. A bundle's first line names a
// MonoBehaviour class; each line after it, "Field = file", sets that field: a TextAsset takes the
// text of the file beside the bundle (no file: empty text), a Material or Texture2D a blank one;
// "Field.Inner = file" sets field Inner of a component of Field's type on a child object.
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text;

		public TextAsset(string text) { this.text = text; }
	}

	// Nothing is drawn, so a texture is only a name.
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public void SetTexture(string propertyName, Texture texture)
		{
		}
	}

	public enum iPhoneKeyboardType
	{
		Default
	}

	/// <summary>
	/// Reads a local file; it is done from the next frame on.
	/// </summary>
	public class WWW : IDisposable
	{
		public string url;
		private int doneFrame;
		private AssetBundle bundle_ = null;

		public WWW(string url)
		{
			this.url = url;
			doneFrame = Time.frameCount + 1;
		}

		public bool isDone { get { return Time.frameCount >= doneFrame; } }

		// null where no file is at the url.
		public AssetBundle assetBundle
		{
			get
			{
				if (bundle_ == null && File.Exists(url))
					bundle_ = new AssetBundle(url);
				return bundle_;
			}
		}

		public void Dispose()
		{
			bundle_ = null;
		}
	}

	public class AssetBundle : Object
	{
		public Object mainAsset;

		internal AssetBundle(string path)
		{
			string[] lines = File.ReadAllLines(path);
			GameObject root = new GameObject(Path.GetFileName(path));
			Component main = root.AddComponent(FindType(lines[0].Trim()));
			for (int i = 1; i < lines.Length; i++)
			{
				int eq = lines[i].IndexOf('=');
				if (eq < 0)
					continue;
				string[] names = lines[i].Substring(0, eq).Trim().Split('.');
				string file = lines[i].Substring(eq + 1).Trim();
				object target = main;
				if (names.Length > 1)
				{
					FieldInfo holder = main.GetType().GetField(names[0]);
					if (holder.GetValue(main) == null)
					{
						GameObject child = new GameObject(names[0]);
						child.transform.parent = root.transform;
						holder.SetValue(main, child.AddComponent(holder.FieldType));
					}
					target = holder.GetValue(main);
				}
				FieldInfo field = target.GetType().GetField(names[names.Length - 1]);
				object asset = field.FieldType == typeof(TextAsset)
					? new TextAsset(file.Length == 0 ? "" : File.ReadAllText(Path.Combine(Path.GetDirectoryName(path), file)))
					: Activator.CreateInstance(field.FieldType);
				field.SetValue(target, asset);
			}
			Unlist(root);
			mainAsset = root;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			mainAsset = null;
		}
	}
}
