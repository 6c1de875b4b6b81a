/// <summary>
/// Player stat kinds numbered 0 for weaponForce to 5 for actionPoints.
/// </summary>
public enum playerStatNames {
	weaponForce = 0,
	aimingPrecision,
	locomotionForce,
	shield,
	heal,
	actionPoints
};
