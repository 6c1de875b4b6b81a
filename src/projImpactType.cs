/// <summary>
/// Projectile impact kinds: impact 0, fall 1, immediate 2.
/// </summary>
public enum projImpactType {
	impact = 0,
	fall,
	immediate
};
