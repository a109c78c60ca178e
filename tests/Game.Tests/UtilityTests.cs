/*
 * Tests game components that work without a login: camera shake, dragging board pieces, waypoint
 * path finding, tiled wallpaper, the ciphered game log, currency rewards and the confirmation
 * window. Each test builds its GameObjects directly in a fresh World. Objects whose startup code
 * needs fields are built inactive and switched on after they are set. Time passes only through
 * Player.Frame, RunSeconds and RunUntil.
 */
using System.Linq;
using UnityEngine;
using WaypointSystem;
using Xunit;

public class UtilityTests : World
{
	/// <summary>
	/// Compares positions by distance rather than exactly, because pieces and agents move by
	/// per-frame steps.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		Assert.True((expected - actual).magnitude < tolerance, "expected " + expected + ", was " + actual);
	}

	[Fact]
	public void ShakeAndEarthquakeMoveTheCameraAndReturnIt()
	{
		CameraShake cam = Inspector.Build<CameraShake>("Main Camera");
		Player.Frame();
		// The first vector moves the position and the second turns the rotation. After 0.6 s, both
		// are back at rest exactly.
		CameraShake.shake(new Vector3(1f, 0f, 0f), new Vector3(0f, 0f, 10f));
		Player.Frame(5);
		Assert.NotEqual(0f, cam.transform.localPosition.x);
		Assert.NotEqual(0f, Quaternion.Angle(Quaternion.identity, cam.transform.localRotation));
		Player.RunSeconds(0.6f);
		Assert.Equal(Vector3.zero, cam.transform.localPosition);
		Assert.Equal(Quaternion.identity, cam.transform.localRotation);

		// An earthquake only moves the camera along y, and it settles within 1 s.
		CameraShake.earthquake(1f);
		Player.Frame(5);
		Assert.NotEqual(0f, cam.transform.localPosition.y);
		Assert.Equal(0f, cam.transform.localPosition.x);
		Player.RunSeconds(1f);
		Assert.Equal(Vector3.zero, cam.transform.localPosition);
		NoErrors();
	}

	// The board's camera looks down z from -10 with an orthographic half height of 5 on a 1280x720 screen.
	static Vector3 Screen(float x, float y) { return new Vector3(640f + x / (5f * 1280f / 720f) * 640f, 360f + y / 5f * 360f, 0f); }

	/// <summary>
	/// The piece is built inactive so that Draggable's startup sees NonStackable and MaxSpeed
	/// already set.
	/// </summary>
	static Draggable Piece(string name, Vector3 at, bool nonStackable)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		go.transform.position = at;
		Draggable d = go.AddComponent<Draggable>();
		Inspector.Fill(d, 1);
		d.NonStackable = nonStackable;
		d.MaxSpeed = 30f;
		go.SetActive(true);
		return d;
	}

	[Fact]
	public void APieceIsPickedUpDraggedAndDroppedOntoTheNearestPlace()
	{
		TouchBackground board = Inspector.Build<TouchBackground>("Board");
		board.cam.orthographic = true;
		board.cam.transform.position = new Vector3(0f, 0f, -10f);
		// This is the sorting layer a piece is lifted to while it is dragged. It returns to 0 on
		// release.
		board.topLayer = 7;
		Draggable piece = Piece("piece", Vector3.zero, false);
		piece.CanDropOnNonStackable = true;
		int outOfBounds = 0;
		// Counts the out-of-bounds notices the piece sends.
		piece.AddListener(() => outOfBounds++);
		Player.Frame();

		Assert.True(UICamera.Press(piece.gameObject, true));
		Assert.True(piece.isDragged);
		Assert.Equal(7, piece.sprites[0].sortingLayerID);
		Input.mousePosition = Screen(2f, 1f);
		UICamera.Drag(piece.gameObject, new Vector2(1f, 1f));
		Player.Frame();
		// The target (2,1) is about 2.24 units away. After one frame the piece has covered one
		// unit of that path, and after three more frames it is on the target.
		Near(new Vector3(2f, 1f, 0f).normalized, piece.transform.position);
		Player.Frame(3);
		Near(new Vector3(2f, 1f, 0f), piece.transform.position);
		UICamera.Press(piece.gameObject, false);
		Assert.False(piece.isDragged);
		Assert.Equal(0, piece.sprites[0].sortingLayerID);
		Near(new Vector3(2f, 1f, 0f), piece.transform.position);

		// Dropped past the edge it bounces back in by Rebounce, and its listeners hear of it a frame later.
		UICamera.Press(piece.gameObject, true);
		// The drag target is beyond the board's edge. After release, the piece is found at (2,0).
		Input.mousePosition = Screen(7f, 0f);
		UICamera.Drag(piece.gameObject, new Vector2(1f, 0f));
		Player.Frame(6);
		UICamera.Press(piece.gameObject, false);
		Near(new Vector3(2f, 0f, 0f), piece.transform.position);
		Assert.Equal(0, outOfBounds);
		Player.Frame(2);
		Assert.Equal(1, outOfBounds);

		// A piece that may not lie on a non-stackable one is moved clear of it, still on the board.
		Draggable block = Piece("block", new Vector3(-2f, 0f, 0f), true);
		Player.Frame();
		// The piece is placed half a unit from the block's centre and released without a new
		// press, so only the drop rules apply.
		piece.transform.position = new Vector3(-2f, 0.5f, 0f);
		piece.CanDropOnNonStackable = false;
		UICamera.Press(piece.gameObject, false);
		Vector3 p = piece.transform.position;
		// The piece ends at least Rebounce from the block and still inside board.area.
		Assert.True((p - block.transform.position).magnitude >= piece.Rebounce);
		Assert.True(board.area.Contains(new Vector2(p.x, p.y)));
		NoErrors();
	}

	/// <summary>
	/// Places a waypoint on the ground plane, using z as the second coordinate.
	/// </summary>
	static Waypoint Node(string name, float x, float z)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, 0f, z);
		return go.AddComponent<Waypoint>();
	}

	[Fact]
	public void AnAgentFindsAPathByNameThroughTheNeighboursAndWalksIt()
	{
		Waypoint a = Node("A", 0f, 0f), b = Node("B", 0f, 4f), c = Node("C", 4f, 4f), d = Node("D", 4f, 0f);
		// The links go one way only: A to B to C to D. Nothing leads back to A.
		a.neighbor.Add(b);
		b.neighbor.Add(c);
		c.neighbor.Add(d);
		var go = new GameObject("agent");
		// The agent starts about 1.12 from B and about 3.04 from A, so its first frame picks B as
		// its current waypoint.
		go.transform.position = new Vector3(0.5f, 0f, 3f);
		WaypointAgent agent = go.AddComponent<WaypointAgent>();
		Player.Frame();
		Assert.Same(b, agent.currentWaypoint);

		agent.SetPath("A");   // no way back from B
		Assert.False(agent.IsMoving);
		agent.SetPath("D");
		Assert.True(agent.IsMoving);
		bool passedC = false;
		// This runs up to 600 frames until the agent stops, recording whether it passed C on the
		// way.
		Assert.True(Player.RunUntil(() => { passedC |= agent.currentWaypoint == c; return !agent.IsMoving; }, 600));
		Assert.True(passedC);
		Assert.Same(d, agent.currentWaypoint);
		Assert.Same(d, agent.destinationWaypoint);
		Assert.True((go.transform.position - d.transform.position).magnitude <= agent.stoppingDistance);
		// On arrival, the agent also takes D's rotation, to within one degree.
		Assert.True(Quaternion.Angle(go.transform.rotation, d.transform.rotation) <= 1f);
		NoErrors();
	}

	[Fact]
	public void AnAgentTakesTheShorterOfTwoRoutesThoughTheLongerIsLookedAtFirst()
	{
		// Far is nearer the start but its route is longer; the short route has one hop more.
		Waypoint s = Node("S", 0f, 0f), far = Node("Far", -1f, -1f), near = Node("Near", 0f, 2f), mid = Node("Mid", 0f, 4f), t = Node("T", 0f, 6f);
		// S is linked to Far first. The route through Far is about 1.41 + 7.07 = 8.49 long, while
		// S, Near, Mid, T is 2 + 2 + 2 = 6.
		s.neighbor.Add(far);
		s.neighbor.Add(near);
		far.neighbor.Add(t);
		near.neighbor.Add(mid);
		mid.neighbor.Add(t);
		// The agent starts at the origin, on S.
		WaypointAgent agent = new GameObject("agent").AddComponent<WaypointAgent>();
		Player.Frame();
		agent.SetPath("T");
		bool passedNear = false, passedFar = false;
		Assert.True(Player.RunUntil(() => { passedNear |= agent.currentWaypoint == near; passedFar |= agent.currentWaypoint == far; return !agent.IsMoving; }, 600));
		Assert.True(passedNear && !passedFar);
		Assert.Same(t, agent.currentWaypoint);
		NoErrors();
	}

	[Fact]
	public void RepeatedSpriteTilesRegisterAndTakeTheChosenWallpaper()
	{
		var wall = new GameObject("Wall");
		// The wall stays inactive until its controller lists, its repeat counts and its sprite are
		// set.
		wall.SetActive(false);
		wall.transform.position = new Vector3(10f, 0f, 0f);
		wall.transform.localScale = new Vector3(2f, 2f, 1f);
		MjTextureController textures = wall.AddComponent<MjTextureController>();
		RepeatSpriteBoundary repeat = wall.AddComponent<RepeatSpriteBoundary>();
		// A count of 1 on each axis gives cells at -1, 0 and 1, which makes a 3 by 3 grid.
		repeat.x = 1;
		repeat.y = 1;
		SpriteRenderer original = wall.GetComponent<SpriteRenderer>();
		original.sprite = Sprite.Create(new Texture2D(100, 50), new Rect(0f, 0f, 100f, 50f), new Vector2(0.5f, 0.5f));
		Sprite day = new Sprite { name = "day" }, night = new Sprite { name = "night" }, blue = new Sprite { name = "blue" };
		textures.wallpapers = new[] { day, night };
		textures.tilebacks = new[] { blue };
		SpriteRenderer tile = new GameObject("tile").AddComponent<SpriteRenderer>();
		textures.tilerenderers.Add(tile);
		wall.SetActive(true);

		// A 3 by 3 grid one sprite apart (the template tile stays at the centre), the original hidden.
		Assert.False(original.enabled);
		// The 10 renderers are the template tile and the nine grid cells.
		Assert.Equal(10, textures.wallrenderers.Count);
		// Skip(1) drops the template. Sorting by x then y puts the cells in the same order as the
		// grid below.
		var cells = textures.wallrenderers.Skip(1).Select(r => r.transform.position - wall.transform.position).OrderBy(v => v.x).ThenBy(v => v.y).ToArray();
		var grid = from gx in new[] { -1f, 0f, 1f } from gy in new[] { -0.5f, 0f, 0.5f } select new Vector3(gx, gy, 0f);
		Assert.Equal(grid.ToArray(), cells);
		Assert.All(textures.wallrenderers, r => Assert.True(r.transform.parent == wall.transform));

		MjTextureController.instance.SetWallpaper("night");
		MjTextureController.instance.SetTile("blue");
		Assert.All(textures.wallrenderers, r => Assert.Same(night, r.sprite));
		Assert.Same(blue, tile.sprite);
		// An unknown name leaves every sprite as it was.
		textures.SetWallpaper("missing");
		Assert.All(textures.wallrenderers, r => Assert.Same(night, r.sprite));
		NoErrors();
	}

	[Fact]
	public void GameLogKeepsItsEntriesCipheredAndReadsForeignValuesAsFresh()
	{
		GameLog.AddLog("log1", "won 10");
		GameLog.AddLog("log1", "lost 5");
		// Entries are joined with "|" in the order they were added.
		Assert.Equal("won 10|lost 5", GameLog.GetLog("log1"));
		// The stored value is ciphered, and Decrypt gives back the joined text.
		Assert.DoesNotContain("won", PlayerPrefs.GetString("log1"));
		Assert.Equal("won 10|lost 5", GameSecurity.StringCipher.Decrypt(PlayerPrefs.GetString("log1")));
		GameLog.ClearLog("log1");
		Assert.Null(GameLog.GetLog("log1"));

		PlayerPrefs.SetString("log2", "plain text");
		// A value the cipher cannot read comes back as null, and its key is deleted.
		Assert.Null(GameLog.GetLog("log2"));
		Assert.False(PlayerPrefs.HasKey("log2"));
		PlayerPrefs.SetString("log3", "plain text");
		// Adding to such a key starts a fresh log instead of appending to the unreadable text.
		GameLog.AddLog("log3", "fresh");
		Assert.Equal("fresh", GameLog.GetLog("log3"));
	}

	[Fact]
	public void RewardsAddOnlyCurrencyAndTheWindowAnswersItsCaller()
	{
		int gems = PxSave.instance.gem;
		new ClientReward(RewardType.IN_GAME_CURRENCY, (int)InGameCurrency.gem, 30).collect();
		// Only the IN_GAME_CURRENCY reward adds to PxSave. The Coin-type reward leaves the coin
		// balance at 0.
		new ClientReward(RewardType.Coin, (int)InGameCurrency.coin, 500).collect();
		Assert.Equal(gems + 30, (int)PxSave.instance.gem);
		Assert.Equal(0, (int)PxSave.instance.coin);

		ConfirmationWindow window = Inspector.Build<ConfirmationWindow>();
		window.window.SetActive(false);
		var answers = new System.Collections.Generic.List<bool>();
		// A call with a cost writes the question to halfDes, shows the price and turns on the icon
		// for the cost's currency.
		ConfirmationWindow.Create("Buy?", new ItemCost(InGameCurrency.gem, 30), answers.Add);
		Assert.True(window.window.activeSelf);
		Assert.Equal("Buy?", window.halfDes.text);
		Assert.Equal("30", window.priceLabel.text);
		Assert.True(window.gem.enabled);
		Assert.False(window.coin.enabled);
		ConfirmationWindow.Confirm(false);
		Assert.False(window.window.activeSelf);
		// A call without a cost uses description and shows no gem icon.
		ConfirmationWindow.Create("Log out?", answers.Add);
		Assert.Equal("Log out?", window.description.text);
		Assert.False(window.gem.enabled);
		ConfirmationWindow.Confirm(true);
		// Each Confirm answers the callback of the latest Create, in order.
		Assert.Equal(new[] { false, true }, answers);
		NoErrors();
	}
}
