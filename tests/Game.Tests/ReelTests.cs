using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The editor's part: runs a component's [ContextMenu] item as the inspector menu does.</summary>
static class Editor
{
	public static void Menu(Component c, string item)
	{
		c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.First(m => m.GetCustomAttributes<ContextMenu>().Any(a => a.menuItem == item)).Invoke(c, null);
	}
}

public class ReelTests : World
{
	static readonly string[] fruits = { "cherry", "bell", "seven", "bar", "lemon" };

	static AltalixDemo SlotMachine(int reels)
	{
		var root = new GameObject("Slot");
		root.SetActive(false);
		AltalixDemo demo = root.AddComponent<AltalixDemo>();
		demo.m_FruitList = fruits;
		Inspector.Fill(demo, reels);
		foreach (SpinFruit reel in demo.m_SpinFruit)
		{
			reel.m_Speed = 600f;
			reel.m_Size = 100f;
			reel.m_MaxSlowTime = 1f;
			reel.m_StopOffset = 3;
			reel.m_SlowCurve = new AnimationCurve(new Keyframe(0f, 0f, 2f, 2f), new Keyframe(1f, 1f, 0f, 0f));
			reel.m_FruitItem = Enumerable.Range(0, 5).Select(i => BootScene.Part<UISprite>("fruit" + i, reel.transform).transform).ToArray();
		}
		root.SetActive(true);
		Player.Frame();
		return demo;
	}

	static string At(SpinFruit reel, float y)
	{
		return reel.m_FruitItem.Single(t => Mathf.Abs(t.localPosition.y - y) < 0.01f).GetComponent<UISprite>().spriteName;
	}

	[Fact]
	public void SpinButtonStartsEveryReelAndTheSecondPressStopsThemOnTheChosenSymbols()
	{
		AltalixDemo demo = SlotMachine(3);
		int[] stops = new int[3];
		float[][] seen = new float[3][];   // where each reel's stop listener finds its items
		for (int i = 0; i < 3; i++) { SpinFruit r = demo.m_SpinFruit[i]; int n = i; r.d_OnStop += () => { stops[n]++; seen[n] = r.m_FruitItem.Select(t => t.localPosition.y).ToArray(); }; }
		Vector3 before = demo.m_SpinFruit[2].m_FruitItem[0].localPosition;

		Click(demo.m_SpinButton.transform);
		Player.Frame();
		Assert.Equal(SlotGameState.Spin, demo.m_GameState);
		Assert.All(demo.m_SpinFruit, r => Assert.False(r.IsStop()));
		Assert.Equal(before.y - 20f, demo.m_SpinFruit[2].m_FruitItem[0].localPosition.y, 3);
		Player.Frame(17);

		// The press draws the nine symbols in reel order (top, middle, bottom): seeded, they are known.
		Random.InitState(5);
		string[] chosen = Enumerable.Range(0, 9).Select(_ => fruits[Random.Range(0, fruits.Length)]).ToArray();
		Random.InitState(5);
		Click(demo.m_SpinButton.transform);
		Assert.Equal(SlotGameState.Slow, demo.m_GameState);
		Click(demo.m_SpinButton.transform);   // ignored while slowing down
		int frames = 0;
		while (!demo.m_SpinFruit.All(r => r.IsStop()) && frames < 100) { Player.Frame(); frames++; }

		// A spinning reel would cover the last three rows in 15 frames; slowing down takes the curve's second.
		Assert.InRange(frames, 30, 36);
		Assert.Equal(SlotGameState.Stop, demo.m_GameState);
		for (int i = 0; i < 3; i++)
		{
			SpinFruit reel = demo.m_SpinFruit[i];
			Assert.Equal(new[] { chosen[3 * i], chosen[3 * i + 1], chosen[3 * i + 2] }, new[] { At(reel, 100f), At(reel, 0f), At(reel, -100f) });
			Assert.Equal(reel.m_FruitItem.Select(t => t.localPosition.y), seen[i]);
		}
		Player.Frame(30);
		Assert.Equal(new[] { 1, 1, 1 }, stops);
		NoErrors();
	}

	static slotGamePanel PayLines(params Vector3[] points)
	{
		var root = new GameObject("GamePanel");
		root.SetActive(false);
		slotGamePanel panel = root.AddComponent<slotGamePanel>();
		slotPayLineControl line = BootScene.Part<UISprite>("3", root.transform).gameObject.AddComponent<slotPayLineControl>();
		line.points = points;
		GRLineRenderer gr = BootScene.Part<GRLineRenderer>("line", line.transform);
		gr.transform.localPosition = new Vector3(5f, 5f, 0f);   // pinned to the origin by the pay line
		panel.payLines = new[] { line };
		root.SetActive(true);
		return panel;
	}

	[Fact]
	public void APayLineLightsDrawsAlongItsPointsOverFramesAndGoesOff()
	{
		Vector3[] points = { new Vector3(-2f, 0f, 0f), new Vector3(0f, 1f, 0f), new Vector3(2f, -1f, 0f) };
		slotGamePanel panel = PayLines(points);
		slotPayLineControl line = panel.payLines[0];
		UISprite number = line.GetComponent<UISprite>();
		Assert.Equal("off3", number.spriteName);
		Assert.Equal(Vector3.zero, line.grLine.transform.position);
		Player.Frame();

		Editor.Menu(panel, "drawPayLine");
		Assert.Equal("on3", number.spriteName);
		Player.Frame(30);
		// 2.5 units a second, 31 steps (the call's own and 30 frames): the tip is on the second segment.
		Vector3[] drawn = line.grLine.m_Points;
		Assert.Equal(points[1], drawn[1]);
		Assert.Equal(0.583f, drawn[2].x, 2);
		Assert.Equal(0.417f, drawn[2].y, 2);
		Player.Frame(25);
		Assert.Equal(points, line.grLine.m_Points);
		// Two joined quads: their corners meet at the middle point.
		Mesh mesh = Graphics.drawn.Single().mesh;
		Assert.Equal(8, mesh.vertices.Length);
		Assert.Equal(new[] { 0, 1, 2, 1, 3, 2, 4, 5, 6, 5, 7, 6 }, mesh.triangles);
		Assert.Equal(mesh.vertices[2], mesh.vertices[4]);
		Assert.Equal(0f, (mesh.vertices[2] + mesh.vertices[3]).x / 2f, 3);

		Editor.Menu(panel, "offPayLine");
		Assert.Equal("off3", number.spriteName);
		Assert.False(line.grLine.gameObject.activeSelf);
		line.reset();
		Assert.Empty(line.grLine.m_Points);
		NoErrors();
	}

	[Fact]
	public void ALineRendererBuildsQuadsForItsPointsAndLetsEachOldMeshGo()
	{
		GRLineRenderer gr = PayLines().GetComponentInChildren<GRLineRenderer>();
		gr.lineSize = 1f;
		gr.transform.position = new Vector3(5f, 5f, 0f);
		gr.m_Points = new[] { new Vector3(0f, 0f, 0f), new Vector3(4f, 0f, 0f) };
		Player.Frame();
		Mesh mesh = Graphics.drawn.Single().mesh;
		// Half the width each side of the segment, in the renderer's local space.
		Assert.Equal(new[] { new Vector3(-5f, -4.5f, 0f), new Vector3(-5f, -5.5f, 0f), new Vector3(-1f, -4.5f, 0f), new Vector3(-1f, -5.5f, 0f) }, mesh.vertices);
		// A long and a short segment at a right angle: the joint halves the corner.
		gr.m_Points = new[] { new Vector3(0f, 0f, 0f), new Vector3(4f, 0f, 0f), new Vector3(4f, 1f, 0f) };
		Player.Frame();
		Assert.True(mesh == null);   // the rebuild let the old mesh go
		Vector3 joint = Graphics.drawn.Single().mesh.vertices[2] - Graphics.drawn.Single().mesh.vertices[3];
		Assert.Equal(-joint.x, joint.y, 3);
		gr.m_Points = new[] { Vector3.one };
		Player.Frame();
		Assert.Empty(Graphics.drawn.Single().mesh.vertices);
		NoErrors();
	}

	[Fact]
	public void DrawLineBuildsItsQuadBetweenTwoPointsAndFollowsThem()
	{
		var root = new GameObject("Quad");
		root.SetActive(false);
		root.AddComponent<MeshFilter>();
		AltalixDrawLine quad = root.AddComponent<AltalixDrawLine>();
		Inspector.Fill(quad, 2);
		quad.m_LineSize = 0.5f;
		quad.m_Point[1].localPosition = new Vector3(2f, 0f, 0f);
		root.SetActive(true);
		Player.Frame();
		Mesh mesh = root.GetComponent<MeshFilter>().mesh;
		Assert.Equal(new[] { new Vector3(0f, -0.5f, 0f), new Vector3(0f, 0.5f, 0f), new Vector3(2f, -0.5f, 0f), new Vector3(2f, 0.5f, 0f) }, mesh.vertices);
		Assert.Equal(new[] { 0, 1, 2, 2, 1, 3 }, mesh.triangles);   // both triangles wind the same way
		quad.m_Point[1].localPosition = new Vector3(0f, 3f, 0f);
		Player.Frame();
		Assert.Equal(new Vector3(0.5f, 3f, 0f), mesh.vertices[2]);
		NoErrors();
	}
}
