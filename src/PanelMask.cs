using UnityEngine;

public class PanelMask {

	//single
	private static PanelMask pm = new PanelMask();
	private PanelMask() {

	}
	public static PanelMask getInstance(){
		return pm;
	}

	/// <summary>
	/// Hides every object tagged "mask" in the running scene.
	/// </summary>
	public void unMaskAll(){
		foreach (GameObject mask in GameObject.FindGameObjectsWithTag ("mask")) {
			mask.SetActive (false);
		}
	}
}
