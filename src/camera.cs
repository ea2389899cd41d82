using UnityEngine;

public class camera : MonoBehaviour
{
	public float targetAspectRatio;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
