using UnityEngine;

public class AudioManagerScript {

	private AudioSource audioSource;

	//single
	private static AudioManagerScript ams = new AudioManagerScript();
	private AudioManagerScript() {

	}
	public static AudioManagerScript getInstance(){
		return ams;
	}

	/// <summary>
	/// ItselfAudio.Awake calls it with its own GameObject, whose AudioSource plays every sound.
	/// </summary>
	public void init(GameObject go){
		this.audioSource = go.GetComponent<AudioSource> ();
	}

	/// <summary>
	/// True plays the background track ItselfAudio.bgNum in a loop; false stops it.
	/// </summary>
	public void setBGmusic(bool isPlay){
		if (isPlay) {
			audioSource.clip = Resources.Load<AudioClip> ("bg" + ItselfAudio.bgNum);
			audioSource.loop = true;
			audioSource.Play ();
		} else {
			audioSource.Stop ();
		}
	}

	public void playButton(){
		audioSource.PlayOneShot (Resources.Load<AudioClip> ("button"));
	}
}
