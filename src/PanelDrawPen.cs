using UnityEngine;

public class PanelDrawPen : PanelDraw {
	private PenType penType;

	public void init(PenType pt){
		penType = pt;
	}

	void onChangePen(PenType pt){
		penType = pt;
		sendPen ();
	}

	/// <summary>
	/// The chosen colour is kept, so the drawing page starts from it next time.
	/// </summary>
	void onChangeColor(Color c){
		Exchange.drawSaveColorSingleC = c;
		sendPen ();
	}

	void sendPen(){
		Messenger.Broadcast<PenType,Color,Color>("changeDrawPen",penType,Exchange.drawSaveColorSingleC,Color.white);
	}
}
