/*
 * Checks the layout, expression, sprite animation, background, long-press, spawner and settings
 * components. Each test puts a component on objects made in code, advances the host by frames or
 * seconds, and compares transforms, meshes, materials and counters. Each test begins with
 * Host.Reset and builds only what it needs, mostly through Add, which creates a named object at a
 * position and attaches one component.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The UI layout, expression, sprite animation, background, long press and spawner helpers.</summary>
public class UIHelperTests
{
	/// <summary>
	/// Counts OnLongPress messages so the long-press test can check how many arrived.
	/// </summary>
	public class Receiver : MonoBehaviour
	{
		public int count;
		void OnLongPress(GameObject button) { count++; }
	}

	static T Add<T>(string name = "UI", float x = 0, float y = 0, float z = 0) where T : Component
	{
		return Scene.Obj(name, null, x, y, z).AddComponent<T>();
	}

	/// <summary>
	/// Compares within 0.001 world units and prints both vectors on failure.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual); }

	static void Scale(Component c, float x, float y, float z = 1) { c.transform.localScale = new Vector3(x, y, z); }

	[Fact]
	public void AnchorYPinsXToTheSidesOfItsCameraRect()
	{
		Host.Reset();
		Camera cam = Scene.Camera();
		UIAnchorY left = Add<UIAnchorY>("L", 100, 50, 10), right = Add<UIAnchorY>("R", 100, 50, 10);
		left.uiCamera = right.uiCamera = cam;
		left.side = UIAnchorY.Side.Left;
		right.side = UIAnchorY.Side.Right;
		right.relativeOffset = new Vector2(-0.1f, 0.5f);
		Host.Frame();
		// The expected x values agree with a 1024-wide rect centred on zero: the left edge is
		// -512, and the right edge 512 shifted by -0.1 × 1024 gives 410. The y stays 50 despite
		// relativeOffset.y, so only x is pinned.
		Near(new Vector3(-512, 50, 10), left.transform.position);
		Near(new Vector3(410, 50, 10), right.transform.position);
	}

	[Fact]
	public void StretchReverseSwapsTheAxesOfEachStyle()
	{
		Host.Reset();
		Camera cam = Scene.Camera();
		cam.rect = new Rect(0, 0, 0.5f, 1);
		UIStretchReverse[] s = new UIStretchReverse[4];
		for (int i = 0; i < 4; i++)
		{
			s[i] = Add<UIStretchReverse>();
			s[i].uiCamera = cam;
			// Styles 1 to 4 are taken by their enum values.
			s[i].style = (UIStretchReverse.Style)(i + 1);
			s[i].relativeSize = new Vector2(0.5f, 0.25f);
		}
		Host.Frame();
		// The first three styles agree with x taken from relativeSize.y × rect height and y from
		// relativeSize.x × rect width: 0.25 × 768 = 192 and 0.5 × 512 = 256 for the half-width
		// camera rect.
		Assert.Equal(new Vector3(1, 256, 1), s[0].transform.localScale);
		Assert.Equal(new Vector3(192, 1, 1), s[1].transform.localScale);
		Assert.Equal(new Vector3(192, 256, 1), s[2].transform.localScale);
		Assert.Equal(new Vector3(192, 384, 1), s[3].transform.localScale);
	}

	static Vector3[] Grid(UIGridMid.Arrangement arrangement, bool sorted, string inactive = null)
	{
		Host.Reset();
		UIGridMid grid = Add<UIGridMid>();
		grid.arrangement = arrangement;
		grid.sorted = sorted;
		grid.cellWidth = 100;
		// The optional inactive child is added last, and inactive only when its name is given.
		foreach (string n in new[] { "b", "c", "a", inactive }.Where(n => n != null)) Scene.Obj(n, grid.transform, 0, 0, 5).SetActive(n != inactive);
		Host.Frame();
		// Positions are returned in child order (b, c, a, then any inactive one), not in layout
		// order.
		return grid.transform.Cast<Transform>().Select(t => t.localPosition).ToArray();
	}

	[Fact]
	public void GridMidCentresItsChildrenInEachArrangement()
	{
		// children b, c, a: in that order, or by name when sorted
		Assert.Equal(new[] { new Vector3(-100, 0, 5), new Vector3(0, 0, 5), new Vector3(100, 0, 5) }, Grid(UIGridMid.Arrangement.Horizontal, false));
		// Sorted by name, a takes the left slot (-100), b the middle and c the right, while child
		// order stays b, c, a.
		Assert.Equal(new[] { new Vector3(0, 0, 5), new Vector3(100, 0, 5), new Vector3(-100, 0, 5) }, Grid(UIGridMid.Arrangement.Horizontal, true));
		// The vertical step is 200, not the 100 set for cellWidth.
		Assert.Equal(new[] { new Vector3(0, 200, 5), new Vector3(0, 0, 5), new Vector3(0, -200, 5) }, Grid(UIGridMid.Arrangement.Vertical, false));
		// an inactive child takes no slot and the others stay centred
		Assert.Equal(new[] { new Vector3(-100, 0, 5), new Vector3(0, 0, 5), new Vector3(100, 0, 5), new Vector3(0, 0, 5) }, Grid(UIGridMid.Arrangement.Horizontal, false, "d"));
		// "0" would sort first, but as an inactive child it takes no slot, so a, b, c keep their
		// places.
		Assert.Equal(new[] { new Vector3(0, 0, 5), new Vector3(100, 0, 5), new Vector3(-100, 0, 5), new Vector3(0, 0, 5) }, Grid(UIGridMid.Arrangement.Horizontal, true, "0"));
	}

	[Fact]
	public void ScaleToFillFillBigerAndFitKeepTheAspectInTheAnchor()
	{
		Host.Reset();
		Transform anchor = Scene.Obj("Anchor").transform;
		anchor.localScale = new Vector3(10, 10, 1);
		UIScaleToFill fill = Add<UIScaleToFill>();
		UIScaleToFillBiger biger = Add<UIScaleToFillBiger>();
		UIScaleToFit fit = Add<UIScaleToFit>();
		foreach (Component c in new Component[] { fill, biger, fit }) Scale(c, 2, 1);
		// without an anchor yet, fill and fit leave the scale as it is
		Host.Frame();
		Assert.Equal(new Vector3(2, 1, 1), fill.transform.localScale);
		Assert.Equal(new Vector3(2, 1, 1), fit.transform.localScale);
		fill.anchor = biger.anchor = fit.anchor = anchor;
		Host.Frame();
		// In a 10 × 10 anchor a 2 × 1 object is scaled by the larger ratio 10 to fill (20, 10),
		// and by the smaller ratio 5 to fit (10, 5). Biger gives one more unit on each axis.
		Assert.Equal(new Vector3(20, 10, 1), fill.transform.localScale);
		Assert.Equal(new Vector3(21, 11, 1), biger.transform.localScale);
		Assert.Equal(new Vector3(10, 5, 1), fit.transform.localScale);
		Host.Run(1);
		// A further second of updates leaves the bigger fill unchanged, so it does not grow each
		// frame.
		Assert.Equal(new Vector3(21, 11, 1), biger.transform.localScale);
	}

	[Fact]
	public void UIElementPinsToItsAnchorsEdgesWithPadding()
	{
		Host.Reset();
		UI_Element topRight = Add<UI_Element>("TR", 7, 7, 3), bottomLeft = Add<UI_Element>("BL", 7, 7, 3), center = Add<UI_Element>("C", 7, 7, 3);
		topRight.Anchor = UI_Element._Anchor._Top_Right;
		bottomLeft.Anchor = UI_Element._Anchor._Bottom_Left;
		center.Anchor = UI_Element._Anchor._Center;
		foreach (UI_Element e in new[] { topRight, bottomLeft, center })
		{
			e.Padding = new UI_Element._Padding { Top = 5, Right = 6, Bottom = 7, Left = 8 };
			Scale(e, 4, 1, 2);
		}
		bottomLeft.OnFBX = true;
		bottomLeft.Size = new Vector2(100, 60);
		Host.Frame();
		// Bottom-left with OnFBX lands half its Size inside the padded corner: -512 + 8 + 50 =
		// -454 and -384 + 7 + 30 = -347. The centre anchor leaves the position as it was.
		Assert.Equal(new Vector3(486, 369, 3), topRight.transform.localPosition);
		Assert.Equal(new Vector3(-454, -347, 3), bottomLeft.transform.localPosition);
		Assert.Equal(new Vector3(7, 7, 3), center.transform.localPosition);
	}

	[Fact]
	public void ExpressionsSetScaleXPositionAndCollider()
	{
		Host.Reset();
		UICalcExpression calc = Add<UICalcExpression>("Calc", 1, 2, 3), widthOnly = Add<UICalcExpression>("W", 1, 2, 3);
		calc.positionXExpression = "10/4";
		calc.widthExpression = widthOnly.widthExpression = "(2+3)*4";
		calc.heightExpression = "screenHeight*2+3";
		widthOnly.positionXExpression = "";
		UICalcColliderExpression box = Add<UICalcColliderExpression>();
		box.gameObject.AddComponent<BoxCollider>();
		box.colliderXExpression = "1-2";
		box.colliderWidthExpression = "6/4*2";
		box.colliderHeightExpression = "w";
		Host.Frame();
		// "10/4" sets x to 2.5 and keeps y and z. The scale y of 3 means the screenHeight term
		// adds nothing here. An empty position expression leaves the position alone.
		Assert.Equal(new Vector3(2.5f, 2, 3), calc.transform.position);
		Assert.Equal(new Vector3(20, 3, 1), calc.transform.localScale);
		Assert.Equal(new Vector3(1, 2, 3), widthOnly.transform.position);
		BoxCollider c = box.GetComponent<BoxCollider>();
		// "1-2" gives the collider centre x -1, "6/4*2" a width of 3, and "w" a height of 0.
		Assert.Equal(new Vector3(-1, 0, 0), c.center);
		Assert.Equal(new Vector3(3, 0, 1), c.size);

		calc.widthExpression = "7";
		Host.Frame();
		// A new expression has no effect until generateStack asks for it to be parsed again.
		Assert.Equal(20, calc.transform.localScale.x);
		calc.generateStack = true;
		Host.Frame();
		Assert.Equal(7, calc.transform.localScale.x);
	}

	static float Calc(string expression)
	{
		// Resolves w as 4 and h as 1, and any other name as NaN.
		return CalcExpression.Calc(CalcExpression.GetCalcStack(expression), name => name == "w" ? 4 : name == "h" ? 1 : float.NaN);
	}

	[Fact]
	public void CalcExpressionHasTheUsualPrecedenceAndOrder()
	{
		// The stack is postfix: operands in order, each operator after its operands.
		Assert.Equal(new ArrayList { 2f, 3f, '+', 4f, '*' }, CalcExpression.GetCalcStack("(2+3)*4"));
		Assert.Equal(14, Calc("2+3*4"));
		Assert.Equal(20, Calc("(2+3)*4"));
		// Subtraction and division group left to right: (8-3)-2 and (8/4)/2.
		Assert.Equal(3, Calc("8-3-2"));
		Assert.Equal(1, Calc("8/4/2"));
		Assert.Equal(3, Calc("((1+2)*(3+4))/7"));
		// Spaces are skipped: 1.5 × 4 - 1 = 5.
		Assert.Equal(5, Calc(" 1.5 * w - h "));
		Assert.Equal(0.2f, Calc("h/(w+h)"));
		Assert.Equal(-220, Calc("-320+100"));
		Assert.Equal(-6, Calc("2*(-3)"));
		// Unary minus applies to a name too: 2 × -4 + 2 = -6.
		Assert.Equal(-6, Calc("2*-w+2"));
	}

	/// <summary>A three-frame "run" animation at 2 fps on 0.25 s frames; the frames where the sprite changes.</summary>
	static string Animate(bool loop, float pause, int frames, out UISpriteAnimationFixed anim)
	{
		Host.Reset();
		UISprite sprite = Add<UISprite>();
		sprite.atlas = Add<UIAtlas>("Atlas");
		// Only the three names with the "run" prefix are frames, and "walk1" is left out. The
		// expected order run1, run2, run10 is by number, not by string.
		foreach (string n in new[] { "run10", "walk1", "run2", "run1" }) sprite.atlas.spriteList.Add(new UIAtlas.Sprite { name = n });
		sprite.spriteName = "run1";
		anim = sprite.gameObject.AddComponent<UISpriteAnimationFixed>();
		anim.namePrefix = "run";
		anim.framesPerSecond = 2;
		anim.loop = loop;
		anim.deltaTime = pause;
		anim.showNow = true;
		string shown = "", last = sprite.spriteName;
		for (int f = 1; f <= frames; f++)
		{
			Host.Frame(0.25f);
			// Records the frame number and new name whenever the sprite changes, updating last in
			// the same expression.
			if (sprite.spriteName != last) shown += " " + f + ":" + (last = sprite.spriteName);
		}
		return shown.Trim();
	}

	[Fact]
	public void SpriteAnimationShowsTheSortedFramesAtItsRate()
	{
		UISpriteAnimationFixed anim;
		Assert.Equal("4:run2 6:run10 10:run1 13:run2 15:run10 19:run1", Animate(true, 0, 20, out anim));
		Assert.Equal(3, anim.frames);
	}

	[Fact]
	public void SpriteAnimationPausesBetweenCyclesAndStopsWithoutLoop()
	{
		UISpriteAnimationFixed anim;
		// A one-second pause after each cycle pushes the changes later than in the looping case
		// above. Without loop, the animation ends on run1 and stops playing.
		Assert.Equal("8:run2 10:run10 14:run1 21:run2", Animate(true, 1, 22, out anim));
		Assert.Equal("4:run2 6:run10 10:run1", Animate(false, 0, 30, out anim));
		Assert.False(anim.isPlaying);
	}

	[Fact]
	public void SwitcherBgBuildsItsQuadAndPassesRateAndCameraEffectBlits()
	{
		Host.Reset();
		UISwitcherBg bg = Add<UISwitcherBg>();
		bg.gameObject.AddComponent<MeshFilter>();
		MeshRenderer r = bg.gameObject.AddComponent<MeshRenderer>();
		bg.bg = new Texture2D(4, 4);
		bg.mask = new Texture2D(4, 4);
		bg.rate = 0.3f;
		TryCameraEffect effect = Scene.Camera().gameObject.AddComponent<TryCameraEffect>();
		effect.mat = new Material(Shader.Find("Effect"));
		Host.Frame();
		Mesh mesh = bg.GetComponent<MeshFilter>().sharedMesh;
		// The quad's fourth vertex is the top-left corner at half a unit, and the two triangles
		// share vertices 0 and 2.
		Assert.Equal(new Vector3(-.5f, .5f, 0), mesh.vertices[3]);
		Assert.Equal(new[] { 1, 2, 0, 0, 2, 3 }, mesh.triangles);
		Assert.Same(bg.mat, r.material);
		Assert.Equal("Custom/UISwitcherBg", bg.mat.shader.name);
		Assert.Same(bg.mask, bg.mat.GetTexture("_MaskTex"));
		Assert.Equal(0.3f, bg.mat.GetFloat("_Offset"));
		bg.rate = 0.7f;
		Host.Frame();
		// The rate is copied into _Offset again on every frame, not only at start.
		Assert.Equal(0.7f, r.material.GetFloat("_Offset"));
		Assert.Equal(2, Graphics.Blits.Count);
		// Two blits are recorded over the two frames, and the effect's material is the third
		// argument of the second one.
		Assert.Same(effect.mat, Graphics.Blits[1][2]);
	}

	[Fact]
	public void LongPressSendsOnceAfterTwoSecondsAndAnEarlyReleaseNothing()
	{
		Host.Reset();
		Receiver target = Add<Receiver>("Target");
		UIButtonLongPressMessage button = Add<UIButtonLongPressMessage>("Button");
		button.target = target.gameObject;
		button.functionName = "OnLongPress";
		Host.Frame();
		button.SendMessage("OnPress", true);
		Host.Run(1.9f);
		// Released at 1.9 s, before the two seconds, so no message follows even a second later.
		button.SendMessage("OnPress", false);
		Host.Run(1);
		Assert.Equal(0, target.count);
		button.SendMessage("OnPress", true);
		Host.Run(2.1f);
		Assert.Equal(1, target.count);
		Host.Run(3);
		// Holding past the first message sends no second one.
		Assert.Equal(1, target.count);
	}

	[Fact]
	public void CloudsAndCopiesComeOverTimeUnderTheirSpawner()
	{
		Host.Reset();
		GameObject cloud = Host.Prefab(Scene.Obj("Cloud", null, 5));
		Scale(cloud.transform, 2, 2);
		UICloudManager clouds = Add<UICloudManager>("Clouds", 100);
		Scale(clouds, 0.5f, 0.5f);
		clouds.originalCloud = cloud;
		TestCollider copies = Add<TestCollider>();
		copies.g1 = Host.Prefab(Scene.Obj("G1", null, 9));
		Host.Run(2.1f);
		Assert.Equal(5, copies.count);
		Assert.Equal(5, copies.transform.childCount);
		// The fifth copy sits at local zero, not at the prefab's x of 9.
		Assert.Equal(Vector3.zero, copies.transform.GetChild(4).localPosition);
		Transform made = clouds.transform.GetChild(0);
		// The spawned cloud keeps the prefab's position and scale as local values under the
		// half-scaled spawner at x 100.
		Assert.Equal(new Vector3(5, 0, 0), made.localPosition);
		Assert.Equal(new Vector3(2, 2, 1), made.localScale);
		Assert.Equal(1, clouds.transform.childCount);
		Host.Run(12);
		// Further clouds come at a varying rate, so only a range is checked. debugGenerate adds
		// one at once.
		Assert.InRange(clouds.transform.childCount, 2, 3);
		clouds.debugGenerate = true;
		int before = clouds.transform.childCount;
		Host.Frame();
		Assert.Equal(before + 1, clouds.transform.childCount);
	}

	[Fact]
	public void TimedObjectGoesAfterItsTimeAndFlaresSwingBetweenMinAndMax()
	{
		Host.Reset();
		SM_destroyThisTimed timed = Add<SM_destroyThisTimed>();
		timed.destroyTime = 1;
		LensFlare flare = Scene.Obj("Flare").AddComponent<LensFlare>();
		flare.brightness = 0.51f;
		flare.gameObject.AddComponent<TestFlares>();
		float low = 1, high = 0;
		for (int f = 0; f < 90; f++)
		{
			Host.Frame();
			low = Mathf.Min(low, flare.brightness);
			high = Mathf.Max(high, flare.brightness);
			// The object still exists at frame 29 and is gone by frame 90, about its one-second
			// destroyTime later.
			if (f == 28) Assert.True(timed.gameObject != null);
		}
		Assert.True(timed.gameObject == null);
		// Brightness swings between 0.3 and 0.8. The 1/30 margins allow one frame's step past each
		// bound.
		Assert.InRange(high, 0.8f, 0.8f + 1 / 30f);
		Assert.InRange(low, 0.3f - 1 / 30f, 0.3f);
	}

	[Fact]
	public void TestMissionResetsTheGameSettingsOnce()
	{
		Host.Reset();
		GameSetting.GetInstance().playerConfiguration.completeMissionsCount = 7;
		GameSetting.GetInstance().isTutorialsOver = true;
		TestMission mission = Add<TestMission>();
		mission.test = true;
		Host.Frame();
		Assert.False(mission.test);
		Assert.Equal(0, GameSetting.GetInstance().playerConfiguration.completeMissionsCount);
		Assert.False(GameSetting.GetInstance().isTutorialsOver);
		// The -1 default shows that the count was written as 0, not left unset.
		Assert.Equal(0, PlayerPrefs.GetInt("completeMissionsCount", -1));
	}
}
