/// <summary>
/// Eight 4-byte fields totalling 32 bytes; the three DUMMY ints fill it out.
/// </summary>
public struct explosion {
	public int n;		//0
	public float posX;	//4
	public float posY;	//8
	public float dirX;	//12
	public float dirY;	//16
	public int	 DUMMY1;//20
	public int	 DUMMY2;//24
	public int	 DUMMY3;//28
}			//32
