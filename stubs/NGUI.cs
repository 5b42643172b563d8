// Stand-in for NGUI's widgets (UILabel, UISprite): nothing is drawn; they hold their text and colour so the
// host can show the screen as text.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
	public string atlasName = string.Empty;
}
