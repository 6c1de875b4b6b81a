/// <summary>
/// 24-byte weapon record; the offsets must match the buffer stride.
/// </summary>
public struct playerWeaponStruct {
	public int mainEffectIndex;		//0	0x0
	public int ammoRemaining;		//4	0x4
	public int apCost;				//8	0x8
	public int ammoFromBonus; 		//12	0xC
	public int shopAmmoAmount; 		//16	0x10
	public int shopAmmoCost; 		//20	0x14
}					//24
