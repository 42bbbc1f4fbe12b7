// Stand-in for the NGUI widget library (UIWidget, UILabel, UISprite, UITexture, UIButton, EventDelegate),
// written from what the game's scripts call. Not NGUI's code; nothing is drawn. The host delivers
// NGUI's OnClick with SendMessage("OnClick").
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int depth;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Material material;
	public Shader shader;
}

public class UIButton : MonoBehaviour { }

public class EventDelegate { }
