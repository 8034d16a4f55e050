using UnityEngine;

[System.Serializable]
public class SplashScreen : MonoBehaviour {
	
	public Texture splashTexture;
		
	void Start () 
	{
		
	}
	
	void OnGUI()
	{
        GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), splashTexture);
		// Queued on every OnGUI call; the first one loads level 2, the menu, after 5 seconds.
		Invoke ("LoadMenueScene", 5);
	}
	
	public  void LoadMenueScene()
	{		
		Application.LoadLevel(2);
	}
}
