using UnityEngine;

public class UserData {

	//single
	private static UserData ud = new UserData();
	private UserData() {

	}
	public static UserData getInstance(){
		return ud;
	}

	/// <summary>
	/// The player's sound settings, kept in PlayerPrefs: 1 is on and 0 off, and both are on while
	/// nothing is saved.
	/// </summary>
	public int MusicSound {
		get{ return PlayerPrefs.GetInt ("MusicSound", 1); }
		set{ PlayerPrefs.SetInt ("MusicSound", value); }
	}

	public int EffectSound {
		get{ return PlayerPrefs.GetInt ("EffectSound", 1); }
		set{ PlayerPrefs.SetInt ("EffectSound", value); }
	}
}
