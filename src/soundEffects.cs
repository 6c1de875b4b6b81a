/*
 * Keeps static tables that map sound-effect numbers to loaded audio clips, and plays those clips
 * through two camera-attached AudioSources, one for one-shot effects and one for looping music.
 * staticInit must run first: it finds both sources, loads the clips through initClips and fills
 * the effect-to-clip table, which playSound then reads. Music is started by playMusic and stopped
 * by stopMusic, but its volume is applied only in update. update must therefore run every frame to
 * fade the music in or out and to stop the source once it has faded. Volumes are shaped in
 * decibels and converted back with dBToLinear.
 */
using UnityEngine;
using UnityEngine.UI;

public class soundEffects : MonoBehaviour
{
	//general audio:
	public static AudioSource audioSource;
	public static AudioSource musicSource;
	/// <summary>
	/// Indexed by effect number; clipIndex -1 marks an effect that plays nothing.
	/// </summary>
	public static soundEffectStruct[] soundEffectsArray;
	public static AudioClip[] clips;

	public static bool musicIsPlaying;
	/// <summary>
	/// Fade level from 0 (silent) to 1 (full), moved by update toward the state of musicIsPlaying.
	/// </summary>
	public static float temporaryVolume;

	/// <summary>
	/// Needs Camera.main to carry an AudioSource and a child named "musicHolder" with its own
	/// AudioSource; otherwise the lookups below fail.
	/// </summary>
	public static void staticInit()
	{
		audioSource = Camera.main.GetComponent<AudioSource>();

		musicSource = Camera.main.gameObject.transform.Find("musicHolder").GetComponent<AudioSource>();
		musicSource.loop = true;

		musicIsPlaying = false;
		temporaryVolume = 0.0f;

		// Both tables are sized from the enum's size member, so adding an enum entry grows the
		// arrays without further changes here.
		soundEffectsArray = new soundEffectStruct[(int)effectTypes.size];
		clips = new AudioClip[(int)clipNames.size];

		// The clips array must exist before this call, because initClips writes into it by index.
		initClips();
		// Every effect starts silent at full volume; only the entries set below get a clip.
		for(int i = 0; i < soundEffectsArray.Length; i++)
		{
			soundEffectsArray[i].clipIndex = -1;
			soundEffectsArray[i].volume = 1.0f;
		}

		soundEffectsArray[6].clipIndex = 0;
		soundEffectsArray[7].clipIndex = 1;

		soundEffectsArray[0].clipIndex = 2;
		soundEffectsArray[1].clipIndex = 3;
		soundEffectsArray[2].clipIndex = 4;
		soundEffectsArray[3].clipIndex = 5;
		soundEffectsArray[4].clipIndex = 6;
		soundEffectsArray[5].clipIndex = 7;

		soundEffectsArray[8].clipIndex = 8;
		soundEffectsArray[9].clipIndex = 9;

		soundEffectsArray[10].clipIndex = 10;
		soundEffectsArray[11].clipIndex = 11;

		soundEffectsArray[12].clipIndex = 12;
		soundEffectsArray[13].clipIndex = 13;

		soundEffectsArray[14].clipIndex = 14;
		// Several effects share one clip, e.g. effects 13, 16 and 19 all play clip 13, and effects
		// 29, 42 and 68 to 70 all reuse clip 2.
		soundEffectsArray[16].clipIndex = 13;
		soundEffectsArray[15].clipIndex = 15;

		soundEffectsArray[17].clipIndex = 16;
		soundEffectsArray[19].clipIndex = 13;
		soundEffectsArray[18].clipIndex = 15;

		soundEffectsArray[20].clipIndex = 16;
		soundEffectsArray[21].clipIndex = 17;

		soundEffectsArray[23].clipIndex = 18;
		soundEffectsArray[25].clipIndex = 19;
		soundEffectsArray[27].clipIndex = 20;

		soundEffectsArray[28].clipIndex = 14;
		soundEffectsArray[29].clipIndex = 2;

		soundEffectsArray[30].clipIndex = 21;

		soundEffectsArray[34].clipIndex = 22;

		soundEffectsArray[37].clipIndex = 23;
		soundEffectsArray[39].clipIndex = 24;

		soundEffectsArray[42].clipIndex = 2;
		soundEffectsArray[43].clipIndex = 21;

		soundEffectsArray[46].clipIndex = 25;

		soundEffectsArray[48].clipIndex = 23;

		soundEffectsArray[50].clipIndex = 24;

		soundEffectsArray[53].clipIndex = 26;
		soundEffectsArray[54].clipIndex = 27;

		soundEffectsArray[55].clipIndex = 28;

		soundEffectsArray[57].clipIndex = 29;

		soundEffectsArray[59].clipIndex = 30;

		soundEffectsArray[61].clipIndex = 31;

		soundEffectsArray[63].clipIndex = 32;
		soundEffectsArray[67].clipIndex = 33;

		soundEffectsArray[68].clipIndex = 2;
		soundEffectsArray[69].clipIndex = 2;
		soundEffectsArray[70].clipIndex = 2;

		soundEffectsArray[71].clipIndex = 11;
		soundEffectsArray[72].clipIndex = 31;
		soundEffectsArray[74].clipIndex = 30;
		soundEffectsArray[84].clipIndex = 35;

		soundEffectsArray[82].clipIndex = 5;
		soundEffectsArray[80].clipIndex = 11;
		soundEffectsArray[78].clipIndex = 36;

		soundEffectsArray[101].clipIndex = 0;
		soundEffectsArray[102].clipIndex = 1;

		soundEffectsArray[105].clipIndex = 2;
		soundEffectsArray[106].clipIndex = 3;

		soundEffectsArray[96].clipIndex = 18;

		soundEffectsArray[107].clipIndex = 19;

		soundEffectsArray[135].clipIndex = 38;

		soundEffectsArray[100].clipIndex = 7;
	}

	/// <summary>
	/// Fills fixed slots of clips from Resources paths; the slot numbers are what soundEffectsArray
	/// and playSoundByIndex refer to, so moving a load changes which sound those callers hear.
	/// </summary>
	public static void initClips()
	{
		clips[0] = Resources.Load<AudioClip>("Sounds/Launch/minnigunLaunch");
		clips[1] = Resources.Load<AudioClip>("Sounds/Impact/minnigunImpact");

		clips[2] = Resources.Load<AudioClip>("Sounds/Launch/artSmallLaunch");
		clips[3] = Resources.Load<AudioClip>("Sounds/Impact/explSmall");
		clips[4] = Resources.Load<AudioClip>("Sounds/Launch/artMedLaunch");
		clips[5] = Resources.Load<AudioClip>("Sounds/Impact/explMed");
		clips[6] = Resources.Load<AudioClip>("Sounds/Launch/artBigLaunch");
		clips[7] = Resources.Load<AudioClip>("Sounds/Impact/explBig");

		clips[8] = Resources.Load<AudioClip>("Sounds/Launch/shotgunLaunch");
		clips[9] = Resources.Load<AudioClip>("Sounds/Impact/minnigunImpact");

		clips[10] = Resources.Load<AudioClip>("Sounds/Launch/tripleLaunch");
		clips[11] = Resources.Load<AudioClip>("Sounds/Impact/explSmall2");

		clips[12] = Resources.Load<AudioClip>("Sounds/Launch/apocLaunch");
		clips[13] = Resources.Load<AudioClip>("Sounds/Launch/apocLaunchSecond");
		clips[14] = Resources.Load<AudioClip>("Sounds/Impact/apocImpact");

		clips[15] = Resources.Load<AudioClip>("Sounds/Launch/splitLaunch");
		clips[16] = Resources.Load<AudioClip>("Sounds/Impact/explSmall3");

		clips[17] = Resources.Load<AudioClip>("Sounds/Launch/laserLaunch");

		clips[18] = Resources.Load<AudioClip>("Sounds/Launch/plasmaLaunch");

		clips[19] = Resources.Load<AudioClip>("Sounds/Launch/launch1");

		clips[20] = Resources.Load<AudioClip>("Sounds/Launch/lavaLaunch");

		clips[21] = Resources.Load<AudioClip>("Sounds/Impact/digBombImpact");

		clips[22] = Resources.Load<AudioClip>("Sounds/Launch/fanLaunch");

		clips[23] = Resources.Load<AudioClip>("Sounds/Launch/launchNuke");
		clips[24] = Resources.Load<AudioClip>("Sounds/Impact/explHuge");

		clips[25] = Resources.Load<AudioClip>("Sounds/Launch/flamethrowerLaunch");

		clips[26] = Resources.Load<AudioClip>("Sounds/Launch/launch0");
		clips[27] = Resources.Load<AudioClip>("Sounds/Impact/impulseImpact");

		clips[28] = Resources.Load<AudioClip>("Sounds/Launch/digLaunch");
		clips[29] = Resources.Load<AudioClip>("Sounds/Launch/undigLaunch");

		clips[30] = Resources.Load<AudioClip>("Sounds/Launch/mountainDestroyerLaunch");

		clips[31] = Resources.Load<AudioClip>("Sounds/Launch/launch4");

		clips[32] = Resources.Load<AudioClip>("Sounds/Impact/explHuge");

		clips[33] = Resources.Load<AudioClip>("Sounds/Launch/launch5");

		clips[35] = Resources.Load<AudioClip>("Sounds/Impact/impactMedBig");

		clips[36] = Resources.Load<AudioClip>("Sounds/bonusPickup");
		clips[37] = Resources.Load<AudioClip>("Sounds/guiButtonClick");
		clips[38] = Resources.Load<AudioClip>("Sounds/Impact/explMoab");
		clips[39] = Resources.Load<AudioClip>("Sounds/changeWeapon");
		clips[40] = Resources.Load<AudioClip>("Sounds/buyWeapon");

		//music
		clips[41] = Resources.Load<AudioClip>("Music/mainTheme");
	}


	/// <summary>
	/// Plays an effect's mapped clip with a small random loudness change so that repeats do not
	/// sound identical; unmapped effects stay silent.
	/// </summary>
	public static void playSound(int effectIndex)
	{
		if(soundEffectsArray[effectIndex].clipIndex >= 0)
		{
			// Random.Range(0.94,1) gives an attenuation between 0 and -6 dB. For example, 0.97
			// gives -3 dB, and dBToLinear turns that into about 0.708 times the options sound
			// volume.
			audioSource.PlayOneShot(clips[soundEffectsArray[effectIndex].clipIndex], camMaster.optionsValues.soundVolume*dBToLinear(-100.0f*(1.0f-Random.Range(0.94f,1.0f))));
		}
	}
	/// <summary>
	/// Plays a clip by its slot directly at the options volume with no random change; indices
	/// outside the clip table are ignored.
	/// </summary>
	public static void playSoundByIndex(int clipIndex)
	{
		if(clipIndex >= 0 && clipIndex < (int)clipNames.size)
		{
			audioSource.PlayOneShot(clips[clipIndex], camMaster.optionsValues.soundVolume);
		}
	}

	public static void playButtonClick()
	{
		playSoundByIndex((int)clipNames.buttonClick);
	}

	/// <summary>
	/// Each frame the fade level moves 0.5 per second, so a full fade in or out takes about two
	/// seconds.
	/// </summary>
	public static void update()
	{
		if(musicIsPlaying)
		{
			// Mathf.Min caps the level at 1 so the increase does not overshoot.
			if(temporaryVolume < 1.0f)
				temporaryVolume = Mathf.Min(temporaryVolume + 0.5f*Time.deltaTime, 1.0f);
		}
		else
		{
			// The level may drop a little below 0 here. On the next frame the else branch then
			// stops the source, and dBToLinear already returns 0 for any value at or below -100
			// dB.
			if(temporaryVolume > 0.0f)
				temporaryVolume -= 0.5f*Time.deltaTime;
			else
			{
				if(musicSource.isPlaying)
					musicSource.Stop();
			}
		}

		// The fade level is mapped onto a 100 dB range rather than scaled linearly. At 0 it gives
		// -100 dB, which is silence; at 0.5 it gives -50 dB, about 0.003; at 1 it gives 0 dB,
		// which is the full music volume.
		musicSource.volume = camMaster.optionsValues.musicVolume * dBToLinear(-100.0f*(1.0f-temporaryVolume));
	}

	/// <summary>
	/// Restarts the source with the new clip but keeps temporaryVolume, so a first call fades in
	/// from silence while a switch between tracks starts at the current level.
	/// </summary>
	public static void playMusic(int clipIndex)
	{
		if(clipIndex >= 0 && clipIndex < (int)clipNames.size)
		{
			musicIsPlaying = true;

			if(musicSource.isPlaying)
				musicSource.Stop();

			musicSource.clip = clips[clipIndex];
			musicSource.Play();
		}
	}
	/// <summary>
	/// Only clears the flag; update fades the music out and then stops the source.
	/// </summary>
	public static void stopMusic()
	{
		musicIsPlaying = false;
	}

	/// <summary>
	/// Converts amplitude to decibels as 20·log10. For example, 0.5 gives about -6.02. A value of 0
	/// maps to the same -100 dB floor that dBToLinear treats as silence.
	/// </summary>
	public static float linearTodB(float linearVolume)
	{
		if(linearVolume == 0.0f)
			return -100.0f;

		return (20.0f * Mathf.Log10(linearVolume));
	}

	/// <summary>
	/// Inverse of linearTodB: 10^(dB/20). For example, -20 dB gives 0.1, and anything at or below
	/// -100 dB is clamped to exactly 0.
	/// </summary>
	public static float dBToLinear(float dBVolume)
	{
		if(dBVolume <= -100.0f)
			return 0.0f;
		else
			return Mathf.Pow(10.0f, dBVolume/20.0f);
	}
}
