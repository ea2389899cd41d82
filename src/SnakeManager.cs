// The snake's body: one PieceOfSnake per visited cell, from the entry cell (snakeBody[0]) to the
// cell under the head (the last piece), and the moving head object. GameLogic moves the head and
// tells this class which piece to redraw.
using System.Collections.Generic;
using UnityEngine;

public class SnakeManager : MonoBehaviour {

	// Prefabs: the moving head (tag "Head") and one sprite per kind of piece.
	public GameObject headPrefab, headTile, bodyTile, tailTile, holeInTile, bridgeTile;

	public enum MoveAxis { HORIZONTAL, VERTICAL }
	// FROM_TO: the four straight ones are moves (LEFT_RIGHT = to the right), the others corners.
	public enum SnakeDirection { LEFT_RIGHT, RIGHT_LEFT, TOP_DOWN, DOWN_TOP,
		LEFT_TOP, LEFT_DOWN, RIGHT_TOP, RIGHT_DOWN,
		TOP_LEFT, TOP_RIGHT, DOWN_LEFT, DOWN_RIGHT }
	public enum BodyPart { HEAD, BODY, TAIL, HOLEIN }

	// snakePath holds the cell of every piece, in the same order as snakeBody.
	public List<PieceOfSnake> snakeBody = new List<PieceOfSnake> ();
	public List<int> snakePath = new List<int> ();

	/// <summary>
	/// The entry piece at the entry cell (the hole, drawn whole once shown), and the head object on
	/// top of it.
	/// </summary>
	public void drawHead(float x, float y, int cellId, BodyPart part, SnakeDirection dir){
		addPiece (x, y, cellId, part, dir);
		snakeBody [0].tile.GetComponent<TileMaskingScript> ().fullshown = true;
		Instantiate (headPrefab, new Vector3 (x, y, 0), Quaternion.identity);
	}

	/// <summary>
	/// Appends the piece of the cell the head has just entered.
	/// </summary>
	public void drawSnake(float x, float y, int cellId, BodyPart part, SnakeDirection dir){
		addPiece (x, y, cellId, part, dir);
	}

	void addPiece(float x, float y, int cellId, BodyPart part, SnakeDirection dir){
		PieceOfSnake piece = new PieceOfSnake (tileOf (part), cellId, part, dir);
		piece.setPosition (x, y);
		snakeBody.Add (piece);
		snakePath.Add (cellId);
	}

	GameObject tileOf(BodyPart part){
		switch (part) {
		case BodyPart.HEAD:
			return headTile;
		case BodyPart.TAIL:
			return tailTile;
		case BodyPart.HOLEIN:
			return holeInTile;
		default:
			return bodyTile;
		}
	}

	// The index passed to the three methods below comes from getFirstBodyIndex: the piece under
	// the head.

	/// <summary>
	/// Called every frame while the head leaves the piece, so an unchanged tail is kept as it is.
	/// </summary>
	public void drawTail(BodyPart part, SnakeDirection dir, int tailIndex){
		PieceOfSnake piece = snakeBody [tailIndex];
		if (piece.data.body == part && piece.data.direction == dir) {
			return;
		}
		piece.switchToTail (tileOf (part), dir);
	}

	/// <summary>
	/// The piece on a teleport cell becomes the hole the snake goes into (created hidden).
	/// </summary>
	public void drawHideHole(BodyPart part, SnakeDirection dir, int tailIndex){
		snakeBody [tailIndex].switchToHoleIn (tileOf (part), dir);
	}

	/// <summary>
	/// A straight or corner body sprite; switchToBody keeps the sprite if the direction is the same.
	/// </summary>
	public void changeBodyPart(BodyPart part, SnakeDirection dir, int tailIndex){
		snakeBody [tailIndex].switchToBody (tileOf (part), dir);
	}

	/// <summary>
	/// The piece under the head, when the head has just gone onto a bridge.
	/// </summary>
	public void changeToBridge(SnakeDirection dir){
		snakeBody [snakeBody.Count - 1].switchToBridge (bridgeTile);
	}

	/// <summary>
	/// The piece behind the head, once the head has entered the next cell.
	/// </summary>
	public void replaceToSpine(SnakeDirection dir){
		snakeBody [snakeBody.Count - 2].replaceToSpine (dir);
	}

	public void replaceToSpineBridge(SnakeDirection dir){
		snakeBody [snakeBody.Count - 2].replaceToSpineBridge (dir);
	}

	/// <summary>
	/// Used when the head stays on a teleport cell whose other end is taken, which is the case at
	/// the exit end: the hole there becomes the tail the snake comes out with.
	/// </summary>
	public void setTailDirection(SnakeDirection dir){
		snakeBody [snakeBody.Count - 1].switchToTail (tailTile, dir);
	}

	public int getHeadIndex(){
		return snakePath [snakePath.Count - 1];
	}

	/// <summary>
	/// Index in snakeBody of the first piece behind the head, the one under it.
	/// </summary>
	public int getFirstBodyIndex(){
		return snakeBody.Count - 1;
	}
}
