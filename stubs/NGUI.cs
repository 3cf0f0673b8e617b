// Stand-in for the NGUI user-interface package: labels, sprites and buttons, with nothing drawn.
// A click is the message OnClick, which the host sends to the button's object.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UIButton : MonoBehaviour
{
	public static UIButton current;

	public List<Action> onClick = new List<Action> ();
	public bool isEnabled = true;

	void OnClick ()
	{
		if (isEnabled) {
			current = this;
			foreach (Action handler in onClick) {
				handler ();
			}
			current = null;
		}
	}
}
