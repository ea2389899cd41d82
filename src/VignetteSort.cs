/*
 * Drives a vignette drawn by this object's own renderer material. show and hide only store target
 * radii and a direction; Update then moves the material's current radii toward those targets each
 * frame, shrinking them for show and growing them for hide. setBlack, setVisible and setInRadius
 * write the radii immediately, and the sorting order from the inspector can be overridden and
 * restored.
 */
using UnityEngine;

public class VignetteSort : MonoBehaviour
{
	private Renderer rend;
	private Material material;
	public Color32 outerColor;
	public Color32 innerColor;
	[Range(-1.0f, 1.0f)]
	public float outerRadius;
	[Range(-1.0f, 1.0f)]
	public float innerRadius;
	public Texture texture;
	private bool fadeIn;
	private bool fadeOut;
	private bool fadeOutR;
	public string sortingLayer;
	public int sortingOrder;

	[Range(0.001f, 5.0f)]
	public float fadeInSpeed;
	[Range(0.001f, 5.0f)]
	public float fadeOutSpeed;

	private float inTarg;
	private float outTarg;

	private bool fadeInR;
	private float outR;
	private float inR;


	// Use this for initialization
	void Awake ()
	{
		rend = GetComponent<Renderer>();
		rend.sortingLayerName = sortingLayer;
		rend.sortingOrder = sortingOrder;

		material = rend.material;
		material.SetTexture("_MainTex", texture);
		material.SetFloat("_InnerRadius", innerRadius);
		material.SetFloat("_OuterRadius", outerRadius);
		material.SetColor("_InnerColor", innerColor);
		material.SetColor("_OuterColor", outerColor);


		// Both speeds are replaced by the shared global value, so inspector speeds are ignored
		// until a three-argument show or hide sets one.
		fadeInSpeed = fadeOutSpeed = GLOBAL.vignetteFadeSpeed;

		inR = material.GetFloat("_InnerRadius");
		outR = material.GetFloat("_OuterRadius");
		
	}

	public void setSortingOrder(int layer) {
		rend.sortingOrder = layer;
	}

	public void resetSortingOrder() {
		rend.sortingOrder = sortingOrder;
	}

	public void setBlack()
	{
		material.SetFloat("_InnerRadius", -1.0f);
		material.SetFloat("_OuterRadius", -1.0f);
	}

	public void setVisible() 
	{
		material.SetFloat("_InnerRadius", innerRadius);
		material.SetFloat("_OuterRadius", outerRadius);
	}

	public void show(float inRad, float outRad) 
	{
		outerRadius = outRad;
		innerRadius = inRad;
		fadeInR = true;
		fadeOutR = false;
	}

	public void show(float inRad, float outRad, float sp)
	{
		outerRadius = outRad;
		innerRadius = inRad;
		fadeInR = true;
		fadeOutR = false;
		fadeInSpeed = sp;
	}

	public void hide(float inRad, float outRad) 
	{
		outerRadius = outRad;
		innerRadius = inRad;
		fadeInR = false;
		fadeOutR = true;
	}

	/// <summary>
	/// Like show, this overload writes fadeInSpeed, the one speed Update uses in both directions.
	/// </summary>
	public void hide(float inRad, float outRad, float sp)
	{
		outerRadius = outRad;
		innerRadius = inRad;
		fadeInR = false;
		fadeOutR = true;
		fadeInSpeed = sp;
	}

	public void setInRadius(float inRad) 
	{
		material.SetFloat("_InnerRadius", inRad);
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Reading the material back each frame lets setBlack or setInRadius move the starting
		// point of a running fade.
		inR = material.GetFloat("_InnerRadius");
		outR = material.GetFloat("_OuterRadius");

		if (fadeInR)
		{
			if (inR > innerRadius)
			{
				inR -= fadeInSpeed * Time.deltaTime;
				material.SetFloat("_InnerRadius", inR);
				material.SetColor("_InnerColor", innerColor);
			}
			if (outR > outerRadius)
			{
				outR -= fadeInSpeed * Time.deltaTime;
				material.SetFloat("_OuterRadius", outR);
			}
		}
		else if (fadeOutR)
		{

			// Each radius moves only toward its target and stops once it passes it: hide from 0.3
			// toward 0.314 at 0.25 per second adds about 0.004 per frame at 60 fps and finishes in
			// four frames.
			if (inR < innerRadius)
			{
				inR += fadeInSpeed * Time.deltaTime;
				material.SetFloat("_InnerRadius", inR);
				material.SetColor("_InnerColor", innerColor);
			}
			if (outR < outerRadius)
			{
				outR += fadeInSpeed * Time.deltaTime;
				material.SetFloat("_OuterRadius", outR);
			}
		}
	}
}
