/*
 * Spins a display model steadily about the world up axis each frame. At start, or whenever
 * UpdateChasisColor is called from outside, it texture-swaps the chassis to match the
 * GameManager's vehicle color index.
 */
using UnityEngine;

public class RotatingTractor : MonoBehaviour {

	public Renderer chasisRenderer;
	public Texture materialSet_1;
	public Texture materialSet_2;
	public Texture materialSet_3;

	float ROT_SPEED = 1f;

	// Use this for initialization
	void Start () 
	{
		UpdateChasisColor();
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.RotateAround(Vector3.up, Time.deltaTime * ROT_SPEED);
	}
	
	public void UpdateChasisColor()
	{
		int currColor = Singleton<GameManager>.Instance.GetVehicleCurrentColor();
		// The renderer needs at least three material slots, and slots 0 and 2 both get the chosen
		// texture. Indices 0 to 2 pick sets 1 to 3, and any other index leaves the textures as
		// they are.
		Material topMat = chasisRenderer.materials[0];
		Material mainMat = chasisRenderer.materials[2];
		
		if(currColor == 0)
		{	
			topMat.mainTexture = materialSet_1;
			mainMat.mainTexture = materialSet_1;
		}
		else if(currColor == 1)
		{
			topMat.mainTexture = materialSet_2;
			mainMat.mainTexture = materialSet_2;
		}
		else if(currColor == 2)
		{
			topMat.mainTexture = materialSet_3;
			mainMat.mainTexture = materialSet_3;	
		}
		else if(currColor == 3)
		{
		}
	}
}
