/*
 * Plays the assigned clip on this object's AudioSource when it starts, and lets other scripts stop
 * it or change its volume.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour {
	
	AudioSource _AudioSource;
	public AudioClip _AudioClip;

	// Use this for initialization
	void Start () {
		_AudioSource = GetComponent<AudioSource> ();
		_AudioSource.clip = _AudioClip;
		_AudioSource.Play ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void stop(){
		_AudioSource.Stop ();
	}

	public void setVolumen(float vol){
		_AudioSource.volume = vol;
	}

}
