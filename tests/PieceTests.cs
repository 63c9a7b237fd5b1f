/*
 * Plays the puzzle screen that Host.PuzzleScene builds, nine 2 x 2 pieces on a 3 x 3 board, with
 * mouse drags and touches, and checks piece states, positions and the sounds logged. Shuffled
 * waits out the opening shuffle and Joined builds on it, so each test starts from a known set of
 * states.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PieceTests : HostTest {
	// Piece states
	const int SUELTA = 0, ALONE_TOUCHED = 1, UNIDA = 3, ANIMATED = 8, FINAL = 9;

	// The puzzle screen once the shuffle has landed
	Piece[] Shuffled() {
		Piece[] pieces = Host.PuzzleScene();
		// 105 frames: ShuffleGlidesEachPieceToItsOwnSlotThenFreesIt shows every piece loose by
		// this time.
		Host.Run(2.1f);
		return pieces;
	}

	// Piece 1 moved to a free spot, then piece 0 dropped with its link point near piece 1's
	Piece[] Joined() {
		Piece[] pieces = Shuffled();
		Host.Drag(pieces[1].transform.position, new Vector3(-2, -6, 0));
		// Piece 1's passive link point sits one unit left of its centre, at (-3, -6), and piece
		// 0's active point one unit right. Dropping piece 0 at (-3.8, -5.9) puts that point at
		// (-2.8, -5.9), about 0.22 away, and the join snaps piece 0 to (-4, -6).
		Host.Drag(pieces[0].transform.position, new Vector3(-3.8f, -5.9f, 0));
		return pieces;
	}

	static Vector2 At(Piece piece) { return piece.transform.position; }

	[Fact]
	public void ShuffleGlidesEachPieceToItsOwnSlotThenFreesIt() {
		// Copied before PuzzleScene, since the pieces take slots out of this list until, as
		// asserted below, none are left.
		List<Vector2> slots = Piece.initPositions.ToList();
		Piece[] pieces = Host.PuzzleScene();
		Host.Run(0.4f);
		Assert.All(pieces, p => Assert.Equal(ANIMATED, p.state));
		Assert.Equal(new Vector2(-2, 2), At(pieces[0]));
		Assert.Empty(Piece.initPositions);
		Host.Run(0.6f);
		Assert.Contains("plays mix", log.ToString());
		// Mid-shuffle, no piece rests on a slot yet.
		Assert.All(pieces, p => Assert.DoesNotContain(p.transform.position, slots.Select(s => (Vector3)s)));

		Host.Run(1.1f);
		Assert.All(pieces, p => Assert.Equal(SUELTA, p.state));
		Assert.Equal(slots.OrderBy(s => s.x).ThenBy(s => s.y), pieces.Select(At).OrderBy(s => s.x).ThenBy(s => s.y));

		// A button click refills the slots once all are taken
		Host.Click(GameObject.Find("Button_Exit_Level"));
		// The slots come back in the same order as before the shuffle.
		Assert.Equal(slots, Piece.initPositions);
	}

	[Fact]
	public void MouseOrFingerZeroDragsALoosePieceInFront() {
		Piece[] pieces = Shuffled();
		Host.Drag(pieces[4].transform.position, new Vector3(0, -6, 0));
		Assert.Equal(new Vector3(0, -6, -0.2f), pieces[4].transform.position);
		Assert.Equal(SUELTA, pieces[4].state);

		// At Z_INDEX 9 the other pieces step back
		Piece.Z_INDEX = 8;
		Input.touches = new[] { new Touch { fingerId = 0, position = At(pieces[5]), phase = TouchPhase.Began } };
		Host.Run(Host.Step);
		Assert.Equal(ALONE_TOUCHED, pieces[5].state);
		Input.touches = new[] { new Touch { fingerId = 0, position = new Vector2(3, -6), phase = TouchPhase.Moved } };
		Host.Run(Host.Step);
		Assert.Equal(new Vector3(3, -6, -0.9f), pieces[5].transform.position);
		Assert.Equal(-0.1f, pieces[4].transform.position.z, 3);

		// Another finger moves nothing
		Input.touches = new[] { new Touch { fingerId = 1, position = new Vector2(6, -6), phase = TouchPhase.Moved } };
		Host.Run(Host.Step);
		Assert.Equal(new Vector2(3, -6), At(pieces[5]));
		Input.touches = new Touch[0];
	}

	[Fact]
	public void DroppingALinkPointNearItsPartnerJoinsTheTwo() {
		Piece[] pieces = Joined();
		Assert.Equal(new Vector2(-4, -6), At(pieces[0]));
		Assert.Equal(new Vector2(-2, -6), At(pieces[1]));
		Assert.Equal(UNIDA, pieces[0].state);
		Assert.Equal(UNIDA, pieces[1].state);
		Assert.Contains("Piece0 plays join", log.ToString());
	}

	[Fact]
	public void DraggingAJoinedPieceMovesItsGroup() {
		Piece[] pieces = Joined();
		Host.Drag(At(pieces[0]), new Vector3(3, -6, 0));
		Assert.Equal(new Vector2(3, -6), At(pieces[0]));
		Assert.Equal(new Vector2(5, -6), At(pieces[1]));
		Assert.Equal(UNIDA, pieces[0].state);
		Assert.Equal(UNIDA, pieces[1].state);
		Assert.Equal(SUELTA, pieces[2].state);
	}

	[Fact]
	public void DroppingNearTheFinalPointPlacesThePieceWithItsGroup() {
		Piece[] pieces = Joined();
		// (-1.7, 2.2) is about 0.36 from piece 0's final point (-2, 2), close enough to snap.
		// Piece 1 keeps its 2-unit offset and lands on its own final point (0, 2).
		Host.Drag(At(pieces[0]), new Vector3(-1.7f, 2.2f, 0));
		Assert.Equal(new Vector3(-2, 2, 0), pieces[0].transform.position);
		Assert.Equal(new Vector3(0, 2, 0), pieces[1].transform.position);
		Assert.Equal(FINAL, pieces[0].state);
		Assert.Equal(FINAL, pieces[1].state);
		Assert.Contains("Piece0 plays final", log.ToString());

		// Placed pieces no longer move
		Host.Drag(At(pieces[1]), new Vector3(0, -6, 0));
		Assert.Equal(new Vector3(0, 2, 0), pieces[1].transform.position);
	}

	[Fact]
	public void PlacingEveryPieceShowsTheWinModal() {
		Piece[] pieces = Shuffled();
		foreach (Piece piece in pieces) {
			Host.Drag(At(piece), piece.finalPoint.position);
		}
		Assert.Equal(9, GameData.joinedPieces);
		// Find sees active objects only, so the modal counts as shown once it is active again,
		// between 1.4 and 1.6 s after the last drop.
		Host.Run(1.4f);
		Assert.Null(GameObject.Find("AlphaWhite"));
		Host.Run(0.2f);
		Assert.NotNull(GameObject.Find("AlphaWhite"));
	}
}
