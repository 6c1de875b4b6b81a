/// <summary>
/// Packs three uint fields and one int, sixteen bytes of 4-byte fields.
/// </summary>
public struct pControl {
	public uint ii;
	public uint pi;
	public uint ci;
	public int  a;
}
