/// <summary>
/// Per-type template, 28 bytes with no padding; offsets are in the comments.
/// </summary>
public struct enemyTypeStruct {
	public int moveType;				//i32 0
	public int aimType;					//i32 4
	public int weaponEffect;			//i32 8
	public int destructionEffect;		//i32 12
	public int nParticles;				//i32 16
	public int weaponCooldownLength;	//i32 20
	public float moveSpeedFactor;		//f32 24
}						//28 bytes
