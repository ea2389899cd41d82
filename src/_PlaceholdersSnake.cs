// TEMPORARY placeholder declarations (from shared/gaps.md Appendix A); each is replaced by a real class.
// Components the host puts beside them: HoverScript, HintScript, BonusScript, TileMaskingScript, TitleScreenLightning -> SpriteRenderer;
// GoController -> MeshRenderer; HeadSwitcher, DoorScript -> SkeletonAnimation; CandleLightScript -> Light;
// TitleScreenAudio -> AudioSource; ItemScript and subclasses (tag Item) -> Renderer + child 0 (keyColorize), trigger Collider2D.
using System.Collections.Generic;
using UnityEngine;

public class SnakeManager : MonoBehaviour {
    // inspector prefabs (built by the host): the moving head object (tag Head: MovingHead, HeadSwitcher,
    // SkeletonAnimation, CircleCollider2D trigger, Rigidbody2D; child 1 headSortOnBridge + Renderer),
    // and the piece tiles (SpriteRenderer + TileMaskingScript; headTile also HeadSwitcher + SkeletonAnimation).
    public GameObject headPrefab, headTile, bodyTile, tailTile, holeInTile, bridgeTile;
    public enum MoveAxis { HORIZONTAL, VERTICAL }
    public enum SnakeDirection { LEFT_RIGHT, RIGHT_LEFT, TOP_DOWN, DOWN_TOP,
                                 LEFT_TOP, LEFT_DOWN, RIGHT_TOP, RIGHT_DOWN,
                                 TOP_LEFT, TOP_RIGHT, DOWN_LEFT, DOWN_RIGHT }
    public enum BodyPart { HEAD, BODY, TAIL, HOLEIN }
    public List<PieceOfSnake> snakeBody;
    public List<int> snakePath;
    public void drawHead(float x, float y, int cellId, BodyPart part, SnakeDirection dir) {}
    public void drawSnake(float x, float y, int cellId, BodyPart part, SnakeDirection dir) {}
    public void drawTail(BodyPart part, SnakeDirection dir, int tailIndex) {}
    public void drawHideHole(BodyPart part, SnakeDirection dir, int tailIndex) {}
    public void changeBodyPart(BodyPart part, SnakeDirection dir, int tailIndex) {}
    public void changeToBridge(SnakeDirection dir) {}
    public void replaceToSpine(SnakeDirection dir) {}
    public void replaceToSpineBridge(SnakeDirection dir) {}
    public void setTailDirection(SnakeDirection dir) {}
    public int getHeadIndex() => 0;
    public int getFirstBodyIndex() => 0;
}

public class Keyboard : MonoBehaviour {
    public static bool escPressed;
    public void disableKeyboard() {}
    public void enableKeyboard(float delay) {}
}

public class ItemScript : MonoBehaviour { public virtual void show() {} }
public class KeyScript : ItemScript { public int id; }
public class ButtonScript : ItemScript { public int id; }
public class DoorScript : ItemScript { public void openDoors() {} }
public class BonusScript : MonoBehaviour { public void showBonus() {} }
public class HintScript : MonoBehaviour { public void play(float delay) {} public void playLast(float delay) {} }
public class TileMaskingScript : MonoBehaviour { public bool fullshown; public void showWhole(SnakeManager.SnakeDirection dir) {} }
public class HeadSwitcher : MonoBehaviour { public void playShow() {} public void playMovin() {} public void playIdle() {} public void playEat() {} public void switchToTop() {} public void switchToSide() {} }
public class FailController : MonoBehaviour { public void startFail() {} }
public class GoController : MonoBehaviour { public void show(float delay) {} public void quickStart() {} }
public class GUIHint : MonoBehaviour { public UnityEngine.UI.Text text; public void showGUIHint(float delay) {} public void hideGUIHint(float delay) {} public void setHint() {} public void addHint(int count) {} }
public class CandleLightScript : MonoBehaviour { public float lightBaseIntensity; public void lightDown(float target) {} }
public class HoverScript : MonoBehaviour { public void show() {} public void hide(float delay, float duration) {} }
public class TextButton : MonoBehaviour { public void showButton(float delay) {} public void hideButton(float delay, float duration) {} }
public class TitleScreenAudio : MonoBehaviour { public AudioSource source; public AudioClip menuClick, menuSelect, waypoint; public AudioClip[] thunder; public void playMenuClickSound() {} public void playMenuSelectSound() {} public void playRandomThunder() {} public void playWaypointSound() {} }
public class TitleScreenLightning : MonoBehaviour { public void setDisabled() {} public void setEnabled() {} }
public class ChestScript : ItemScript { public int id; public void setType(LevelData.Bonus type) {} public LevelData.Bonus getType() => default; }
