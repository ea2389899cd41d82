/*
 * Pushes color into the renderer material's _Color on Awake and again on each setColor call.
 */
using UnityEngine;

public class holeColorize : MonoBehaviour {

    Renderer r;
    public Color color;
	void Awake () {
        r = GetComponent<Renderer>();
        r.material.SetColor("_Color", color);
	}

    public void setColor(Color col)
    {
        color = col;
        r.material.SetColor("_Color", color);
    }
}
