/*
 * Builds single GUI and lighting components on bare GameObjects and checks what they draw or set
 * once frames run: FadeIn's overlay alpha over time, Pulse's scaled pixel inset, UIViewport's
 * camera rect and DayToNight's lights and render settings.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : SceneTest
{
	[Fact]
	public void FadeInDrawsBlackFadingToNothingOverTwoSeconds ()
	{
		new GameObject ("Fade").AddComponent<FadeIn> ().black = new Texture2D (1, 1) { name = "black" };
		// GUI.color is set to red so the test can check FadeIn restores the colour it found after
		// drawing.
		GUI.color = new Color (1, 0, 0, 1);

		EngineHost.Frame ();
		// Alpha goes from 0.99 after one frame to 0.49 a second later, about 0.5 a second, and
		// nothing is drawn after a further second.
		Assert.Equal (new[] { "black at alpha 0.99" }, EngineHost.ScreenText);
		EngineHost.Run (1);
		Assert.Equal (new[] { "black at alpha 0.49" }, EngineHost.ScreenText);
		Assert.Equal (new Color (1, 0, 0, 1), GUI.color);
		EngineHost.Run (1);
		Assert.Empty (EngineHost.ScreenText);
	}

	[Fact]
	public void PulseClosesOnThePulsedSizeAndReturnsToTheBaseWhenDisabled ()
	{
		GameObject icon = new GameObject ("Icon");
		GUITexture texture = icon.AddComponent<GUITexture> ();
		texture.pixelInset = new Rect (10, 20, 100, 50);
		Pulse pulse = icon.AddComponent<Pulse> ();
		pulse.texturePixelWidth = 50;
		pulse.texturePixelHeight = 25;
		pulse.uniformScale = 2;
		pulse.pulseAmount = 1.5f;
		pulse.lowPassFilter = 0.5f;
		pulse.isPulse = true;

		EngineHost.Frame ();
		// 125 x 62.5 is halfway between the 100 x 50 base (50 x 25 times uniformScale 2) and 1.5
		// times that base, matching a lowPassFilter of 0.5; position stays at 10, 20.
		Assert.Equal (new Rect (10, 20, 125, 62.5f), texture.pixelInset);
		pulse.enabled = false;
		// Disabling restores the base inset at once, with no frame run.
		Assert.Equal (new Rect (10, 20, 100, 50), texture.pixelInset);
	}

	[Fact]
	public void ViewportFitsItsCameraBetweenTheCorners ()
	{
		new GameObject ("Main Camera") { tag = "MainCamera" }.AddComponent<Camera> ();
		GameObject ui = new GameObject ("UI Camera");
		Camera camera = ui.AddComponent<Camera> ();
		UIViewport viewport = ui.AddComponent<UIViewport> ();
		(viewport.topLeft, viewport.bottomRight) = (new GameObject ("Top Left").transform, new GameObject ("Bottom Right").transform);
		viewport.topLeft.position = new Vector3 (-2, 3, 0);
		viewport.bottomRight.position = new Vector3 (2, -1, 0);
		viewport.fullSize = 2;

		// Corner x -2 lands at 512 - 153.6 = 358.4 pixels, 0.35 of 1024; the 4-unit span is 307.2
		// pixels, 0.3 of the width and 0.4 of the height; bottom y -1 lands at 307.2, 0.4 of 768;
		// size 0.8 is fullSize 2 times 0.4.
		EngineHost.Frame ();

		// 768 / (2 * 5) = 76.8 pixels a unit about the centre of a 1024 x 768 screen.
		Assert.Equal (new[] { 0.35f, 0.4f, 0.3f, 0.4f, 0.8f },
			new[] { camera.rect.x, camera.rect.y, camera.rect.width, camera.rect.height, camera.orthographicSize }, (a, b) => System.Math.Abs (a - b) < 1e-5);
	}

	[Fact]
	public void DayToNightDimsTheSunAndTurnsOffTheOtherLights ()
	{
		GameObject sun = new GameObject ("Sun") { tag = "Sunlight" }, lamp = new GameObject ("Lamp");
		sun.AddComponent<Light> ().intensity = 2;
		lamp.AddComponent<Light> ();
		new GameObject ("Night Setup").AddComponent<DayToNight> ();

		EngineHost.Frame ();

		// Intensity 2 becomes 0.6, three tenths of its value; the Sunlight-tagged object stays
		// active while the untagged lamp is turned off.
		Assert.Equal (0.6f, sun.light.intensity, 5);
		Assert.Equal ((Color.grey, "Night", Color.black), (RenderSettings.ambientLight, RenderSettings.skybox.name, RenderSettings.fogColor));
		Assert.True (sun.activeSelf);
		Assert.False (lamp.activeSelf);
	}
}
