/*
 * Image effect that, on each rendered frame, copies the inspector colours, radii and texture into
 * a material built from the Postpunk/Vignette shader and blits the camera image through it.
 * ExecuteInEditMode makes it run in the editor as well, and the material lives as long as the
 * component.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class Vignette : MonoBehaviour
{
	private Material material;
	public Color32 innerColor;
	public Color32 outerColor;
	[Range(0.0f, 1.0f)]
	public float innerRadius;
	[Range(0.0f, 1.0f)]
	public float outerRadius;
	public Texture texture;



	// Use this for initialization
	void Awake ()
	{
		material = new Material(Shader.Find("Postpunk/Vignette"));
	}

	void OnDestroy ()
	{
		// The material made in Awake goes with the component.
		DestroyImmediate(material);
	}

	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		material.SetTexture("_MainTex", texture);
		material.SetFloat("_InnerRadius", innerRadius);
		material.SetFloat("_OuterRadius", outerRadius);
		material.SetColor("_InnerColor", innerColor);
		material.SetColor("_OuterColor", outerColor);
		Graphics.Blit(source, destination, material);
	}
}
