/// <summary>
/// Pairs an audio clip index with its playback volume.
/// </summary>
public struct soundEffectStruct {
	public int clipIndex;	//0	4
	public float volume;	//4	8
}					//8
