/*
 * Holds per-enemy runtime state: type, hit points, action points, indexes of its particles and gun
 * constraints, timers, movement and attack targets, flags, and the player it attacks.
 */
using UnityEngine;

public struct enemyStruct {
	public int typeIndex;
	public int hp;
	public int actionPoints;

	/// <summary>
	/// Particle indexes are unsigned, while the two constraint indexes below are signed ints.
	/// </summary>
	public uint centerParticleIndex;
	public uint gunParticleIndex;
	public uint leftSideParticleIndex;
	public uint rightSideParticleIndex;

	public int leftGunControlConstraintIndex;
	public int rightGunControlConstraintIndex;

	public int attackTimer;
	public int moveAimChangeTimer;
	/// <summary>
	/// These fields, with nParticles, moveSpeedFactor and weaponCooldownLength, share names and
	/// types with enemyTypeStruct.
	/// </summary>
	public int moveType;
	public int aimType;
	public int weaponEffect;
	public int destructionEffect;
	public int nParticles;

	public Vector2 randomMoveVector;
	public Vector2 moveDestination;
	public Vector2 attackDestination;
	public int attackAttemptTimer;

	public uint flags;

	public float moveSpeedFactor;
	public int weaponCooldownLength;
	public float attackForce;
	public int playerToAttack;
}
