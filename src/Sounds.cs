/*
 * Plays sound effects at one shared Volume, read in Awake from "SoundValue" (0.5 when unset). The
 * volume is applied to each source right before it plays, so a changed Volume counts from the next
 * sound.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
	public static Sounds instance;
	public float Volume;
	public AudioSource StrzalSound;
	public AudioSource BuSound;
	public AudioSource GolSound;
	public AudioSource TargetHitSound;

	void Awake()
	{
		instance = this;
		Volume = PlayerPrefs.GetFloat("SoundValue", 0.5f);
	}

	public void PlayStrzalSound()
	{
		Play(StrzalSound);
	}

	public void PlayBuSound()
	{
		Play(BuSound);
	}

	public void PlayGolSound()
	{
		Play(GolSound);
	}

	public void PlayTargetHitSound()
	{
		Play(TargetHitSound);
	}

	void Play(AudioSource source)
	{
		source.volume = Volume;
		source.Play();
	}
}
