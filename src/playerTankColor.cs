/// <summary>
/// Holds the gun and body colors as unsigned ints.
/// </summary>
public struct playerTankColor {
	public uint gunColor;
	public uint bodyColor;
}
