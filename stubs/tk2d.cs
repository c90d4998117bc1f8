// Stand-in for 2D Toolkit's sprites and text mesh: components that hold what they show; nothing is drawn.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = Color.white;
	public string spriteName { get; private set; }

	public void SetSprite(string name) => spriteName = name;
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite { }

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
}
