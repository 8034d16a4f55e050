/*
 * Copies a target's position, and optionally its facing, onto this object every frame; Boundary
 * just holds a min and max pair.
 */
using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform targetTransform = null;
	public bool faceForward;
	
	Transform thisTransform;
	
		
	void Start()
	{
		thisTransform = transform;
	}
	void Update ()
	{
		// targetTransform starts null, so it must be assigned before the first Update runs.
		thisTransform.position = targetTransform.position;
		if (faceForward)
			thisTransform.forward = targetTransform.forward;
	}	
}

[System.Serializable]
public class Boundary 
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}
