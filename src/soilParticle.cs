/// <summary>
/// 48-byte particle state; the offsets must match the buffer stride.
/// </summary>
public struct soilParticle {
	public uint color;			//0	0x0
	public uint type;			//4	0x4
	public uint tankPart;		//8	0x8
	public int hp;				//12	0xC
	public int explVariation;	//16	0x10
	/// <summary>
	/// ddvx and ddvy are ints, not floats, so they are stored in fixed point.
	/// </summary>
	public int ddvx;			//20	0x14
	public int ddvy;			//24	0x18
	public float t;				//28	0x1C
	public int physicsType; 	//32	0x20
	public float burntGrade;	//36	0x24
	public int enemyIndex;		//40	0x28
	public int hpLost;			//44	0x2C
}				//48
