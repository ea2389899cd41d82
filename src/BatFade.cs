/*
 * Drives a full-screen transition with one of the fade meshes from ASSET_MANAGER, drawn on the UI
 * layer at order 1000. show swaps in the showIndex mesh, grows it from 1.22 to 3625 scale, then
 * deactivates the object; hide swaps in the hideIndex mesh and shrinks it back to 1.22.
 */
using UnityEngine;
using DG.Tweening;

public class BatFade : MonoBehaviour {

	static Vector3 hideScale = new Vector3(1.22f, 1.22f, 1.22f);
	static Vector3 showScale = new Vector3(3625, 3625, 3625);

    public float showDuration;
    public float hideDuration;

    public int showIndex;
    public int hideIndex;

	MeshFilter mesh;
	Renderer r;

	void Awake()
	{
		r = this.GetComponent<Renderer> ();
		r.sortingLayerName = "UI";
		r.sortingOrder = 1000;
		mesh = this.GetComponent<MeshFilter> ();
	}

	public void show()
	{
        
		this.transform.localScale = hideScale;

		this.gameObject.SetActive (true);
        mesh.mesh = ASSET_MANAGER.fades[showIndex].GetComponent <MeshFilter >().sharedMesh;
		
		this.transform.DOScale (showScale, showDuration).SetEase (Ease.Linear).OnComplete (turnOff);
	}
    
	void turnOff()
	{
		this.gameObject.SetActive (false);
	}

	public void hide()
	{
		this.gameObject.SetActive (true);
        mesh.mesh = ASSET_MANAGER.fades[hideIndex].GetComponent<MeshFilter>().sharedMesh;
        // Index 2 starts at 2000 and index 1 at 1900 instead of 3625; assigning a Vector2 sets the
        // z scale to 0.
        if (hideIndex == 2) this.transform.localScale = new Vector2(2000, 2000);
        else if (hideIndex == 1) this.transform.localScale = new Vector2(1900, 1900);
        else this.transform.localScale = showScale;

		this.transform.DOScale (hideScale, hideDuration).SetEase (Ease.Linear);
	}



}
