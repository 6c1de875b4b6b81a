/// <summary>
/// Indexes atmospheric emitters; the trailing size member equals their count, here one.
/// </summary>
public enum atmosphericEmitterNames {
	snow = 0,
	size
}
