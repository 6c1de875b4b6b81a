/*
 * Describes one link between particles p1 and p2, with their coordinates, curve lengths and
 * timing, height range, push force, stretch and hit-point values.
 */
using UnityEngine;

public struct levelConstraint {
	public int								p1;
	public int								p2;
	public Vector2							p1coords;
	public Vector2							p2coords;

	public uint						lengthCurve1;
	public uint						lengthCurve2;
	public uint						lengthCurve3;
	public uint						lengthCurve4;
	
	public uint						curveTimeLength;
	public Vector2					curveHeightRange;

	public float					currentDistance;
	public float					pushForce;
	public float					safeStretchFactor;

	public float					hpLoosing;
	public float					hp;
	/// <summary>
	/// Stored as a uint rather than a bool.
	/// </summary>
	public uint						active;
	public uint						DUMMY1;
};
