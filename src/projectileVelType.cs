/// <summary>
/// Velocity choices 0 to 8: inherit, max, small, med, big, their absolute variants, and
/// absoluteZero.
/// </summary>
public enum projectileVelType {
	inherit = 0,
	max,
	small,
	med,
	big,
	absoluteSmall,
	absoluteMed,
	absoluteBig,
	absoluteZero
};
