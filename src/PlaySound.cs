/*
 * Plays one-shot audio clips at a world position, but only while the shared
 * StringValues.SoundEnable flag is true; all four methods run the same check and call.
 */
using UnityEngine;

public class PlaySound  {
	public PlaySound()
	{
		}
	

	public  void PlaySwapeSound(AudioClip clip,Vector3 position)
	{
		// The flag is read on each call, so toggling it affects the next sound.
		if (StringValues.SoundEnable) 
		{ 
			AudioSource.PlayClipAtPoint (clip, position);
		}
	}
	
 	public void PlayWinSound(AudioClip clip,Vector3 position)
	{
		if (StringValues.SoundEnable) 
		{ 
			AudioSource.PlayClipAtPoint (clip, position);
		}
	}
	
	public void PlayWordOKSound(AudioClip clip,Vector3 position)
	{
		if (StringValues.SoundEnable) 
		{ 
			AudioSource.PlayClipAtPoint (clip, position);
		}
	}
public void PlayWrongSound(AudioClip clip,Vector3 position)
{
		if (StringValues.SoundEnable) 
		{ 
	AudioSource.PlayClipAtPoint (clip, position);
		}

}

}
