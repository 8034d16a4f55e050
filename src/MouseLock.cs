using UnityEngine;

[System.Serializable]
// Keeps the cursor locked while enabled; GameManager disables it at death so the game-over buttons can be clicked.
public class MouseLock : MonoBehaviour {
	
	void Update () {
		Screen.lockCursor = true;
	}
	
	void OnDisable () {
		Screen.lockCursor = false;
	}
}
