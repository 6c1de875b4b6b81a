/// <summary>
/// Lists fifteen enemy kinds, flyers, ground vehicles and turrets, so size equals 15.
/// </summary>
public enum enemyTypes {
	flyerLaser = 0,
	flyerCurve,
	flyerSuicide,
	flyerMinigunner,
	flyerBoss,
	tank,
	trike,
	threads,
	turretAimLaser,
	turretAimMinnigun,
	turretAimCurve,
	turretStaticLaser,
	turretStaticMinnigun,
	turretStaticPush,
	turretAimFlame,

	size
};
