/*
 * Reads arrow and axis input every frame for the snake's head and passes the movement to the
 * static GameLogic. Horizontal input takes priority over vertical. The chosen direction turns the
 * head with a DOTween rotation and is passed to GameLogic.moveSnake together with the previous
 * direction. Releasing any arrow key calls GameLogic.springHead. Trigger contacts after the first
 * one either add a snake piece at a slot or play the eat animation. disableMoving and enableMoving
 * switch all of this input handling off and on.
 */
using UnityEngine;
using DG.Tweening;

public class MovingHead : MonoBehaviour {

    public SnakeManager.SnakeDirection dir;
    private SnakeManager.SnakeDirection lastDir;
    public float headMovingSpeed = 200f;
    public float rSpeed = 2.2f;
    bool isMoving;
    public HeadSwitcher switcher;
    private bool disabled;
    public float xMovement;
    public float yMovement;
    public bool springed;

    private bool first = true;

    private Renderer rend;

    private Vector2 lastPos;
    private float deltaPos;

	// Use this for initialization
	void Start () {
        // The head starts facing left to right, which matches a rotation of 0.
        dir = SnakeManager.SnakeDirection.LEFT_RIGHT;
        lastDir = SnakeManager.SnakeDirection.LEFT_RIGHT;
        lastPos = this.gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        
        if (!disabled)
        {

            // This fires on the frame any arrow key is released, separately from the axis values
            // read below.
            if (Input.GetKeyUp("left") || Input.GetKeyUp("right") || Input.GetKeyUp("up") || Input.GetKeyUp("down"))
            {
                springed = true;
                GameLogic.springHead(this.gameObject, dir);

            }

            xMovement = Input.GetAxis("Horizontal");
            yMovement = Input.GetAxis("Vertical");

            // Horizontal wins when both axes are nonzero, because the vertical branch runs only
            // when x is exactly 0.
            if (xMovement != 0)
            {
                // playMovin runs only when the head goes from idle to moving, and playIdle only on
                // the reverse change.
                if (!isMoving)
                {
                    switcher.playMovin();
                }
                isMoving = true;
                GameLogic.currentAxis = SnakeManager.MoveAxis.HORIZONTAL;
                if (xMovement > 0)
                {
                    dir = SnakeManager.SnakeDirection.LEFT_RIGHT;
                    // Target angles around z: right 0, left 180, down -90, up 90 degrees.
                    rotateHead(0, rSpeed, dir);
                }
                else
                {

                    dir = SnakeManager.SnakeDirection.RIGHT_LEFT;
                    rotateHead(180, rSpeed, dir);
                }
                GameLogic.moveSnake(this.gameObject, dir, lastDir, new Vector2(xMovement, 0), SnakeManager.MoveAxis.HORIZONTAL);
                lastDir = dir;

            }
            else if (yMovement != 0)
            {
                if (!isMoving)
                {
                    switcher.playMovin();
                }
                isMoving = true;
                GameLogic.currentAxis = SnakeManager.MoveAxis.VERTICAL;
                if (yMovement < 0)
                {
                    dir = SnakeManager.SnakeDirection.TOP_DOWN;
                    rotateHead(-90, rSpeed, dir);
                }
                else
                {
                    dir = SnakeManager.SnakeDirection.DOWN_TOP;
                    rotateHead(90, rSpeed, dir);
                }
                GameLogic.moveSnake(this.gameObject, dir, lastDir, new Vector2(0, yMovement), SnakeManager.MoveAxis.VERTICAL);
                lastDir = dir;

            }
            else
            {
                if (isMoving)
                {
                    switcher.playIdle();
                }
                isMoving = false;
            }
        }
	}

    public void rotateHead(float targetRotation, float rSpeed, SnakeManager.SnakeDirection dir)
    {
        // lastDir is overwritten with the direction of the last snakeBody element. Update calls
        // this before moveSnake, so the lastDir passed to moveSnake on the same frame comes from
        // the body, not from the previous input.
        lastDir = GameLogic.snakeManager.snakeBody[GameLogic.snakeManager.snakeBody.Count - 1].data.direction;

        if (GameLogic.isAbleToRotate(dir))
        {
            // A target of exactly 180 or 90 is nudged by 0.01 depending on the body segment's
            // direction, which settles which side the rotation lands on. For example, coming from
            // DOWN_LEFT the target 180 becomes 179.99, and from TOP_LEFT it becomes 180.01.
            if (lastDir == SnakeManager.SnakeDirection.DOWN_LEFT || lastDir == SnakeManager.SnakeDirection.DOWN_RIGHT)
            {
                if (targetRotation == 180)
                {
                    targetRotation -= 0.01f;
                }
            }
            else if (lastDir == SnakeManager.SnakeDirection.TOP_LEFT || lastDir == SnakeManager.SnakeDirection.TOP_RIGHT)
            {
                if (targetRotation == 180)
                {
                    targetRotation += 0.01f;
                }
            }
            else if (lastDir == SnakeManager.SnakeDirection.RIGHT_TOP || lastDir == SnakeManager.SnakeDirection.RIGHT_DOWN)
            {
                if (targetRotation == 90)
                {
                    targetRotation += 0.01f;
                }
            }
            else if (lastDir == SnakeManager.SnakeDirection.LEFT_TOP || lastDir == SnakeManager.SnakeDirection.LEFT_DOWN)
            {
                if (targetRotation == 90)
                {
                    targetRotation -= 0.01f;
                }
            }
            gameObject.transform.DORotate(new Vector3(0, 0, targetRotation), rSpeed);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // The first trigger contact after the object is created is ignored.
        if (first)
        {
            first = false;
        }
        else
        {
            // A contact with a slot adds a snake piece at that slot's id and position using the
            // current direction. Any other contact only plays the eat animation.
            if (other.gameObject.GetComponent<slot>())
            {
                GameLogic.addPieceOfSnake(other.gameObject.GetComponent<slot>().getID(), dir, other.gameObject.transform.position);
            }
            else
            {
                switcher.playEat();
            }
        }
    }

    public void enableAfterTeleport()
    {
        // After a teleport, input resumes 0.3 s later.
        Invoke("enableMoving", 0.3f);
    }

    public void disableMoving()
    {
        disabled = true;
    }

    public void enableMoving()
    {
        disabled = false;
    }
}
