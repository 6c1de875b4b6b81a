/// <summary>
/// Fixed 32-byte layout; the offsets in the comments must match any buffer that reads it.
/// </summary>
public struct effectsToExecuteStruct {
	public int effectN;		//i32 0
	public float posX;		//f32 4
	public float posY;		//f32 8
	public float dirX;		//f32 12
	public float dirY;		//f32 16 
	public float force;		//f32 20
	/// <summary>
	/// Padding so the struct reaches 32 bytes.
	/// </summary>
	public int DUMMY1;		//i32 24
	public int DUMMY2;		//i32 28
}				//32 bytes
