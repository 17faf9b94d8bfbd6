/*
 * Draws the main menu on every GUI pass: it picks a skin from the device flags in GameData, paints
 * a full-screen background, and then, only while IABControl.showMenu is set, shows five stacked
 * buttons. Each button plays the attached audio and loads another scene. Start stores in
 * GameData.Instance.isFull whether the JUMPPACK key exists in PlayerPrefs. The Training and
 * Jumping Event buttons also set GameData.Instance.fluxoEstado to 0 or 1 before loading, which
 * leaves that value in the shared GameData.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Scene_Menu : MonoBehaviour {
	public GUIStyle guibtn;
	public GUIStyle guibtn2;
	public Texture2D someTexture;

	public Texture2D btndel;
	public Texture2D btnmais;

	public Texture2D btnsetaL;

	public Texture2D btnsetaR;
	public Texture2D gc;
	public Texture2D uniform;
	public GUISkin customSkin;
	public GUISkin customSkin24;
	public GUISkin customSkin32;
	public void Start() {		
		if(PlayerPrefs.HasKey(GameData.JUMPPACK))
			GameData.Instance.isFull = true;
		else
			GameData.Instance.isFull = false;
		}
	public void OnGUI() {
		
		// The flags are tested in order, so isIpad3 takes priority over isRetina when both are
		// set.
		if(GameData.Instance.isIpad3)
			GUI.skin = customSkin32;
		else 
		if(GameData.Instance.isRetina)
			GUI.skin = customSkin24;
		else
			GUI.skin = customSkin;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), someTexture);
		// The background is drawn before this check, so it stays on screen while the buttons are
		// hidden.
		if(!IABControl.showMenu) return;				
		// The group starts at 52% of the width and 24% of the height, and the button rects inside
		// it are relative to that corner. The buttons sit at 0, 1.1, 2.2, 3.3 and 4.4 tenths of
		// the height and are each one tenth tall, which leaves a 0.1-tenth gap between them.
		GUI.BeginGroup(new Rect(Screen.width/10 * 5.2f, Screen.height/10 * 2.4f, Screen.width/10 * 4, Screen.height/10 * 8));
		if (GUI.Button (new Rect (Screen.width/10 * 0, Screen.height/10 * 0, Screen.width/10 * 4, Screen.height/10 * 1), "Stable ")) {
			audio.Play();
			Application.LoadLevel("Scene_Stable");
			}
		if (GUI.Button (new Rect (Screen.width/10 * 0, Screen.height/10 * 1.1f, Screen.width/10 * 4, Screen.height/10 * 1), "Buy Horse")) {
			audio.Play();
			Application.LoadLevel("Scene_Purchase");
			}	
		if (GUI.Button (new Rect (Screen.width/10 * 0, Screen.height/10 * 2.2f, Screen.width/10 * 4, Screen.height/10 * 1), "Profile")) {
			audio.Play();
			Application.LoadLevel("Scene_SelChar");
			}
		if (GUI.Button (new Rect (Screen.width/10 * 0, Screen.height/10 * 3.3f, Screen.width/10 * 4, Screen.height/10 * 1), "Training")) {
			audio.Play();
			GameData.Instance.fluxoEstado = 0;
			Application.LoadLevel("Scene_SelectHorse");
			}	
		if (GUI.Button (new Rect (Screen.width/10 * 0, Screen.height/10 * 4.4f, Screen.width/10 * 4, Screen.height/10 * 1), "Jumping Event")) {
			audio.Play();
			GameData.Instance.fluxoEstado = 1;
			Application.LoadLevel("Scene_SelectEvent");
			}
		GUI.EndGroup();			
	  }
}
