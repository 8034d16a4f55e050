using UnityEngine;

[System.Serializable]
//This script destroys a game object after a certain time, used to destroy particles lying around and such
public class AutoDestroy : MonoBehaviour {
	public float time;
	
	// Update is called once per frame
	void Update () {	
		// Counts down in seconds; a time of zero or less is destroyed on the first frame.
		time -= Time.deltaTime;
		if (time < 0)
			Destroy(gameObject);	
	}
}
