/*
 * Holds one snake segment as a data record (direction, body part, cell ID) paired with a spawned
 * tile GameObject. The create methods fill both and must run before anything else, because every
 * other method reads tile or data. Each switch/replace method swaps the visual the same way: it
 * reads the old tile's x and y, destroys it, instantiates a new prefab and puts that prefab at the
 * same x and y. A static flag shared by all segments alternates the prefab chosen for straight
 * segments.
 */
using UnityEngine;

public class PieceOfSnake
{
	public GameObject tile;
	public SnakeData data;
	/// <summary>
	/// Shared by every instance and flipped on every getSpineAnim call, so straight segments
	/// alternate prefabs across the whole snake.
	/// </summary>
	static bool randomizer = false;

	public class SnakeData
	{
		public SnakeManager.SnakeDirection direction;	// direction of a snake
		public SnakeManager.BodyPart body;				// body type
		public int cellID;								// ID of gameslots
	}

	/// <summary>
	/// Delegates to createBody, and createHead and createTail set the same fields in the same way.
	/// </summary>
	public PieceOfSnake( GameObject tileset, int id, SnakeManager.BodyPart b, SnakeManager.SnakeDirection dir )
	{
		createBody( tileset, id, b, dir );
	}

	public void createBody( GameObject tileset, int id, SnakeManager.BodyPart b, SnakeManager.SnakeDirection dir )
	{
		data = new SnakeData();
		data.cellID = id;
		data.body = b;
		data.direction = dir;

		// The new tile keeps the prefab's own position, so callers place it with setPosition.
		tile = GameObject.Instantiate( tileset );
	}

	public void createHead( GameObject tileset, int id, SnakeManager.BodyPart b, SnakeManager.SnakeDirection dir )
	{
		data = new SnakeData();
		data.cellID = id;
		data.body = b;
		data.direction = dir;
		
		tile = GameObject.Instantiate( tileset );
	}

	public void createTail( GameObject tileset, int id, SnakeManager.BodyPart b, SnakeManager.SnakeDirection dir )
	{
		data = new SnakeData();
		data.cellID = id;
		data.body = b;
		data.direction = dir;
		
		tile = GameObject.Instantiate( tileset );
	}

	public void switchToBody( GameObject newTile, SnakeManager.SnakeDirection dir )
	{
		// When the direction is unchanged nothing is rebuilt, and the existing tile and its
		// position stay as they are; data.body is never changed here.
		if( dir == data.direction )	{ return; }

		// Only x and y are carried over, so assigning a Vector2 puts the new tile at z = 0.
		float x = tile.transform.position.x;
		float y = tile.transform.position.y;

		GameObject.Destroy( tile );

		tile = GameObject.Instantiate( newTile );
		tile.transform.position = new Vector2( x, y );
		data.direction = dir;
	}

	/// <summary>
	/// Only the visual is replaced, and data keeps its body part and direction.
	/// </summary>
	public void switchToBridge( GameObject newTile )
	{
		float x = tile.transform.position.x;
		float y = tile.transform.position.y;
		
		GameObject.Destroy( tile );
		
		tile = GameObject.Instantiate( newTile );
		tile.transform.position = new Vector2( x, y );
	}

	public void replaceToSpineBridge( SnakeManager.SnakeDirection dir )
	{
		float x = tile.transform.position.x;
		float y = tile.transform.position.y;

		GameObject.Destroy( tile );

		// Right and left
		if( dir == SnakeManager.SnakeDirection.LEFT_RIGHT )
		{
			tile = GameObject.Instantiate( ASSET_MANAGER.sSnake17 );
		}
		else
		{
			tile = GameObject.Instantiate( ASSET_MANAGER.sSnake18 );
		}
		
		// Sets scale to 1.01 on every axis, overriding whatever scale the prefab had.
		tile.transform.localScale = new Vector3( 1.01f, 1.01f, 1.01f );
		tile.transform.position = new Vector2( x, y );
	}

	public void replaceToSpine( SnakeManager.SnakeDirection dir )
	{
		float x = tile.transform.position.x;
		float y = tile.transform.position.y;
		
		GameObject.Destroy( tile );

		// Each call flips the shared randomizer, so two straight segments replaced one after
		// another get different prefabs.
		tile = GameObject.Instantiate( getSpineAnim( dir ) );
		tile.transform.localScale = new Vector3( 1.01f, 1.01f, 1.01f );
		tile.transform.position = new Vector2( x, y );
	}

	public GameObject getSpineAnim( SnakeManager.SnakeDirection dir )
	{
		// Flips before the switch on every call, corners included. For example, if the flag is
		// false, a TOP_DOWN call sets it true and returns sSnake08, and the next TOP_DOWN call
		// returns sSnake14.
		randomizer = !randomizer;
		
		switch( dir )
		{
			case SnakeManager.SnakeDirection.LEFT_DOWN : return ASSET_MANAGER.sSnake02;
			case SnakeManager.SnakeDirection.RIGHT_DOWN : return ASSET_MANAGER.sSnake05;
			case SnakeManager.SnakeDirection.TOP_DOWN : return randomizer ? ASSET_MANAGER.sSnake08 : ASSET_MANAGER.sSnake14;
			
			case SnakeManager.SnakeDirection.TOP_LEFT : return ASSET_MANAGER.sSnake04;
			case SnakeManager.SnakeDirection.RIGHT_LEFT : return randomizer ? ASSET_MANAGER.sSnake06 : ASSET_MANAGER.sSnake16;
			case SnakeManager.SnakeDirection.DOWN_LEFT : return ASSET_MANAGER.sSnake07;
			
			case SnakeManager.SnakeDirection.RIGHT_TOP : return ASSET_MANAGER.sSnake03;
			case SnakeManager.SnakeDirection.DOWN_TOP : return randomizer ? ASSET_MANAGER.sSnake09 : ASSET_MANAGER.sSnake13;
			case SnakeManager.SnakeDirection.LEFT_TOP : return ASSET_MANAGER.sSnake12;
			
			case SnakeManager.SnakeDirection.TOP_RIGHT : return ASSET_MANAGER.sSnake10;
			case SnakeManager.SnakeDirection.DOWN_RIGHT : return ASSET_MANAGER.sSnake01;
			case SnakeManager.SnakeDirection.LEFT_RIGHT : return randomizer ? ASSET_MANAGER.sSnake11 : ASSET_MANAGER.sSnake15;
		}

		// Returned for any direction not listed above.
		return null;
	}

	public void switchHeadToTop()
	{
		// Assumes the current tile carries a HeadSwitcher component.
		tile.GetComponent<HeadSwitcher>().switchToTop();
	}

	public void switchHeadToSide()
	{
		tile.GetComponent<HeadSwitcher>().switchToSide();
	}

	public void switchToHead( GameObject newTile, SnakeManager.SnakeDirection dir )
	{
		float x = tile.transform.position.x;
		float y = tile.transform.position.y;

		GameObject.Destroy( tile );

		tile = GameObject.Instantiate( newTile );
		tile.transform.position = new Vector2( x, y );
		data.direction = dir;
	}

	public void switchToTail( GameObject newTile, SnakeManager.SnakeDirection dir )
	{
		float x = tile.transform.position.x;
		float y = tile.transform.position.y;

		GameObject.Destroy( tile );

		tile = GameObject.Instantiate( newTile );
		tile.transform.position = new Vector2( x, y );

		// Unlike switchToBody and switchToHead, this also rewrites the body part.
		data.body = SnakeManager.BodyPart.TAIL;
		data.direction = dir;
	}

	public void switchToHoleIn( GameObject newTile, SnakeManager.SnakeDirection dir )
	{
		float x = tile.transform.position.x;
		float y = tile.transform.position.y;
		
		GameObject.Destroy( tile );
		
		tile = GameObject.Instantiate( newTile );
		// Spawned inactive, so the tile is placed but not shown until it is activated.
		tile.SetActive( false );
		tile.transform.position = new Vector2( x, y );

		data.body = SnakeManager.BodyPart.HOLEIN;
		data.direction = dir;
	}

	public void setPosition( float x, float y )
	{
		tile.transform.position = new Vector2( x, y );
	}

	public Vector2 getPosition()
	{
		// The transform's Vector3 position converts to Vector2, dropping z.
		return tile.transform.position;
	}

	/// <summary>
	/// Removes only the tile, and data is left as it was.
	/// </summary>
	public void destroy()
	{
		GameObject.Destroy( tile );
	}
}
