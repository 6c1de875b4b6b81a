/*
 * Per-level setup: texture and constraint resource names, player positions, enemy and bonus
 * placements, weapons, emitter index and bonus levels.
 */
using UnityEngine;

public struct levelStruct {
	public string levelTextureName;
	public string levelBGTextureName;
	public string levelConstraintsBinaryName;
	public Vector2[] playerPositions;
	public Vector3 keyLevelConstraints;
	public Vector4[] enemies;
	public int nBonuses;
	public Vector3[] bonuses;
	public bool hotSeat;
	public Vector2[] singleplayerWeapons;
	public int atmosphericEmitterIndex;
	public Vector4 playerBonusLevels;
}
