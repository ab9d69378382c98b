/*
 * Plays testdriveClip at 0.2 volume on the AudioSource of the object named BackgroundMusicObjName
 * while this component is enabled, and switches that source back to bgClip at full volume when it
 * is disabled.
 */
using UnityEngine;

public class BackgroundSoundController : MonoBehaviour {
	public AudioClip testdriveClip;
	public AudioClip bgClip;
	public string BackgroundMusicObjName;

	void OnEnable(){
		// A null clip leaves the source untouched, so the music playing before this component was
		// enabled keeps going.
		if(testdriveClip != null) {
			GameObject.Find(BackgroundMusicObjName).GetComponent<AudioSource> ().clip = testdriveClip;
			GameObject.Find(BackgroundMusicObjName).GetComponent<AudioSource> ().volume = 0.2f;
			GameObject.Find(BackgroundMusicObjName).GetComponent<AudioSource> ().Play();
		}
	}

	void OnDisable(){
		if(bgClip != null) {
			GameObject.Find(BackgroundMusicObjName).GetComponent<AudioSource> ().clip = bgClip;
			GameObject.Find(BackgroundMusicObjName).GetComponent<AudioSource> ().volume = 1f;
			GameObject.Find(BackgroundMusicObjName).GetComponent<AudioSource> ().Play();
		}
	}
}
