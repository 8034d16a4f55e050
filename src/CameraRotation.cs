using UnityEngine;

[System.Serializable]
// Aiming: each moving touch turns the camera, and GameManager fires along the camera's view.
public class CameraRotation : MonoBehaviour {
	public float speed = 0.1f;
	
	private float x = 0.0f;
	private float y = 0.0f;
	
	void Start () {
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
	}
	
	void Update () {
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Moved)
			{
				x += touch.deltaPosition.x * speed;
				y = SmoothLookAt.ClampAngle(y - touch.deltaPosition.y * speed, -40, 80);
				transform.rotation = Quaternion.Euler(y, x, 0);
			}
		}
	}
}
