using UnityEngine;

public class PanelDrawBG : PanelDraw {
	// 1 is a plain colour, 2 a picture.
	private int bgType;

	public void init(int t){
		bgType = t;
	}

	void onChangePure(Color c){
		bgType = 1;
		Messenger.Broadcast<int,Color,string>("bg",bgType,c,string.Empty);
	}

	void onChangeStatic(string id){
		bgType = 2;
		Messenger.Broadcast<int,Color,string>("bg",bgType,Color.white,id);
	}
}
