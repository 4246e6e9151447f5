/// <summary>
/// Font size type.
/// </summary>
public enum FontSizeType
{
	/// <summary>
	/// Each value equals the number in its name, so (int)Font14 is 14; None is 0.
	/// </summary>
	None = 0,
	Font12 = 12,
	Font14 = 14,
	Font24 = 24,
}
