public class PanelDrawPic : PanelDraw {
	private string picName;

	public void init(string name){
		picName = name;
	}

	void onChangePic(string name){
		picName = name;
		Messenger.Broadcast<string>("pic",picName);
	}
}
