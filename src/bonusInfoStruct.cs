/// <summary>
/// Holds a bonus's effect numbers for pickup, destruction and periodic triggers, plus its ammo unit
/// count.
/// </summary>
public struct bonusInfoStruct {
	public int effectOnPickup;
	public int effectOnDestroy;
	public int effectPeriodic;
	public int numberOfAmmoUnits;
}
