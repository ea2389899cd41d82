/*
 * Pushes color into the material's _Color on Awake; setColor recolours the object and then
 * deactivates it.
 */
using UnityEngine;

public class keyColorize : MonoBehaviour {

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
        gameObject.SetActive(false);
    }
}
