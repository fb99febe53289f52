/*
 * Each physics step, eases the camera toward the anchor object at Index and turns it toward
 * LookTarget, both at the rate smooth * Time.deltaTime. Next cycles through the anchors.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraPosition : MonoBehaviour {
	
	public GameObject LookTarget;
	public List<GameObject> Cameras = new List<GameObject>();
	public int Index = 0;
	public float smooth = 2f;
	public float CameraSpeed;
	
	public void Next()
	{
		// Wraps past the last anchor; with 3 anchors, Index runs 0, 1, 2, 0.
		Index ++;
		if(Index >= Cameras.Count)
		{
			Index = 0;
		}
	}
	void FixedUpdate ()
	{
		// Each step covers a fraction of the remaining gap, so the camera slows as it nears the
		// anchor. Cameras must not be empty.
		transform.position = Vector3.Lerp (transform.position, Cameras[Index].transform.position, smooth * Time.deltaTime);
		
		SmoothLookAt();
		
	}
	
	void SmoothLookAt() 
	{
		Vector3 relativePos = LookTarget.transform.position - transform.position;
		
		Quaternion rotation = Quaternion.LookRotation(relativePos,Vector3.up);
		transform.rotation = Quaternion.Lerp(transform.rotation, rotation, smooth * Time.deltaTime);
	}

}
