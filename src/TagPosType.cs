/// <summary>
/// Tag position.
/// </summary>
public enum TagPosType
{
	/// <summary>
	/// None comes first and is 0, so a default value is None, not TOP.
	/// </summary>
	None,
	TOP,			// refers to the top
	LEFT,			// refers to the left side
	RIGHT,			// refers to the right side
    BOTTOM,			// refers to the bottom
    TOP_LEFT,
    TOP_RIGHT,
	BOTTOM_LEFT,
	BOTTOM_RIGHT,
}
