using UnityEngine;
using System.Collections;

[System.Serializable]
public class Menu : MonoBehaviour
{
		private Texture2D mainMenuBtnBG;
		public GUIStyle PlayBtn;	
		public GUIStyle musicOnText;
		public GUIStyle musicOffText;
		public GUIStyle texShare;		
		public GUIStyle texApp;
		public GUIStyle texSoundOn;
		public GUIStyle texSoundOff;
		public GUIStyle socialShare;
		public GUIStyle share;
		
		private Texture bgQuit;
		private Texture2D texBG;
		public GUIStyle texQuit;
		public GUIStyle texNo;
		
		float SW;
		float SH;

		public Texture texMenu;
		public AudioClip buttonClick;
	
		Rect rectTryMe;
		bool istexTryMe = true;
		[System.NonSerialized]
		public static bool isQuit=false;
		public GameObject MenuAudio;
		public GUISkin mySkin;
		
		void Start()
		{	
			// The screen is read here, as Unity allows no screen reads while it builds the object.
			SW = Screen.width;
			SH = Screen.height;
			rectTryMe = new Rect(0, Screen.height - Screen.height*0.256f, Screen.height*0.256f, Screen.height*0.256f);
			if(PlayerPrefs.GetString("MusicOn")=="False")
			{
				PlayerPrefs.SetString("MusicOn","False");
				PlayerPrefs.Save();
				
			}
			else
			{					
				PlayerPrefs.SetString("MusicOn","True");
				PlayerPrefs.Save();				
			}
			if(PlayerPrefs.GetString("SoundOn")=="False")
			{
				PlayerPrefs.SetString("SoundOn","False");	
				PlayerPrefs.Save();
				
			}
			else 
			{				
				PlayerPrefs.SetString("SoundOn","True");
				PlayerPrefs.Save();
				
			}
			LoadMyResources();
		}
		
		void OnEnable()
		{
			
		}
		
		void OnApplicationPause(bool paused)
		{
			
		}
		
		void Update()
		{			
			if(Input.GetKeyDown(KeyCode.Escape))
			isQuit=!isQuit;
			
			if(PlayerPrefs.GetString("MusicOn")=="True"){
			MenuAudio.gameObject.SetActive(true);
			}
			if(PlayerPrefs.GetString("MusicOn")=="False"){
			MenuAudio.gameObject.SetActive(false);
			}
		}
		void OnGUI()
		{					
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), texMenu);
			
			if(isQuit==false)
			{
				
			if(PlayerPrefs.GetString("MusicOn")=="True")
			{
				if(GUI.Button(new Rect(SW*0.05f,SH*.56f,SW*0.2f,SH*0.1f),string.Empty,musicOnText))
				{
					PlayerPrefs.SetString("MusicOn","False");
					PlayerPrefs.Save();
					
				}
			}
			else
			{
					
				if(GUI.Button(new Rect(SW*0.05f,SH*.56f,SW*0.2f,SH*0.1f),string.Empty,musicOffText))
				{
					PlayerPrefs.SetString("MusicOn","True");
					PlayerPrefs.Save();						
				}
			}
			if(PlayerPrefs.GetString("SoundOn")=="True")
			{
				if(GUI.Button(new Rect(SW*0.05f,SH*0.74f,SW*0.2f,SH*0.1f),string.Empty,texSoundOn))
				{
					PlayerPrefs.SetString("SoundOn","False");	
					PlayerPrefs.Save();
				}				
			}
			else
			{	
				if(GUI.Button(new Rect(SW*0.05f,SH*0.74f,SW*0.2f,SH*0.1f),string.Empty,texSoundOff))
				{
					PlayerPrefs.SetString("SoundOn","True");
					PlayerPrefs.Save();
					
				}
				
			}	
			
			
			
			
			if(GUI.Button(new Rect(SW*0.6f,SH*0.68f,SW*0.33f,SH*0.182f),string.Empty,PlayBtn))
			{
				if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick, 2.0f);								
				
				StartCoroutine(Load());
				
				Application.LoadLevel(1);
				
			}
			
			if(GUI.Button(new Rect(SW*0.68f,SH*.48f,SW*.25f,SH*0.15f),string.Empty,texApp))
			{
				if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick, 2.0f);														
				if(Application.platform != RuntimePlatform.WindowsEditor)
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Game+Studio");
			}
				
			if(GUI.Button(new Rect(SW*0.32f,SH*.70f,SW*.24f,SH*0.14f),string.Empty,texShare))
			{
				if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick, 2.0f);														
				if(Application.platform != RuntimePlatform.WindowsEditor)
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
				
			}
			}
			
			
			
			else
			{
				GUI.DrawTexture(new Rect(0,0,SW,SH), texBG);
				GUI.DrawTexture(new Rect(SW*.2f, SH*0.2f,SW*0.6f,SH*0.6f),bgQuit);
				 
				if(GUI.Button(new Rect(SW*0.24f,SH*.30f+SH*0.3f,SW*.25f,SH*0.14f),string.Empty,texQuit))
				{
					
					Application.Quit();
					
				}
				
				if(GUI.Button(new Rect(SW*0.22f+SW*0.3f,SH*.30f+SH*0.3f,SW*.25f,SH*0.14f),string.Empty,texNo))
				{
					isQuit=false;
				}
				
				
				
			}
		}
			
		
		public void LoadMyResources()
		{
			mainMenuBtnBG = Resources.Load("buttonsBg", typeof(Texture2D)) as Texture2D;			
			
			PlayBtn.normal.background=Resources.Load("missionBtn") as Texture2D;	
			PlayBtn.hover.background=Resources.Load("missionBtn1") as Texture2D;	
			PlayBtn.active.background=Resources.Load("missionBtn1") as Texture2D;	
			
			musicOnText.normal.background=Resources.Load("musicOn")as Texture2D;					
			musicOffText.normal.background=Resources.Load("musicOff")as Texture2D;
						
			texShare.normal.background=Resources.Load("rate")as Texture2D;			
			texShare.active.background=Resources.Load("rate1")as Texture2D;			
			texShare.hover.background=Resources.Load("rate1")as Texture2D;					
			
			texApp.normal.background=Resources.Load("texApp1")as Texture2D;						
			texApp.hover.background=Resources.Load("texApp")as Texture2D;
			texApp.active.background=Resources.Load("texApp")as Texture2D;					
						
			texSoundOn.normal.background=Resources.Load("texSoundOn")as Texture2D;		
			texSoundOff.normal.background=Resources.Load("texSoundOff")as Texture2D;
			
			bgQuit = Resources.Load("texQuit", typeof(Texture2D))as Texture;
			texBG=Resources.Load("texBG", typeof(Texture))as Texture2D;
			
			
			texQuit.normal.background=Resources.Load("exit")as Texture2D;
			texQuit.hover.background=Resources.Load("exit-selector")as Texture2D;
			texQuit.active.background=Resources.Load("exit-selector")as Texture2D;					
			
			texNo.normal.background=Resources.Load("no")as Texture2D;
			texNo.hover.background=Resources.Load("no-selector")as Texture2D;
			texNo.active.background=Resources.Load("no-selector")as Texture2D;
			
			socialShare.normal.background=Resources.Load("share")as Texture2D;
			socialShare.hover.background=Resources.Load("share-selector")as Texture2D;
			socialShare.active.background=Resources.Load("share-selector")as Texture2D;		
		
		}
		IEnumerator Load()
		{
			#if UNITY_ANDROID
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();
			#endif		
			
			yield return new WaitForSeconds(0);
		}
}
