/// <summary>
/// Per-material physics parameters: push factors, link breaking, tint colors with factors, decay
/// and thresholds for impulse, heat and damage, and energy dissipation.
/// </summary>
public struct particleTypePhysics {
	public float tLinkDown;
	public float forcePushFactorHard;
	public float forcePushFactorSoft;
	public float linkBreakDamageThreshold;
	public float velImpShareFactor;
	public uint tTint;
	public float tTintFactor;
	public uint dTint;
	public float dTintFactor;
	public uint burntTint;
	public float burntTintFactor;
	public float attractRepulseDecayFactor;
	public float dvThreshold;
	public float hpImpulseDecay ;
	public float heatThreshold;
	public float heatDecay;
	public float damageReactionFactor;
	public float pullDamageReactionFactor;
	public float denseBasedEnergyDissipation;
	/// <summary>
	/// Brings the struct to twenty 4-byte fields, 80 bytes.
	/// </summary>
	public uint DUMMY3;
}
