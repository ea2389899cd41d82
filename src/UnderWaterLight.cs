using UnityEngine;

public class UnderWaterLight : MonoBehaviour {

	/// <summary>
	/// Reading .material gives this renderer its own material copy, so other objects are not
	/// tinted.
	/// </summary>
	public void setColor (Color32 c) { 
		Renderer rend = GetComponent<Renderer>(); 
		rend.material.SetColor("_Color", c);
	}
	
	// Update is called once per frame
	void Update ()
	{

		
	}
}
