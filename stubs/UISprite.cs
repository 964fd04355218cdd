// Stand-in for NGUI's UISprite: only the sprite's name, which the scripts set. Nothing is drawn.
using UnityEngine;

public class UISprite : Component {
	public string spriteName;
}
