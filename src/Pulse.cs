/*
 * Scales a GUITexture's pixel inset toward a pulsed size each frame while isPulse is set, then
 * restores the plain scaled size on disable. Width and height ease separately toward texture size
 * times uniformScale times pulseAmount.
 */
using UnityEngine;

[System.Serializable]
public class Pulse : MonoBehaviour {
	public int texturePixelWidth;
	public int texturePixelHeight;

	public float uniformScale;

	public float positionONScreenX;
	public float positionONScreenY;

	public float lowPassFilter;
	public float pulseAmount;

	public bool isPulse;

	private float aspectRatio;

	public void Start () {
	}

	public void Update () {
		if (isPulse) {
			// Rect is a struct, so the inset is copied, edited and assigned back.
			Rect inset = gameObject.guiTexture.pixelInset;
			// Lerp clamps lowPassFilter to 0..1, e.g. width 64, uniformScale 1, pulseAmount 1.5,
			// filter 0.1 gives 64+0.1*(96-64)=67.2.
			inset.width = Mathf.Lerp(gameObject.guiTexture.pixelInset.width, texturePixelWidth * uniformScale * pulseAmount, lowPassFilter);
			gameObject.guiTexture.pixelInset = inset;
			inset = gameObject.guiTexture.pixelInset;
			inset.height = Mathf.Lerp(gameObject.guiTexture.pixelInset.height, texturePixelHeight * uniformScale * pulseAmount, lowPassFilter);
			gameObject.guiTexture.pixelInset = inset;
		}
	}

	public void OnDisable () {
		Rect inset = gameObject.guiTexture.pixelInset;
		// Drops pulseAmount.
		inset.width = texturePixelWidth * uniformScale;
		gameObject.guiTexture.pixelInset = inset;
		inset = gameObject.guiTexture.pixelInset;
		inset.height = texturePixelHeight * uniformScale;
		gameObject.guiTexture.pixelInset = inset;
	}
}
