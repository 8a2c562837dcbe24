/*
 * Shows a splash logo with IMGUI over a black full-screen texture: it fades in, holds, fades out,
 * then Update activates titleRoot and deactivates this object.
 */
using UnityEngine;

public class LogoControl : MonoBehaviour {
	public Texture2D logoTexture;
	private Texture2D backTexture;
	private Color backColor;
	
	public float logoFadeInDelay = 3f;
	public float logoFadeOutDelay = 3f;
	public float logoFadeInTimer = 3f;
	public float logoFadeOutTimer = 3f;
	public float logoViewDelay = 1f;
	
	public GameObject titleRoot;

	private float logoW;
	private float logoH;
	private bool showLogo = true;

	void Start(){
		backTexture = new Texture2D(Screen.width, Screen.height);
		backColor = new Color(0f,0f,0f);
		
		float multiple;
		// Scales the logo against a 1280-pixel reference height; a 1920-pixel-high screen gives
		// 1.5, so a 400-pixel logo draws 600 pixels tall.
		multiple = (float)Screen.height/(float)1280;
		logoW = (float)logoTexture.width * multiple;
		logoH = (float)logoTexture.height * multiple;
		
		for(int i=0; i<Screen.width; i++){
			for(int j=0; j<Screen.height; j++){
				backTexture.SetPixel(i,j, backColor);
			}
		}
		backTexture.Apply();
	}
	
	void Update () {
		if(logoFadeOutTimer <= 0f){
			titleRoot.SetActive(true);
			gameObject.SetActive(false);
		}
	}

	void OnGUI(){
		// 배경
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backTexture);
		
		if (showLogo) {
			if (logoFadeInTimer > 0) {
				// OnGUI runs for several events per frame, so the timers only count down on
				// Repaint.
				if (Event.current.type == EventType.Repaint) logoFadeInTimer -= Time.deltaTime;
				
				// Alpha rises as the timer falls: with a 3-second delay and 1.5 seconds left, it
				// is 0.5.
				GUI.color = new Color (1.0f, 1.0f, 1.0f, 1.0f - (logoFadeInTimer / logoFadeInDelay));
				GUI.DrawTexture(new Rect((Screen.width/2f)-logoW/2, (Screen.height/2f)-logoH/2,logoW,logoH), logoTexture);
				
			} else {
				if (Event.current.type == EventType.Repaint) logoViewDelay -= Time.deltaTime;
				GUI.color = Color.white;
				GUI.DrawTexture(new Rect((Screen.width/2f)-logoW/2, (Screen.height/2f)-logoH/2, logoW,logoH), logoTexture);
				// Once the hold time runs out, the following frames take the fade-out branch.
				if (logoViewDelay < 0f) showLogo = false;
			}
		} else if (logoFadeOutTimer > 0) {
			if (Event.current.type == EventType.Repaint) logoFadeOutTimer -= Time.deltaTime;
			
			GUI.color = new Color (1.0f, 1.0f, 1.0f, (logoFadeOutTimer / logoFadeOutDelay));
			GUI.DrawTexture(new Rect((Screen.width/2f)-logoW/2, (Screen.height/2f)-logoH/2, logoW,logoH), logoTexture);
		}
	}
}
