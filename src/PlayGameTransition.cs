using UnityEngine;

public class PlayGameTransition : MonoBehaviour
{
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.8f;
	private float alpha = 1.0f;
	public int drawDepth = -1000;
	private int fadeDir = -1;
	private bool startUp = false;

	void	Update()
	{
		// Wait till transition is finished 
		if(alpha == 0.0f && startUp == false)
		{
			// Turn off things that shouldn't be showing on mainpage
			onStartUp();
		}
	}
	
	void OnGUI()
	{
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), fadeOutTexture);
	}
	
	/// <summary>
	/// Begins the fade in the given direction.
	/// </summary>
	/// <returns>The fade speed.</returns>
	/// <param name="direction">Direction.</param>
	public float BeginFade(int direction)
	{
		fadeDir = direction;
		return (fadeSpeed);
	}

	/// <summary>
	/// Turn off transition when we have faded in so we dont get in way
	/// </summary>
	void	onStartUp()
	{
		//Turn off so we cant override other ui elements
		this.gameObject.SetActive(false);
		startUp = true;
	}

	void OnLevelWasLoaded() {
		//Fade in when level is loaded
		BeginFade(-1);
	}
}
