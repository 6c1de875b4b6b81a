/// <summary>
/// Per-player tank state in twelve 4-byte fields, numbered 0 to 11 in the comments, covering the
/// gun particle range, health, energy, weapon and shield.
/// </summary>
public struct playerStats {
	public uint	 	gunFirstP; 		//0
	public uint	 	gunLastP;		//1
	public float 	tankHp;			//2
	public float 	actionPoints;	//3
	public float 	attackEnergy;	//4
	public uint	 	lastParticle;	//5
	public uint	 	firstNotActive;	//6
	public uint	 	currentProjParticle;	//7
	public int	 	currentWeapon;	//8
	public float 	tankShield;	//9
	public uint	 	bonuses;	//10
	public uint	 	hpLost;		//11
}						//12
