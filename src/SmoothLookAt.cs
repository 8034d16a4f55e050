using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
public class SmoothLookAt : MonoBehaviour {
  
  /*	Smoothly looks at a target.
  	Can also zoom and orbit with touch and scroll-wheel control.
  */ 
  public Transform target;

  public float distanceMin = 10f;
  public float distanceMax = 15f;
  public float distanceInitial = 12.5f;

  public float scrollSpeed = 1.0f;

  public float xSpeed = 250.0f;
  public float ySpeed = 120.0f;

  public int yMinLimit = -40;
  public int yMaxLimit = 80;

  private float x = 0.0f;
  private float y = 0.0f;
  
  private float distanceCurrent; //actual current distance
  
  void Start ()
  {
    calibrateAccelerometer();

    //  Set the initial camera orientation.
    Vector3 angles = transform.eulerAngles;
    x = angles.y;
    y = angles.x;

    //  Set the initial camera position.
    distanceCurrent = distanceInitial;

    //  Freeze rotations for rigidbody.
    if (rigidbody) { rigidbody.freezeRotation = true; }
  }
  public float startTime;
  public Vector2 startPos;
  public bool left;
  public bool right;
  public bool upperLeft;
  public bool upperRight;
  public Matrix4x4 calibrationMatrix;
void Update()
{
	if(Input.touchCount >0)
	{
		Touch touch = Input.touches[0];
		switch(touch.phase)
		{
		case TouchPhase.Began:
			startPos=touch.position;
			break;
		case TouchPhase.Moved:
			// Mathf.Sign returns 1 for zero, so a drag with no horizontal offset still sets right.
			if(Mathf.Sign(touch.position.x-startPos.x)>0)
			{
				// Offset is measured from the touch start, not per frame, so holding 90 px right
				// adds 1 degree every Moved frame.
				x+=(touch.position.x-startPos.x)/90;
				right=true;
				left=false;
			}
			else if(Mathf.Sign(touch.position.x-startPos.x)<0)
			{
				x+=(touch.position.x-startPos.x)/90;
				left=true;
				right=false;
			}					
			if(Mathf.Sign(touch.position.y-startPos.y)>0)
			{
				y-=(touch.position.y-startPos.y)/90;
				upperRight=true;
				upperLeft=false;
			}
			else if(Mathf.Sign(touch.position.y-startPos.y)<0)
			{
				y-=(touch.position.y-startPos.y)/90;
				upperLeft=true;
				upperRight=false;
			}					
			break;
		case TouchPhase.Ended:
			break;
		default:
			break;
		}
	}			
}
  void LateUpdate ()
  {
    if(target)
    {
			// The flags are never cleared, so the orbit keeps spinning 0.7 degrees per frame the
			// last dragged way; untouched, it drifts by -0.3.
			if(right)
			{
				x+= 0.7f;
			}
			else if(left)
			{
				x-= 0.7f;
			}
			else
			{
				x-= 0.3f;
			}
    
      //  Zoom target distance if scroll-wheel is active.
			distanceCurrent = distanceCurrent - Input.GetAxis("Mouse ScrollWheel") * scrollSpeed;

			// If there are two or more touches on the device...
			if (Input.touchCount > 1)
			{
					 // Store both touches.
					 Touch touchZero = Input.GetTouch(0);
					 Touch touchOne = Input.GetTouch(1);
		
							 // Find the position in the previous frame of each touch.
							 Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
							 Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
		
							 // Find the magnitude of the vector (the distance) between the touches in each frame.
							 float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
							 float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
							 
							 
							 // Find the difference in the distances between each frame.
							 distanceCurrent -= (touchDeltaMag - prevTouchDeltaMag)/2;
			}  

			distanceCurrent=Mathf.Clamp(distanceCurrent, distanceMin, distanceMax);
		  
		  y = ClampAngle(y, yMinLimit, yMaxLimit);
	   
      Quaternion rotation = Quaternion.Euler(y, x, 0);
      // The camera sits distanceCurrent behind the target along its own view axis, so it always
      // faces the target.
      Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distanceCurrent) + target.position;
      transform.rotation = rotation;
      transform.position = position;
    }
  }
  public static float ClampAngle (float angle, float min, float max) {
		// Wraps by 360 at most once, then clamps to the range, -40 to 80 by default.
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
  public  void calibrateAccelerometer () {
		Vector3 accelerationSnapshot=iPhoneInput.acceleration;
		// Stores the inverse of the tilt at Start so getAccelerometer returns readings relative to
		// that pose.
		Quaternion rotateQuaternion=Quaternion.FromToRotation (new Vector3(0.0f, 0.0f, -1.0f), accelerationSnapshot);
		Matrix4x4 matrix=Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3 (1.0f,1.0f,1.0f));
		calibrationMatrix = matrix.inverse;
	}
	
	public  Vector3 getAccelerometer (Vector3 accelerator) {
		Vector3 accelerationEvent=calibrationMatrix.MultiplyVector (accelerator);
		return accelerationEvent;
	}
}
