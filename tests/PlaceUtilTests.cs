/*
 * Checks GameobjectPlaceUtil: reparenting, applying a layer or active flag through a whole tree,
 * depth-first child search, two time formats, and sizes taken from renderer bounds.
 */
using UnityEngine;
using Xunit;

public class PlaceUtilTests : GameTest
{
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Drawn(GameObject parent, string name, Vector3 center, Vector3 size)
	{
		// Gives the new child a renderer with the given bounds, which is what the size helpers
		// measure.
		GameObject go = Child(parent, name);
		go.AddComponent<Renderer>().bounds = new Bounds(center, size);
		return go;
	}

	[Fact]
	public void AddChildMovesUnderTheParent()
	{
		GameObject parent = new GameObject("parent");
		GameObject child = new GameObject("child");
		child.transform.localScale = new Vector3(2, 2, 2);
		child.transform.localRotation = new Quaternion();

		// Without a position, only the rotation is reset and the scale of 2 is kept; with a
		// position, the scale becomes one, the position is set and the child leaves its old
		// parent.
		GameobjectPlaceUtil.AddChild(parent, child);
		Assert.Same(parent.transform, child.transform.parent);
		Assert.Equal(Quaternion.identity, child.transform.localRotation);
		Assert.Equal(new Vector3(2, 2, 2), child.transform.localScale);

		GameObject other = new GameObject("other");
		GameobjectPlaceUtil.AddChild(other, child, new Vector3(1, 2, 3));
		Assert.Equal(0, parent.transform.GetChildCount());
		Assert.Same(child.transform, other.transform.GetChild(0));
		Assert.Equal(Vector3.one, child.transform.localScale);
		Assert.Equal(new Vector3(1, 2, 3), child.transform.localPosition);
	}

	[Fact]
	public void LayerAndActiveFlagReachTheWholeTree()
	{
		GameObject root = new GameObject("root");
		GameObject leaf = Child(Child(root, "a"), "b");

		GameobjectPlaceUtil.SetLayerRecursively(root.transform, 8);
		GameobjectPlaceUtil.SetActiveRecursively(root.transform, false);

		Assert.Equal(8, leaf.layer);
		Assert.False(leaf.active || root.active);
		GameobjectPlaceUtil.SetActiveRecursively(root.transform, true);
		Assert.True(leaf.active);
	}

	[Fact]
	public void FindChildGivesTheFirstMatchDepthFirstAndNeverTheRoot()
	{
		GameObject root = new GameObject("target");
		GameObject deep = Child(Child(root, "a"), "target");
		GameObject later = Child(root, "target");
		deep.tag = "Player";
		later.tag = "Player";

		// The root is named target but is never returned, and deep wins over later because the
		// subtree under a is searched before the next sibling.
		Assert.Same(deep.transform, GameobjectPlaceUtil.FindChildRecursively(root.transform, "target"));
		Assert.Same(deep.transform, GameobjectPlaceUtil.FindChildRecursivelyByTag(root.transform, "Player"));
		Assert.Null(GameobjectPlaceUtil.FindChildRecursively(later.transform, "target"));
		Assert.Null(GameobjectPlaceUtil.FindChildRecursivelyByTag(root.transform, "Enemy"));
	}

	[Theory]
	[InlineData(0, "instantly")]
	[InlineData(90061, "1d 1h 1m 1s")]
	[InlineData(3605, " 1h 5s")]
	[InlineData(60, " 1m")]
	[InlineData(2592061, " 1m 1s")]
	public void DayTimeString(int ticks, string text)
	{
		// 90061 is 86400 + 3600 + 60 + 1, one of each unit; units that are zero are left out, and
		// without a day part the text starts with a space.
		Assert.Equal(text, GameobjectPlaceUtil.CalcDayTimeString(ticks));
	}

	[Theory]
	[InlineData(0, "")]
	[InlineData(65, "1:05")]
	[InlineData(45, "0:45")]
	[InlineData(3600, "1:0:00")]
	[InlineData(90061, "1:1:1:01")]
	[InlineData(86412, "1:0:12")]
	public void ClockString(int ticks, string text)
	{
		// Units are joined with colons and only the seconds are padded to two digits: 65 gives
		// 1:05 and 90061 gives 1:1:1:01, while zero gives empty text.
		Assert.Equal(text, GameobjectPlaceUtil.CalcDayTimeString2(ticks));
	}

	[Fact]
	public void TopOfRenderersUnderTheRootCollider()
	{
		GameObject root = new GameObject("root");
		Drawn(root, "small", Vector3.zero, new Vector3(1, 3, 1));
		GameObject tall = Drawn(root, "tall", Vector3.zero, new Vector3(1, 5, 1));
		BoxCollider rootCol = root.AddComponent<BoxCollider>();
		rootCol.center = new Vector3(1, 2, 3);

		// The tall renderer's bounds are 5 high against the small one's 3, so 5 is the y, and the
		// root collider's center gives x and z.
		Assert.Equal(5f, GameobjectPlaceUtil.RefTopCenter(tall));
		Assert.Null(tall.GetComponent<BoxCollider>());
		Assert.Equal(new Vector3(1, 5, 3), GameobjectPlaceUtil.RefTopCenterFromRoot(root, rootCol));
	}

	[Fact]
	public void BoundingBoxEnclosesEveryRendererUnderTheRoot()
	{
		GameObject root = new GameObject("root");
		root.transform.localPosition = new Vector3(1, 0, 0);
		Drawn(root, "a", Vector3.zero, new Vector3(2, 2, 2));
		Drawn(Child(root, "b"), "c", new Vector3(4, 1, 0), new Vector3(2, 2, 2));

		BoxCollider box = GameobjectPlaceUtil.GetBoundingBox(root.transform);

		Assert.Same(box, root.GetComponent<BoxCollider>());
		// The bounds run from x -1 to 5, y -1 to 2 and z -1 to 1, giving size (6, 3, 2) and world
		// center (2, 0.5, 0); the root sits at x 1, so the collider's local center is (1, 0.5, 0).
		Assert.Equal(new Vector3(1, 0.5f, 0), box.center);
		Assert.Equal(new Vector3(6, 3, 2), box.size);
	}
}
