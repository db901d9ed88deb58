using UnityEngine;

public class IgnoreCollision : MonoBehaviour 
{
	/// <summary>
	/// Private without SerializeField, so the Inspector cannot set it.
	/// </summary>
	Renderer rend;
	private float rand1;
	private float rand2;
	private float rand3;

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
	}

}
