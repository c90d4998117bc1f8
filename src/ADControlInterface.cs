/*
 * Shows a rest panel after idle time or when the app resumes. Awake binds this object into the
 * ADControl singleton and keeps it across scene loads. A mouse press cancels the one-shot timer,
 * and a release or an Escape or A key press restarts it for TouchTime seconds, so onShowExit fires
 * only after that long with no input. On resume the panel opens at once, unless a banner click set
 * IsTempClose, which is then cleared instead. Opening clears IsCanShowRest, so later triggers do
 * nothing until the panel's "quit" callback restores it.
 */
using UnityEngine;

public class ADControlInterface : MonoBehaviour {
	
	public GameObject panelExitInstantiate;

	private void Awake(){
		ADControl.getInstance ().init (gameObject);

		DontDestroyOnLoad (this);
	}
	void Start () {
	}

	/// <summary>
	/// Makes the next resume skip the panel once.
	/// </summary>
	public void onClickBanner(string str){
		ADControl.getInstance ().IsTempClose = true;
	}
	void Update () {
	
		if (Input.GetMouseButtonDown (0)) {
			// Stops the countdown while the button is held, so the panel can't open in the middle
			// of a touch.
			stopTimer();
		}

		if (Input.GetMouseButtonUp (0)) {
			stopTimer();
			startTimer();
		}

		if (Input.GetKeyDown (KeyCode.Escape)
		    || Input.GetKeyDown (KeyCode.A)) {
			stopTimer();
			startTimer();
		}
	}
	void OnApplicationPause(bool paused) {
		if (paused) {
		} else {
			if(ADControl.getInstance().IsCanShowRest){
				if(ADControl.getInstance().IsTempClose){
					// The skip flag is used up here, so the following resume shows the panel
					// again.
					ADControl.getInstance().IsTempClose= false;
				}else{
					stopTimer();
					
					ADControl.getInstance().IsCanShowRest = false;
					
					ADControl.getInstance().IsShow = true;

					if(ADControl.getInstance().PanelRestShowCallBack != null){
						ADControl.getInstance().PanelRestShowCallBack(true);
					}
					GameObject panelExit = Instantiate(panelExitInstantiate) as GameObject;

					// PanelExit reports "quit" without destroying itself, so this callback removes
					// the panel and reopens the gate.
					panelExit.GetComponent<PanelExit> ().initDelegate ("xiuxi", delegate(string paras) {
						if(paras.Equals("quit")){
							Destroy(panelExit);
							ADControl.getInstance().IsCanShowRest = true;
							
							ADControl.getInstance().IsShow = false;

							if(ADControl.getInstance().PanelRestShowCallBack != null){
								ADControl.getInstance().PanelRestShowCallBack(false);
							}
						}
					});
				}

			}
		}
	}

	private void startTimer(){
		if(ADControl.getInstance().TouchTime > 0){
		// Invoke refers to the method by name, so renaming onShowExit breaks both this call and
		// CancelInvoke.
		Invoke ("onShowExit", ADControl.getInstance().TouchTime);
		}
	}

	private void stopTimer(){
		CancelInvoke ("onShowExit");
	}

	private void onShowExit(){
		if (ADControl.getInstance ().IsCanShowRest) {
			ADControl.getInstance().IsCanShowRest = false;

			ADControl.getInstance().IsShow = true;

			if(ADControl.getInstance().PanelRestShowCallBack != null){
				ADControl.getInstance().PanelRestShowCallBack(true);
			}
			GameObject panelExit = Instantiate(panelExitInstantiate) as GameObject;
			
			panelExit.GetComponent<PanelExit> ().initDelegate ("xiuxi", delegate(string paras) {
				if(paras.Equals("quit")){
					Destroy(panelExit);
					ADControl.getInstance().IsCanShowRest = true;
					
					ADControl.getInstance().IsShow = false;

					if(ADControl.getInstance().PanelRestShowCallBack != null){
						ADControl.getInstance().PanelRestShowCallBack(false);
					}
				}
			});
		}
	}

}
