/// <summary>
/// LoadStarted is true while a scene load is in progress.
/// </summary>
public static class SceneLoadFunctions
{
	public static bool LoadStarted = false;
}
