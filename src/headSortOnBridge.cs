/*
 * Lifts the snake head's sprite over bridges. When the head's trigger enters a slot whose cell
 * GameLogic.isGoingOnBridge accepts, the sprite moves to the "snakes on bridges" sorting layer and
 * that cell's position is stored. While the head moves horizontally, Update then bends the
 * sprite's local height and tilt according to its horizontal distance from that cell. Leaving such
 * a cell, or passing the far end of the ±80 window, resets the local transform.
 */
using UnityEngine;

public class headSortOnBridge : MonoBehaviour {

    bool snakeOnBridge = false;

    float cellx;
    float celly;
    /// <summary>
    /// Half-width of the distX window over which the sprite is bent.
    /// </summary>
    int offset = 80;

    MovingHead head;
    SnakeManager.SnakeDirection dir;
	// Use this for initialization
	void Awake () {
        head = transform.parent.gameObject.GetComponent<MovingHead>();
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.GetComponent<slot>())
        {
            int id = other.gameObject.GetComponent<slot>().id;
            if (GameLogic.isGoingOnBridge(id))
            {
                gameObject.GetComponent<Renderer>().sortingLayerName = "snakes on bridges";
                cellx = GameLogic.getCellPos(id).x;
                celly = GameLogic.getCellPos(id).y;
                snakeOnBridge = true;
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.GetComponent<slot>())
        {
            int id = other.gameObject.GetComponent<slot>().id;
            // Cells for which isOnBridge is true keep the raised state; only leaving a cell that
            // is going onto the bridge but is not on it resets it.
            if (GameLogic.isGoingOnBridge(id) && !GameLogic.isOnBridge(id))
            {
                resetTransform();
                snakeOnBridge = false;
            }
        }
    }
    void Update()
    {
        float distX = gameObject.transform.position.x - cellx;
        float distY = gameObject.transform.position.y - celly;
        try
        {
            // Skipped when the head's target cell equals the cell of the second-to-last body
            // entry. Any exception in this block is swallowed, and bending is skipped for that
            // frame.
            if (snakeOnBridge && GameLogic.getTargetPos(head.dir) != GameLogic.snakeManager.snakeBody[GameLogic.snakeManager.snakeBody.Count - 2].data.cellID)
            {
                if (head.dir == SnakeManager.SnakeDirection.RIGHT_LEFT)
                {
                    // Moving right to left, distX falls from 80 toward -80. Inside the window the
                    // sprite is bent, and once distX reaches -80 the transform is reset. At distX
                    // 80 the angle is 1.9, cos is about -0.32, so y is about -16.
                    if (distX > -offset)
                    {
                        if (distX < offset)
                        {
                            float convertedX = GLOBAL.ConvertRange(offset, -offset, 1.9f, 4.57f, distX); //zamiana zakresu dist
                            convertedX = Mathf.Cos(convertedX);
                            gameObject.transform.localPosition = new Vector2(0, convertedX * 50);
                            // The tilt changes by 0.6 degrees per unit of distX, for example -30
                            // degrees at distX 50, offset by the transform's rotation.z.
                            gameObject.transform.localEulerAngles = new Vector3(0, 0, gameObject.transform.rotation.z - distX * 0.6f);
                        }
                    }
                    else
                    {
                        resetTransform();
                    }
                }
                else if (head.dir == SnakeManager.SnakeDirection.LEFT_RIGHT)
                {
                    // Mirror of the right-to-left case for left-to-right movement; the reset
                    // happens once distX reaches 80.
                    if (distX < offset)
                    {
                        if (distX > -offset)
                        {
                            // At distX 80, cos(1.57) is about 0, so y returns to about 0. At -80,
                            // cos(-1.3) is about 0.27, so y is about 13.
                            float convertedX = GLOBAL.ConvertRange(-offset, offset, -1.3f, 1.57f, distX); //zamiana zakresu dist
                            convertedX = Mathf.Cos(convertedX);
                            gameObject.transform.localPosition = new Vector2(0, convertedX * 50);
                            gameObject.transform.localEulerAngles = new Vector3(0, 0, gameObject.transform.rotation.z - distX * 0.6f);
                        }
                    }
                    else
                    {
                        resetTransform();
                    }
                }
            }
        }
        catch(System.Exception)
        {

        }
    }

    public void resetTransform()
    {
        // Also clears the flag, so Update stops bending until the next qualifying trigger; the
        // sorting layer is not changed back here.
        snakeOnBridge = false;
        gameObject.transform.localEulerAngles = Vector3.zero;
        gameObject.transform.localPosition = Vector2.zero;
    }
}
