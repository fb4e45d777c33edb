/*
 * Keeps the first instance in a static field and destroys any later duplicate's object; the button
 * clip plays through the AudioSource on the same object.
 */
using UnityEngine;

public class UIAudioManager : MonoBehaviour
{
	public static UIAudioManager instance = null;
	public AudioClip buttonClip;

	void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
		DontDestroyOnLoad(gameObject);
	}

	public void PlayButtonSound() { audio.PlayOneShot(buttonClip); }
}
