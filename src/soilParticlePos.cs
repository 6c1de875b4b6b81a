/// <summary>
/// 48-byte position record; the velocity fields are ints.
/// </summary>
public struct soilParticlePos {
	public float x;				//0	0x0
	public float y;				//4	0x4
	public int vx;				//8	0x8
	public int vy;				//12	0xC
	/// <summary>
	/// c1 to c6 are six uint slots.
	/// </summary>
	public uint c1;				//16	0x10
	public uint c2;				//20	0x14
	public uint c3;				//24	0x18
	public uint c4;				//28	0x1C
	public uint c5;				//32	0x20
	public uint c6;				//36	0x24
	public int dvx;				//40	0x28
	public int dvy;				//44	0x2C
}				//48
