/*
 * Draws a fixed menu screen with Unity's immediate-mode GUI on every OnGUI call. It shows a
 * full-screen background, two panels, a uniform image, a name button and a group of four labeled
 * rows. An ok button loads the scene named Scene_Menu. Rectangles are sized in tenths of the
 * screen, so the layout scales with resolution.
 */
using UnityEngine;

public class Scene_ : MonoBehaviour {
	public GUIStyle 	guibtn;
	public GUISkin	  	customSkin; // Skin used by the GUI


	public Texture2D	someTexture; // Example texture
	public Texture2D	btndel; // Example texture
	public Texture2D	btnmais; // Example texture
	public Texture2D	btnsetaL; // Example texture
	public Texture2D	btnsetaR; // Example texture
	
	public Texture2D	uniform; // Uniform Example
	
	void OnGUI()
	{		
		GUI.skin = customSkin; // Switch to our custom skin
		// Drawn first so every later control sits on top of the background.
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), someTexture);
		
		// Integer division comes before the float factor. On 1024 by 768 this panel is at x 20.4,
		// y 114 and 632.4 by 532 pixels.
		GUI.Box (new Rect(Screen.width/10 * .2f ,Screen.height/10 * 1.5f, Screen.width/10 * 6.2f ,Screen.height/10 * 7),string.Empty);
		// The right panel starts at 6.4 tenths, just past the left panel's end at 0.2 + 6.2
		// tenths.
		GUI.Box (new Rect(Screen.width/10 * 6.4f ,Screen.height/10 * 1.5f, Screen.width/10 * 3.4f ,Screen.height/10 * 7),string.Empty);
		
		GUI.Box (new Rect(Screen.width/10 * 6.6f ,Screen.height/10 * 2, Screen.width/10 * 3, 	Screen.height/10 * 4),uniform,guibtn);
		
		GUI.Button (new Rect(Screen.width/10 * 1.3f ,Screen.height/10*2, Screen.width/10 * 4 ,Screen.height/10 * 1.2f), "El Beltrano de Tal");
				
		if(GUI.Button (new Rect(Screen.width/10 * 6.6f, Screen.height/10 * 8.5f, Screen.width/10 * 3, Screen.height/10 * 1.2f), "ok",guibtn) ) {
			// LoadLevel replaces the current scene, so pressing ok leaves this screen.
			Application.LoadLevel("Scene_Menu");
		}
		
		if(GUI.Button (new Rect(Screen.width/10 * 5.3f, Screen.height/10*2, Screen.width/10 * 1, 	Screen.height/10 * 1.2f), btnmais,guibtn)) 
			print("You clicked the button!"); 		
		
		if(GUI.Button (new Rect(Screen.width/10 * 6.6f, Screen.height/10*6, Screen.width/10 * 3, 	Screen.height/10 * 1.2f), btnsetaR,guibtn)) 
			print("You clicked the button!");
			
		
		// Inside the group, rectangles are relative to its top-left corner, so rows at 0 to 3
		// tenths stack down from the group's top.
		GUI.BeginGroup( new Rect(Screen.width/10 * 1.3f, Screen.height/10 * 3.2f, Screen.width/10 * 4,Screen.height/10 *6));
			
			GUI.skin = customSkin; // Switch to our custom skin
			GUI.Box (new Rect(Screen.width/10 * 0  , Screen.height/10 * 0 , Screen.width/10 * 4 , Screen.height/10 * 1),"Cash: ");
			GUI.Box (new Rect(Screen.width/10 * 0  , Screen.height/10 * 1 , Screen.width/10 * 4 , Screen.height/10 * 1),"Horses:");			
			GUI.Box (new Rect(Screen.width/10 * 0  , Screen.height/10 * 2 , Screen.width/10 * 4 , Screen.height/10 * 1),"Races Held:");						
			GUI.Box (new Rect(Screen.width/10 * 0  , Screen.height/10 * 3 , Screen.width/10 * 4 , Screen.height/10 * 1),"Races won:");
		
		GUI.EndGroup();
	}
	
	
}
