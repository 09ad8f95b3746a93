using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persistent black panel. It fades out before each scene load and fades the new scene in.
/// </summary>
public class sceneFader : MonoBehaviour {
	
	// singleton
	static sceneFader _instance;
	public static sceneFader Instance { 
		get { return _instance; }
	}
	public void Awake()
	{
		_instance = this;
		myAwake();
	}
	
	// destroy to singleton
	public virtual void OnDestroy()
	{
		_instance = null;
	}
	
	public void OnApplicationQuit()
	{
		_instance = null;
	}
	
	// myAwake
	private void myAwake () 
	{
		// Kept across loads, so the same instance fades in the scene it just loaded.
		DontDestroyOnLoad(this);
	}
	
	// public refs
	public GameObject panel;
	public Image image;
	
	private enum FadeMode { FADE_NONE, FADE_IN, FADE_OUT};
	
	private FadeMode fadeMode;
	
	private string sceneToGoTo;
	private float alpha;
	/// <summary>
	/// At 1.2 per second a full fade takes about 0.83 seconds.
	/// </summary>
	private float alphaSpeed = 1.2f; // something as 0.45 is smoother
	
	void Start () 
	{
		// at start we fade in from black
		alpha = 1.0f;
		// black with an alpha 1
		image.color = new Color(0.0f,0.0f,0.0f,alpha);
		panel.SetActive(true);
		// no scene to go to yet
		sceneToGoTo = null;
		//we set the mode to fade in.
		fadeMode = FadeMode.FADE_IN;
	}
	
	/// <summary>
	/// Starts fading to black. sceneName is loaded once alpha passes 1.
	/// </summary>
	public void gotoScene(string sceneName)
	{
		//now tis the part where you transition from one scene to another.
		//so we make alpha 0 so the fade will handle the rest
		image.color = new Color(0.0f,0.0f,0.0f,0.0f);
		panel.SetActive(true);
		sceneToGoTo = sceneName;
		fadeMode = FadeMode.FADE_OUT;
	}
	
	void Update () 
	{
		
		if(fadeMode == FadeMode.FADE_IN)
		{
			alpha -= alphaSpeed * Time.deltaTime;
			if(alpha < 0.0f)
			{
				fadeMode = FadeMode.FADE_NONE;
				// Once clear, the panel is hidden so it no longer covers the screen.
				panel.SetActive(false);
			} else
			{
				//now updating our black screen when he isn't current black
				image.color = new Color(0.0f,0.0f,0.0f,alpha);
				
			}
		}
		
		else if(fadeMode == FadeMode.FADE_OUT)
		{
			// if we're fading out we do exactly the same thing but now we add instead of subtracting
			alpha +=  alphaSpeed * Time.deltaTime;
			if(alpha > 1.0f)
			{
				// Fade-in is set up at full black before loading, so the next scene starts covered
				// and is revealed by this object.
				fadeMode = FadeMode.FADE_IN;
				alpha = 1.0f;
				image.color = new Color(0.0f,0.0f,0.0f,alpha);
				Application.LoadLevel(sceneToGoTo);
				
			} else
			{
				//now updating our black screen when he isn't current black
				image.color = new Color(0.0f,0.0f,0.0f,alpha);
				
			}
		}
		
	}
}
