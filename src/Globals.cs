/*
 * Holds game-wide static settings and tables. On Awake, its first, persistent instance sets the
 * frame rate and sleep timeout, seeds default best times, and fills the car prefab, start position
 * and rotation tables that GameManager indexes. Static helpers scale rectangles from a 291 by 485
 * reference screen to the real screen and draw textured buttons and coloured boxes in OnGUI.
 */
using UnityEngine;

public class Globals : MonoBehaviour {

	private static Globals instance = null;
	
	public static int distanceBetweenCameraAndMyCar = 200;
	public static int roadWidth = 80;
	public static float minSpeed = 50;
	public static float initialSpeed = 100;
	public static float trafficAcceleration = 20;
	public static float smooth = 0.01f;
	public static float[] roadways = {-71.25f, -23.75f, 23.75f, 71.25f};

	/// <summary>
	/// These initialisers read Screen once, when the class is first used. Example on a 1080 by 1920
	/// screen: integer division gives fontSizeRatio 1080/45 = 24, and widthRatio is about 3.71.
	/// </summary>
	public static int fontSizeRatio = Mathf.RoundToInt( Mathf.Min(Screen.height, Screen.width) / 45 );
	public static float widthRatio = Screen.width/291f;
	public static float heightRatio = Screen.height/485f;
		
  	void Awake()
	{
		if (instance == null) {
			instance = this; 
       	 	DontDestroyOnLoad (this);

			Application.targetFrameRate = 60;
			Screen.sleepTimeout = SleepTimeout.NeverSleep; 
			initPlayerPrefs();

			// Prefabs load from Resources as carPrefabs/car1 to car5; Resources.Load gives null
			// for a missing one.
			carPrefabs = new GameObject[carCount];
			for(int i = 0; i < carCount; ++i) {
				carPrefabs[i] = (GameObject)Resources.Load("carPrefabs/car" + (i + 1));
			}

			// Entry i matches level panel index i, which is scene Scene(i+1).
			carPositions = new Vector3[6];
			carPositions[0] = new Vector3(715, 96.7f, 946);
			carPositions[1] = new Vector3(863.63f, 174.99f, 467.98f);
			carPositions[2] = new Vector3(618.27f, 135.28f, 1067.6f);
			carPositions[3] = new Vector3(954.08f, 137.37f, 422.31f);
			carPositions[4] = new Vector3(365.9f, 150.82f, 790.34f);
			carPositions[5] = new Vector3(200.96f, 152.51f, 964.51f);

			carRotations = new float[6];
			carRotations[0] = 160f;
			carRotations[1] = 345f;
			carRotations[2] = 310f;
			carRotations[3] = 70f;
			carRotations[4] = 160f;
			carRotations[5] = 350f;
		} 
		else
		{
			Destroy (gameObject);
		}
	}

	private void initPlayerPrefs(){
		// Only missing keys are written, so saved best times survive restarts; 1000 stands for no
		// time recorded yet.
		if(!PlayerPrefs.HasKey("BestTimeScene1"))
			PlayerPrefs.SetFloat("BestTimeScene1", 1000f);
		if(!PlayerPrefs.HasKey("BestTimeScene2"))
			PlayerPrefs.SetFloat("BestTimeScene2", 1000f);
		if(!PlayerPrefs.HasKey("BestTimeScene3"))
			PlayerPrefs.SetFloat("BestTimeScene3", 1000f);
		if(!PlayerPrefs.HasKey("BestTimeScene4"))
			PlayerPrefs.SetFloat("BestTimeScene4", 1000f);
		if(!PlayerPrefs.HasKey("BestTimeScene5"))
			PlayerPrefs.SetFloat("BestTimeScene5", 1000f);
		if(!PlayerPrefs.HasKey("BestTimeScene6"))
			PlayerPrefs.SetFloat("BestTimeScene6", 1000f);
	}


	public static Rect scaleRect(Rect rect) {
		return new Rect( 
		               rect.x * widthRatio , 
		               rect.y * heightRatio ,
		               rect.width * widthRatio ,
		               rect.height * heightRatio);
	}

	public static Rect getCenteredWindowRect(int width, int height) {
		// Example: with widthRatio 2 and Screen.width 600, a width of 100 becomes 200 and x = (600
		// - 200)/2 = 200.
		return new Rect((Screen.width - width * widthRatio) / 2f,
		                (Screen.height - height * heightRatio) / 2f,
		                width * widthRatio,
		                height * heightRatio) ;
	}

	private static Texture2D _staticRectTexture;
	private static GUIStyle _staticRectStyle;

	public static bool GUIButtonTexture2D (Rect r, Texture2D t) {
		GUI.DrawTexture(scaleRect(r), t);
		// The empty style makes the button invisible, so only the texture drawn beneath it shows,
		// while clicks still register.
		return GUI.Button(scaleRect(r), string.Empty, string.Empty);
	}

	// Note that this function is only meant to be called from OnGUI() functions.
	public static void GUIDrawRect (Rect position, Color color)
	{
		position = scaleRect (position);
		if (_staticRectTexture == null)
		{
			_staticRectTexture = new Texture2D(1, 1);
		}
		
		if (_staticRectStyle == null)
		{
			_staticRectStyle = new GUIStyle();
		}
		
		// One shared 1x1 texture is recoloured on each call; Apply uploads the colour before the
		// box draws it.
		_staticRectTexture.SetPixel(0, 0, color);
		_staticRectTexture.Apply();
		
		_staticRectStyle.normal.background = _staticRectTexture;
		
		GUI.Box(position, GUIContent.none, _staticRectStyle);
	}
	
	public static GameObject[] carPrefabs;
	public static int carCount = 5;

	public static Vector3[] carPositions;
	public static float[] carRotations;
}
