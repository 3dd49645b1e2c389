/*
 * Tests for the game's components and plugins, each run inside a disposable GameRun scope. Every
 * test builds objects through SceneBuilder or the local Build helper, advances simulated time with
 * Engine.Step or Engine.Run, then asserts on positions, colours, meshes, log output or saved
 * state. Some tests change shared state, such as PlayerPrefs, SaveLoadData keys or the static
 * DeadHunter.MODE_DEVELOPER, before they build the component that reads it.
 */
using System;
using System.IO;
using System.Linq;
using IxdaRen.DynamicWaterSystem;
using UnityEngine;
using Xunit;

public class PluginTests
{
	// an object holding the components, set up before it wakes
	static GameObject Build(Action<GameObject> setup, params Type[] components)
	{
		// Unity runs Awake on an added component only once its GameObject is active, so the object
		// is made inactive before any component is added.
		var go = new GameObject("test");
		go.SetActive(false);
		foreach (Type t in components) go.AddComponent(t);
		setup(go);
		// Activating after setup lets the components wake with the fields the test has just set.
		go.SetActive(true);
		return go;
	}

	[Fact]
	public void AFingerTouchingDownRaisesOnFingerDownOnce()
	{
		using (var run = new GameRun())
		{
			var detector = SceneBuilder.Build<FingerDownDetector>();
			var events = new System.Collections.Generic.List<FingerDownEvent>();
			detector.OnFingerDown += e => events.Add(e);
			run.Play("tap 100 200", "wait 0.02");
			// Assert.Single fails both when no event arrives and when the one tap is reported
			// twice.
			Assert.Single(events);
			Assert.Equal("OnFingerDown", events[0].Name);
			Assert.Equal(new Vector2(100f, 200f), events[0].Position);
		}
	}

	[Fact]
	public void ASplashMovesTheWaterMeshAndTheDetectorReadsTheLevel()
	{
		using (new GameRun())
		{
			// The water is 4 by 4 units at quality 16 and sits at height 1. The detector below it
			// gets a BoxCollider and stands at (2, 0.5, 2), inside that area.
			var water = SceneBuilder.Build<DynamicWater>(w => { w.size = new Vector2(4f, 4f); w.quality = 16; });
			water.transform.position = new Vector3(0f, 1f, 0f);
			var detector = SceneBuilder.Build<WaterDetector>();
			detector.gameObject.AddComponent<BoxCollider>();
			detector.transform.position = new Vector3(2f, 0.5f, 2f);
			Engine.Step();
			Assert.Same(water, detector.Water);
			Assert.Equal(1f, detector.GetWaterLevel(detector.transform.position), 4);

			Mesh mesh = water.GetComponent<MeshFilter>().sharedMesh;
			// Quality 16 gives 17 vertices per side, so 17 * 17 = 289 vertices.
			Assert.Equal(17 * 17, mesh.vertices.Length);
			water.CreateSplash(new Vector3(2f, 1f, 2f), 1f, 0.5f);
			Engine.Step();
			Assert.True(detector.GetWaterLevel(2f, 2f) < 0.6f);
			// Index 8 * 17 + 8 = 144 is row 8, column 8, the middle vertex of the grid. The splash
			// of strength 1 must push it below -0.4.
			Assert.True(mesh.vertices[8 * 17 + 8].y < -0.4f);
			// Column 14 on the same row is six vertices from the centre. Its height changing over
			// the next second shows the wave spreading outward.
			float edge = mesh.vertices[8 * 17 + 14].y;
			Engine.Run(1f);
			Assert.NotEqual(edge, mesh.vertices[8 * 17 + 14].y);

			// At x = 10 the detector has left the water. It then drops its reference, and the
			// level reads negative infinity.
			detector.transform.position = new Vector3(10f, 0.5f, 2f);
			Engine.Step();
			Assert.Null(detector.Water);
			Assert.Equal(float.NegativeInfinity, detector.GetWaterLevel(2f, 2f));
		}
	}

	[Fact]
	public void ASliceOfAChildCutsTheHackableParentInTwo()
	{
		using (new GameRun())
		{
			var mesh = new Mesh();
			// A flat 2 by 2 quad in the XZ plane at y = 0, made of two triangles.
			mesh.vertices = new[] { new Vector3(-1f, 0f, -1f), new Vector3(1f, 0f, -1f), new Vector3(-1f, 0f, 1f), new Vector3(1f, 0f, 1f) };
			mesh.triangles = new[] { 0, 2, 1, 2, 3, 1 };
			var hackable = SceneBuilder.Build<Hackable>();
			hackable.gameObject.AddComponent<MeshFilter>().sharedMesh = mesh;
			var right = new GameObject("right").AddComponent<ChildOfHackable>();
			right.parentHackable = hackable;
			right.transform.SetParent(hackable.transform, false);
			right.transform.localPosition = new Vector3(0.5f, 0f, 0f);
			new GameObject("left").transform.SetParent(hackable.transform, false);
			hackable.transform.Find("left").localPosition = new Vector3(-0.5f, 0f, 0f);
			Engine.Step();

			// The plane goes through the origin with normal +X. The original object keeps the x >=
			// 0 half and the child at x = 0.5. A new object gets the x <= 0 half and the child at
			// x = -0.5, each side checked within 0.0001.
			GameObject[] pieces = right.Slice(Vector3.zero, Vector3.right);
			Engine.Step();
			Assert.Equal(2, pieces.Length);
			Assert.Same(hackable.gameObject, pieces[0]);
			Assert.All(pieces[0].GetComponent<MeshFilter>().sharedMesh.vertices, v => Assert.True(v.x >= -0.0001f));
			Assert.All(pieces[1].GetComponent<MeshFilter>().sharedMesh.vertices, v => Assert.True(v.x <= 0.0001f));
			Assert.Equal(new[] { "right" }, pieces[0].transform.Cast<Transform>().Select(t => t.name));
			Assert.Equal(new[] { "left" }, pieces[1].transform.Cast<Transform>().Select(t => t.name));
			// A plane at x = 5 misses the quad, so the slice returns an empty array.
			Assert.Empty(hackable.Slice(new Vector3(5f, 0f, 0f), Vector3.right));
		}
	}

	[Fact]
	public void AChildOfHackableWithoutAParentRemovesItself()
	{
		using (new GameRun())
		{
			// This component has no parentHackable set, and it is expected to be gone after one
			// step.
			var child = new GameObject("piece").AddComponent<ChildOfHackable>();
			Engine.Step();
			Assert.Null(child.GetComponent<ChildOfHackable>());
		}
	}

	[Fact]
	public void TheSpawnerReusesPooledObjects()
	{
		using (new GameRun())
		{
			GameObject prefab = Engine.BuildAsset(() => new GameObject("bullet"));
			SceneBuilder.Build<Spawner>(s => s.caches = new[] { new ObjectCache { prefab = prefab, cacheSize = 2 } });
			GameObject a = Spawner.Spawn(prefab, new Vector3(1f, 2f, 3f), Quaternion.identity);
			Assert.True(a.activeSelf);
			Assert.Equal(new Vector3(1f, 2f, 3f), a.transform.position);
			Spawner.Destroy(a);
			Engine.Step();
			Assert.False(a.activeSelf);
			// Unity's bool conversion is false for destroyed objects, so this checks that Destroy
			// only put the bullet back in the pool.
			Assert.True(a);
			// Although a is pooled again, the next spawn hands out the other cached object. Only
			// the spawn after that reuses a.
			GameObject b = Spawner.Spawn(prefab, Vector3.zero, Quaternion.identity);
			Assert.NotSame(a, b);
			Assert.Same(a, Spawner.Spawn(prefab, Vector3.zero, Quaternion.identity));
			// all in use: the oldest is taken back
			Assert.Same(b, Spawner.Spawn(prefab, Vector3.zero, Quaternion.identity));
		}
	}

	[Fact]
	public void TheShadowIsBakedIntoAChildMesh()
	{
		using (new GameRun())
		{
			SceneBuilder.Build<ShadowVolumeRenderer>(r => r.Backend = ShadowVolumeBackend.AlphaChannel);
			var shadowMesh = new Mesh();
			Material front = new Material(), back = new Material();
			var volume = SceneBuilder.Build<ShadowComponentToGO>(c =>
			{
				// The setup receives the ShadowComponentToGO, and the ShadowVolume it configures
				// is on the same object.
				ShadowVolume v = c.GetComponent<ShadowVolume>();
				v.ShadowMesh = shadowMesh;
				v.IsSimple = true;
				v.Layer = 9;
				v.alphaFront = front;
				v.alphaBack = back;
			}).GetComponent<ShadowVolume>();
			Engine.Step();
			Transform shadow = volume.transform.Find("Shadow");
			Assert.Same(shadowMesh, shadow.GetComponent<MeshFilter>().sharedMesh);
			// The child renderer uses the front material first and the back material second. The
			// volume itself is disabled once the child exists.
			Assert.Equal(new[] { front, back }, shadow.GetComponent<MeshRenderer>().sharedMaterials);
			Assert.Equal(9, shadow.gameObject.layer);
			Assert.False(volume.enabled);
		}
	}

	[Fact]
	public void TheGestureRendererDrawsItsTemplatesPoints()
	{
		using (new GameRun())
		{
			var template = new PointCloudGestureTemplate();
			template.AddPoint(new Vector2(0f, 0f));
			template.AddPoint(new Vector2(1f, 1f));
			template.AddPoint(new Vector2(2f, 0f));
			var renderer = SceneBuilder.Build<PointCloudGestureRenderer>(r => r.GestureTemplate = template);
			Engine.Step();
			LineRenderer line = renderer.GetComponent<LineRenderer>();
			Assert.False(line.useWorldSpace);
			Assert.Equal(3, line.vertexCount);
			// The second template point (1, 1) is drawn with z = 0 in the renderer's local space.
			Assert.Equal(new Vector3(1f, 1f, 0f), line.GetPosition(1));
			var single = new PointCloudGestureTemplate();
			single.AddPoint(Vector2.zero);
			// A template with a single point is not drawn, and Render reports false.
			Assert.False(renderer.Render(single));
		}
	}

	[Fact]
	public void TheSampleShowsItsHelpAndStatusTexts()
	{
		using (new GameRun())
		{
			var sample = SceneBuilder.Build<BasicSample>(s => { s.helpText = "Tap the box"; s.statusText = "ready"; });
			Engine.Step();
			Assert.Equal("Tap the box", sample.UI.helpText);
			Assert.Equal("ready", sample.UI.StatusText);
		}
	}

	[Fact]
	public void TheFrameRateIsShownInDeveloperModeOnly()
	{
		using (new GameRun())
		{
			var hidden = SceneBuilder.Build<FPSDisplay>();
			Engine.Step();
			// With developer mode off, the FPSDisplay is gone after one step. Unity's bool
			// conversion makes the destroyed component compare as false.
			Assert.False(hidden);
			DeadHunter.MODE_DEVELOPER = true;
			SceneBuilder.Build<FPSDisplay>();
			Engine.Run(2f);
			// After 2 seconds with developer mode on, the last GUI label ends with the frame time
			// and "(60 fps)".
			Assert.EndsWith(" ms (60 fps)", GUI.lastLabel);
		}
	}

	[Fact]
	public void TheAlphabetOfTheLanguageTextsIsWrittenToAFile()
	{
		using (new GameRun())
		{
			SceneBuilder.Build<CreateAlfabeto2TXT>();
			Engine.Step();
			string alphabet = File.ReadAllText(Path.Combine(Application.persistentDataPath, "alfabeto.txt"));
			// The file must list each character only once, with no repeats.
			Assert.Equal(alphabet.Length, alphabet.Distinct().Count());
			foreach (string language in new[] { "es", "en", "fr", "it", "de" })
				Assert.All(Resources.Load<TextAsset>("language_" + language).text, c => Assert.Contains(c, alphabet));
		}
	}

	static Camera UICamera()
	{
		var camera = new GameObject("CameraUI").AddComponent<Camera>();
		camera.orthographic = true;
		// The camera is orthographic and stands at z = -10, so objects at z = 5 are 15 units in
		// front of it.
		camera.transform.position = new Vector3(0f, 0f, -10f);
		return camera;
	}

	[Fact]
	public void AdjustPosPinsTheObjectToItsAnchorOfTheUICamera()
	{
		using (new GameRun())
		{
			Camera camera = UICamera();
			var pinned = SceneBuilder.Build<AdjustPos>(a => { a.CameraUI = camera; a.align = AlignPos.upperRight; a.offsetX = -0.1f; });
			var kept = SceneBuilder.Build<AdjustPos>(a => { a.CameraUI = camera; a.align = AlignPos.none; });
			kept.transform.position = new Vector3(3f, 2f, 5f);
			pinned.transform.position = new Vector3(0f, 0f, 5f);
			Engine.Step();
			Vector3 viewport = camera.WorldToViewportPoint(pinned.transform.position);
			// The upperRight anchor is viewport (1, 1). With offsetX -0.1 it becomes (0.9, 1),
			// while z stays at 5.
			Assert.Equal(0.9f, viewport.x, 4);
			Assert.Equal(1f, viewport.y, 4);
			Assert.Equal(5f, pinned.transform.position.z, 4);
			// With align none, the object keeps the position the test gave it.
			Assert.Equal(new Vector3(3f, 2f, 5f), kept.transform.position);
		}
	}

	[Fact]
	public void ASavedManualPositionOverridesTheAnchorUntilReset()
	{
		using (new GameRun())
		{
			Camera camera = UICamera();
			// The keys are the UINamePos "fireButton" plus "_x" and "_y". Their saved viewport
			// values (0.25, 0.5) win over the DownLeft anchor.
			SaveLoadData.saveFloat("fireButton_x", 0.25f);
			SaveLoadData.saveFloat("fireButton_y", 0.5f);
			var button = SceneBuilder.Build<AdjustPos>(a => { a.CameraUI = camera; a.UINamePos = "fireButton"; a.align = AlignPos.DownLeft; });
			Engine.Step();
			Vector3 viewport = camera.WorldToViewportPoint(button.transform.position);
			Assert.Equal(0.25f, viewport.x, 4);
			Assert.Equal(0.5f, viewport.y, 4);
			// Only the x key is deleted, yet after resetUpdateAdjust the button falls back to the
			// DownLeft anchor at viewport (0, 0), even though y is still saved.
			SaveLoadData.deleteKey("fireButton_x");
			button.resetUpdateAdjust();
			viewport = camera.WorldToViewportPoint(button.transform.position);
			Assert.Equal(0f, viewport.x, 4);
			Assert.Equal(0f, viewport.y, 4);
		}
	}

	[Fact]
	public void TheBundleLoaderStartsTheDownloadAtTheSavedVersion()
	{
		using (var run = new GameRun())
		{
			PlayerPrefs.SetInt("AssetBundleVersion", 3);
			SceneBuilder.Build<AssetBundleLoader>();
			// The loop polls for at most 300 steps with a 10 ms pause each, about 3 seconds, until
			// the log names the bundle file.
			for (int i = 0; i < 300 && !run.Output.ToString().Contains("AssetsBundle.unity3d"); i++)
			{
				Engine.Step();
				System.Threading.Thread.Sleep(10);
			}
			// The version read from the saved "AssetBundleVersion" preference, here 3, is copied
			// to DeadHunter.
			Assert.Equal(3, DeadHunter.ZHunterAssetBundleVersion);
			Assert.Contains("Could not load 127.0.0.1/android/assets/AssetsBundle.unity3d", run.Output.ToString());
		}
	}

	[Fact]
	public void TheBundleLoaderDoesNothingWhenTurnedOff()
	{
		using (var run = new GameRun())
		{
			// Setting loadAssetBundle to 0 turns loading off. The version then stays 1 even though
			// 3 is saved, and the log says nothing is loaded.
			PlayerPrefs.SetInt("loadAssetBundle", 0);
			PlayerPrefs.SetInt("AssetBundleVersion", 3);
			SceneBuilder.Build<AssetBundleLoader>();
			Engine.Step();
			Assert.Equal(1, DeadHunter.ZHunterAssetBundleVersion);
			Assert.Contains("NO LOAD ASSET BUNDLE", run.Output.ToString());
		}
	}

	[Fact]
	public void TheButtonEffectsFadeTheSpriteOutAndPulseItsScale()
	{
		using (new GameRun())
		{
			GameObject button = Build(g => { var fx = g.GetComponent<tk2dButtonEffects>(); fx.effect_hide = true; fx.effect_scale = true; }, typeof(tk2dSprite), typeof(tk2dButtonEffects));
			Engine.Run(1f);
			// With effect_hide on, the sprite's alpha reaches zero within 1 second.
			Assert.True(button.GetComponent<tk2dSprite>().color.a <= 0f);
			float largest = 1f;
			for (int i = 0; i < 10 * 60; i++)
			{
				Engine.Step();
				largest = Mathf.Max(largest, button.transform.localScale.x);
			}
			// Across 600 further steps, the largest x scale must land between 1.04 and 1.0501, so
			// the pulse grows the sprite by about 5%.
			Assert.InRange(largest, 1.04f, 1.0501f);
		}
	}

	[Fact]
	public void TheBlinkingButtonGlowsEveryLoop()
	{
		using (new GameRun())
		{
			GameObject button = Build(g => { var fx = g.GetComponent<tk2dButtonParpadeo>(); fx.effect_glow = true; fx.GlowColor = Color.red; }, typeof(tk2dSprite), typeof(tk2dButtonParpadeo));
			tk2dSprite sprite = button.GetComponent<tk2dSprite>();
			Engine.Run(2.9f);
			// Up to 2.9 seconds the sprite is still plain white.
			Assert.Equal(Color.white, sprite.color);
			Engine.Run(0.6f);
			// By 3.5 seconds the glow toward red has lowered green below 0.9, and by 5 seconds
			// green is back to 1.
			Assert.True(sprite.color.g < 0.9f);
			Engine.Run(1.5f);
			Assert.Equal(1f, sprite.color.g, 3);
		}
	}

	[Fact]
	public void TheTextEffectsFadeTheTextOut()
	{
		using (new GameRun())
		{
			GameObject label = Build(g => g.GetComponent<tk2dTextEffects>().effect_hide = true, typeof(tk2dTextMesh), typeof(tk2dTextEffects));
			Engine.Run(0.2f);
			// At 0.2 seconds the text is only partly faded, and by 1 second its alpha has reached
			// zero.
			Assert.InRange(label.GetComponent<tk2dTextMesh>().color.a, 0.01f, 0.99f);
			Engine.Run(0.8f);
			Assert.True(label.GetComponent<tk2dTextMesh>().color.a <= 0f);
		}
	}

	[Fact]
	public void TheAnimatedButtonColourLoopsAfterItsDelay()
	{
		using (new GameRun())
		{
			GameObject button = Build(g => g.GetComponent<buttonAnimatedColor>().colorTo = Color.black, typeof(tk2dSlicedSprite), typeof(buttonAnimatedColor));
			tk2dSlicedSprite sprite = button.GetComponent<tk2dSlicedSprite>();
			Engine.Run(3.9f);
			// The colour stays white through 3.9 seconds. By 4.5 seconds red is partway toward
			// black.
			Assert.Equal(Color.white, sprite.color);
			Engine.Run(0.6f);
			Assert.InRange(sprite.color.r, 0.1f, 0.9f);
		}
	}

	[Fact]
	public void TheStarTurnsAfterItsDelay()
	{
		using (new GameRun())
		{
			var star = SceneBuilder.Build<RotateStar>();
			Engine.Run(2.4f);
			// The star has not turned by 2.4 seconds but has by 3.9 seconds.
			Assert.Equal(Quaternion.identity, star.transform.rotation);
			Engine.Run(1.5f);
			Assert.NotEqual(Quaternion.identity, star.transform.rotation);
		}
	}

	[Fact]
	public void TheRadarBlinksOnceStarted()
	{
		using (new GameRun())
		{
			GameObject radar = Build(g => { var r = g.GetComponent<tk2dRadar>(); r.effect_glow = true; r.initialColor = Color.white; r.GlowColor = Color.green; }, typeof(tk2dSprite), typeof(tk2dRadar));
			tk2dSprite sprite = radar.GetComponent<tk2dSprite>();
			sprite.color = Color.gray;
			Engine.Run(4f);
			// Without startParpadeo the radar leaves the grey colour alone, even after 4 seconds.
			Assert.Equal(Color.gray, sprite.color);
			radar.SendMessage("startParpadeo");
			// startParpadeo sets initialColor at once, and within 3.5 seconds the glow toward
			// green lowers red below 0.9.
			Assert.Equal(Color.white, sprite.color);
			Engine.Run(3.5f);
			Assert.True(sprite.color.r < 0.9f);
		}
	}

	[Fact]
	public void TheToggleControlFlipsOnAClick()
	{
		using (new GameRun())
		{
			GameObject toggle = Build(g => { }, typeof(tk2dUIItem), typeof(tk2dUIToggleControl));
			toggle.GetComponent<tk2dUIItem>().SimulateClick();
			// The toggle starts off, and each simulated click flips it.
			Assert.True(toggle.GetComponent<tk2dUIToggleControl>().IsOn);
			toggle.GetComponent<tk2dUIItem>().SimulateClick();
			Assert.False(toggle.GetComponent<tk2dUIToggleControl>().IsOn);
		}
	}

	[Fact]
	public void TextBoxesTakeNewTextsAndLongTextsMoveRight()
	{
		using (new GameRun())
		{
			var box = SceneBuilder.Build<ui_box_changetext>();
			// changetext fills texto and changetext2 fills texto2, both through SendMessage.
			box.gameObject.SendMessage("changetext", "Zombies: 12");
			box.gameObject.SendMessage("changetext2", "Gold: 3");
			Assert.Equal("Zombies: 12", box.texto.text);
			Assert.Equal("Gold: 3", box.texto2.text);
			var offset = SceneBuilder.Build<textoffsetinfunction>(t => { t.texto.text = "123456789012"; t.maxlength = 10; });
			Engine.Step();
			// The text is 12 characters against maxlength 10, so the object moves 12 - 10 = 2
			// units right.
			Assert.Equal(new Vector3(2f, 0f, 0f), offset.transform.position);
		}
	}
}
