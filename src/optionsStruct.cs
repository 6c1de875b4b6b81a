/// <summary>
/// Holds the sound and music volume settings as floats.
/// </summary>
public struct optionsStruct {
	public float soundVolume;
	public float musicVolume;
}
