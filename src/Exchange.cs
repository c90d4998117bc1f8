using UnityEngine;

/// <summary>
/// The values that pages hand each other.
/// </summary>
public class Exchange {
	public static bool isShowProductIcon = false;
	public static bool HaveSave;
	// 1 when the colouring page opened the share panel, 2 the drawing page.
	public static int shareCreateBy;
	// The drawing pens' colour; red, PanelTopDraw's own default, until a pen colour is chosen.
	public static Color drawSaveColorSingleC = Color.red;
}
