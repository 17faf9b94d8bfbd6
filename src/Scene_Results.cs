/*
 * Shows the finishing table of the selected event, read from
 * GameData.Instance.eventoSel.ordemChegada. It draws a semi-transparent box and a header row, then
 * one row per horse with its position, time, faults and prize. The player's horse is matched to
 * cavaloPlayer by id and drawn in green, and its time and faults are stored in playerTime and
 * playerFaults. Time and faults are shown only for horses with completeEvent set. The OK button
 * returns to the menu.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Scene_Results : MonoBehaviour {
	public GUISkin customSkin2;
	public Texture2D textureBG;
	private string msg;
	private float playerTime;	
	private int timeSent;
	public GUISkin customSkin;
	public GUISkin customSkin24;
	public GUISkin customSkin32;
	private int playerFaults;
	public void Awake() {		
		playerTime = 0;
		timeSent = 0;
		}
	public void OnGUI() {
		if(GameData.Instance.isIpad3)
			GUI.skin = customSkin32;
		else 
		if(GameData.Instance.isRetina)
			GUI.skin = customSkin24;
		else
			GUI.skin = customSkin;
		if (textureBG != null)
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureBG);
		float wTable = Screen.width/10*9.8f;
		float hTable = Screen.height/10*6.8f;
		GUI.BeginGroup (new Rect (Screen.width/10*0.5f, Screen.height/10*0.13f, wTable, hTable));
		GUI.contentColor=Color.yellow;
		HorseData h=null;
		float y;
		int i;
		float facc = 0.3f;
		// Lowering the alpha to 0.3 affects every control drawn after it in this pass, including
		// the OK button.
		Color cor=GUI.backgroundColor;
		cor.a=facc;
		GUI.backgroundColor=cor;
		GUI.Box (new Rect (0,0, wTable,hTable),"");
		GUI.Label(new Rect(wTable/10*2,hTable/10*0.05f,wTable/10*6,hTable/10*0.9f),GameData.Instance.eventoSel.nome+" Results");
		h=null;
		y=1;
		i=0;
		GUI.Label(new Rect(wTable/10*0,hTable/10*y,wTable/10*3.0f,hTable/10*0.9f)," Horse ");			
		GUI.Label(new Rect(wTable/10*3,hTable/10*y,wTable/10*2.4f,hTable/10*0.9f)," Time ");
		GUI.Label(new Rect(wTable/10*5.5f,hTable/10*y,wTable/10*2.4f,hTable/10*0.9f)," Faults ");
		GUI.Label(new Rect(wTable/10*7.5f,hTable/10*y,wTable/10*2.4f,hTable/10*0.9f)," Prize ");
		HorseData cavJogador=GameData.Instance.eventoSel.cavaloPlayer;
		for (int n=0;n<GameData.Instance.eventoSel.ordemChegada.length;n++) {
			h=GameData.Instance.eventoSel.ordemChegada[n] as HorseData;
			if(h.id == cavJogador.id){
				playerTime = h.totalSeconds;	
				playerFaults = h.faults;
				GUI.contentColor = Color.green;
			}else
				GUI.contentColor = Color.white;
			i = n+1;	
			// The header row sits at 1 tenth of the table height, and result rows start at 2 and
			// step by 0.8 (2, 2.8, 3.6, and so on).
			y = n*0.8f+2;
			GUI.Label(new Rect(wTable/10*0,hTable/10*y,wTable/10*3.0f,hTable/10*0.9f),""+i+": "+h.nome);
			if(h.completeEvent){
				GUI.Label(new Rect(wTable/10*3,hTable/10*y,wTable/10*2.4f,hTable/10*0.9f),secondsToTime(h.totalSeconds));
				GUI.Label(new Rect(wTable/10*5.5f,hTable/10*y,wTable/10*2.4f,hTable/10*0.9f),"+ "+h.faults);
			}
			// The prize is always shown, with two decimal places, even for horses that did not
			// complete the event.
			GUI.Label(new Rect(wTable/10*7.5f,hTable/10*y,wTable/10*2.4f,hTable/10*0.9f),h.premio.ToString("0.00"));
		}
		GUI.EndGroup();
		GUI.contentColor=Color.white;
		if( GUI.Button(new Rect(Screen.width/10*4.5f,Screen.height/10*8.6f,Screen.width/10*1.5f,Screen.height/10*1.2f),"OK")){
			audio.Play();
			Application.LoadLevel("Scene_Menu");
			}				
		}
	/// <summary>
	/// A value of 0 returns "-". Otherwise the result has the form mm:ss:mmm; for example, 75.25
	/// gives minutes 1, seconds 15 and milliseconds 75250 % 1000 = 250, which yields "01:15:250".
	/// </summary>
	public string secondsToTime(float t) {
		string r;
		if(t == 0) r = "-" ;else{
			int minutes = (int)Mathf.Floor(t/60);
			int seconds = (int)Mathf.Floor(t-(minutes*60));
			// Taking the whole time in milliseconds modulo 1000 leaves only the fractional second.
			int milliseconds = (int)(t*1000);
			milliseconds %= 1000;
			r = minutes.ToString("00")+":"+seconds.ToString("00")+":"+milliseconds.ToString("000");
		}
		return r;
		}
}
