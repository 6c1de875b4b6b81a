/// <summary>
/// Particle materials numbered 0 for rock to 9 for expl, so size is 10.
/// </summary>
public enum particleTypes {
	rock,
	dirt,
	ice,
	snow,
	metal,
	jelly,
	sand,
	wood,
	tank,
	expl,

	size
};
