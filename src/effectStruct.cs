/*
 * Describes one effect as plain data: projectile count and angles, velocity type, impact event,
 * and the damage, heat and push radii and amounts with a player damage factor.
 */
using UnityEngine;

public struct effectStruct {
	public int type;
	public float angleOffset;
	public int numberOfProjectiles; 
	public float dAngle;
	public int effect;
	public int velType;
	public float penetrationCost;
	public int projImpactEvent;
	public float damageRadius;
	public float damageAmount;
	public float heatRadius;
	public float heatAmount;
	public float pushRadius;
	public float pushAmount;
	public int pushType;
	public float playerDamageFactor;

	public int e1;
	public int e2;
	public int e3;
	public int e4;

}
