using UnityEngine;

public class ItselfAudio :MonoBehaviour
{
	// The background track, 1 through 8; HomeControl picks it.
	public static int bgNum = 1;

	private void Awake()
	{
		AudioManagerScript.getInstance().init(gameObject);
	}

	void Start()
	{
		// The music keeps playing across scene loads.
		DontDestroyOnLoad(this);
	}
}
