// Stand-in for the NGUI plug-in: the labels, button messages and sprites with atlases that the game's
// UI scripts use. Nothing is drawn; text and sprite names are kept for a check to read.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

/// <summary>A click ("OnClick", as NGUI sends it) sends functionName to target, or to this object when none is set.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (enabled && !string.IsNullOrEmpty(functionName))
			(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIAtlas : MonoBehaviour
{
	public class Sprite
	{
		public string name;
	}
	public List<Sprite> spriteList = new List<Sprite>();
}

public class UISprite : MonoBehaviour
{
	public UIAtlas atlas;
	public string spriteName;
}
