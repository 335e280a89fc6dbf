/*
 * Fades the scene in from black by drawing a full-screen texture whose opacity drops from 1 to 0
 * each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeIn : MonoBehaviour
{
	public Texture2D black;

	private float alpha;

	private Vector2 screenSize;

	public virtual void Start()
	{
		alpha = 1.0f;
		screenSize = new Vector2(Screen.width, Screen.height);
	}

	public virtual void Update()
	{
		if (alpha > 0)
		{
			// Half a unit per second, so the fade lasts about two seconds.
			alpha -= Time.deltaTime * 0.5f;
		}
	}

	public virtual void DrawGUI(Event @event)
	{
		if (alpha > 0)
		{
			var oldColor = GUI.color;
			var c = oldColor;
			c.a = alpha;
			GUI.color = c;
			GUI.DrawTexture(new Rect(0, 0, screenSize.x, screenSize.y), this.black);
			// Restores the color so other GUI drawing isn't tinted.
			GUI.color = oldColor;
		}
	}

	public virtual void OnGUI()
	{
		DrawGUI(Event.current);
	}
}
