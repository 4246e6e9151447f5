/*
 * Static helpers for scene objects. They parent one object under another, set a layer or active
 * flag down a whole hierarchy, and search descendants depth first by name or tag. They also format
 * a count of seconds as day, hour, minute and second text, and measure renderer heights or
 * combined bounds with BoxColliders. The search and recursive setters visit each child before
 * moving on to its siblings. RefTopCenterFromRoot calls RefTopCenter once per renderer, and each
 * call adds a collider and then removes it.
 */
using UnityEngine;

public static class GameobjectPlaceUtil
{
	public static void AddChild(GameObject parent, GameObject child)
	{
		// Setting transform.parent keeps the world placement, so only the local rotation is reset
		// here.
		child.transform.parent = parent.transform;
		child.transform.localRotation = Quaternion.identity;
	}
	public static void AddChild(GameObject parent, GameObject child, Vector3 localPosition)
	{
		child.transform.parent = parent.transform;
		// This overload also resets scale and puts the child at the given local position.
		child.transform.localScale = Vector3.one;
		child.transform.localPosition = localPosition;
		child.transform.localRotation = Quaternion.identity;
	}
	
	public static void SetLayerRecursively(Transform tr, int layer)
	{
		tr.gameObject.layer = layer;

		// Recurses into each child, so every descendant at any depth gets the layer.
		for (int i = 0; i < tr.GetChildCount(); ++i)
		{
			Transform childTr = tr.GetChild(i);
			SetLayerRecursively(childTr, layer);
		}
	}
	
	public static void SetActiveRecursively(Transform tr, bool flag)
	{
		tr.gameObject.SetActiveRecursively(flag);
		
		for (int i = 0; i < tr.GetChildCount(); ++i)
		{
			Transform childTr = tr.GetChild(i);
			SetActiveRecursively(childTr, flag);
		}
	}

	public static Transform FindChildRecursively(Transform tr, string childName)
	{
		// A child is checked before its own subtree and before later siblings, so a match deep
		// under child 0 wins over child 1. The root is not checked, and null means no match.
		for (int i = 0; i < tr.GetChildCount(); ++i)
		{
			Transform childTr = tr.GetChild(i);
			
			if (childTr.name == childName)
				return childTr;
			
			Transform r = FindChildRecursively(childTr, childName);
			
			if (r != null && r.name == childName)
				return r;
		}
		
		return null;
	}
	
	public static Transform FindChildRecursivelyByTag(Transform tr, string tagName)
	{
		for (int i = 0; i < tr.GetChildCount(); ++i)
		{
			Transform childTr = tr.GetChild(i);
			
			if (childTr.gameObject.tag == tagName)
				return childTr;
			
			Transform r = FindChildRecursivelyByTag(childTr, tagName);
			
			if (r != null && r.gameObject.tag == tagName)
				return r;
		}
		
		return null;
	}

	public static string CalcDayTimeString(int ticks)
	{
		if (ticks == 0)
			return "instantly";

		// Trace for 3725: sec 5, min 2, hour 1, day 0, which gives " 1h 2m 5s" with a leading
		// space because there is no day part. Day is taken modulo 30 days.
		int sec = ticks % 60;
		int min;
		int hour;
		int day;
		
		ticks -= sec;
		
		min = (ticks % 3600) / 60;
		ticks -= (min * 60);
		
		hour = (ticks % (3600 * 24)) / 3600;
		ticks -= (hour * 60) * 60;
		day = (ticks % (3600 * 24 * 30)) / (60 * 60 * 24);
		
		string reStr = string.Empty;
		
		if (day > 0)
		{
			reStr = string.Empty + day + "d";;
		}
		if (hour > 0)
		{
			reStr += " " + hour + "h";
		}
		if (min > 0)
		{
			reStr += " " + min + "m";
		}
		if (sec > 0)
		{
			reStr += " " + sec + "s";
		}
		
		return reStr;
	}

	public static string CalcDayTimeString2(int ticks)
	{
		// Colon form: minutes are always written and seconds are padded to two digits. For
		// example, 65 gives "1:05" and 3605 gives "1:0:05".
		if (ticks == 0)
			return string.Empty;
		
		int sec = ticks % 60;
		int min;
		int hour;
		int day;
		
		ticks -= sec;
		
		min = (ticks % 3600) / 60;
		ticks -= (min * 60);
		
		hour = (ticks % (3600 * 24)) / 3600;
		ticks -= (hour * 60) * 60;
		day = (ticks % (3600 * 24 * 30)) / (60 * 60 * 24);
		
		string reStr = string.Empty;
		
		if (day > 0)
		{
			reStr = string.Empty + day + ":";;
		}
		if (hour > 0)
		{
			reStr += hour + ":";
		}
		
		if (min > 0)
		{
			reStr += min + ":";
		}
		else
		{
			reStr += "0:";
		}
			
		if (sec > 9)
		{
			reStr += sec;
		}
		else if (sec > 0)
		{
			reStr += "0" + sec;
		}
		else
		{
			reStr += "00";
		}
		
		return reStr;
	}

	static public float RefTopCenter(GameObject renderer)
	{
		// Reads the y size of a BoxCollider added to the object for the moment, then destroys it
		// at once.
		BoxCollider col = renderer.AddComponent<BoxCollider>();
		
		float x = col.size.y;
		
		Object.DestroyImmediate(col);
		return x;
	}
	
	static public Vector3 RefTopCenterFromRoot(GameObject rendererRoot, BoxCollider rootCol)
	{
		Debug.LogError("RefTopCenterFromRoot : " + rendererRoot.name);
		Renderer[] rends = rendererRoot.GetComponentsInChildren<Renderer>();
		Vector3 reVec = rootCol.center;
		
		float maxY = 0.0f;
		foreach (Renderer rend in rends)
		{
			float size = RefTopCenter(rend.gameObject);
			// The tallest renderer sets y, which starts at 0; x and z stay at the root collider's
			// center.
			if (size > maxY)
				maxY = size;
		}

		reVec.y = maxY;
		
		return reVec;
	}
	
	/// <summary>
	/// Adds to root a BoxCollider that encloses the bounds of every renderer under root, root's own
	/// included; with no renderer it is the collider as added.
	/// </summary>
	static public BoxCollider GetBoundingBox(Transform root)
	{
		BoxCollider col = root.gameObject.AddComponent<BoxCollider>();
		Renderer[] rends = root.gameObject.GetComponentsInChildren<Renderer>();
		if (rends.Length == 0)
			return col;

		Bounds bounds = rends[0].bounds;
		foreach (Renderer rend in rends)
			bounds.Encapsulate(rend.bounds);

		// Center is the world bounds center minus the root's world position, and size is the world
		// bounds size.
		col.center = bounds.center - root.position;
		col.size = bounds.size;
		return col;
	}
}
