/*
 * Builds a ranking from all three group lists in GameData, sorted in ascending order of pontos.
 * OnGUI walks that list from the end, so the highest score is numbered 1, and horses the player
 * owns are drawn in green. Touch drags move the scroll offset, which is clamped to how far the
 * content overflows the frame. The OK button returns to the menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Scene_Ranking : MonoBehaviour {
	public GUISkin customSkin;
	public GUISkin customSkin2;
	private bool iniciado;
	public Texture2D textureBG;
	private string msg;
	public Vector2 scrollVec = Vector2.zero; 
	public UnityScript.Lang.Array arCavalos;
	 
	public void Start() {
		arCavalos = new UnityScript.Lang.Array();
		List<HorseData> cavList = new List<HorseData>();
		int i;
		HorseData cav=null;
		
		for (i = 0; i < GameData.Instance.cavalosG3.length; i++) {
			cav = GameData.Instance.cavalosG3[i] as HorseData;
			cavList.Add(cav);
			}
		for (i = 0; i < GameData.Instance.cavalosG2.length; i++) {
			cav = GameData.Instance.cavalosG2[i] as HorseData;
			cavList.Add(cav);
			}
		for (i = 0; i < GameData.Instance.cavalosG1.length; i++) {
			cav = GameData.Instance.cavalosG1[i] as HorseData;
			cavList.Add(cav);
			}
		// Compare returns a.pontos - b.pontos, which sorts in ascending order. For scores 30 and
		// 50 it returns -20, so 30 comes first.
		cavList.Sort(Compare);
		foreach (HorseData sorted in cavList)
			arCavalos.Push(sorted);
		}
		
	public void OnGUI() {
		GUI.skin = customSkin2;
		if (textureBG != null)
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureBG);
		GUI.Label(new Rect(Screen.width/10*4,Screen.height/10*0.1f,Screen.width/10*2,Screen.height/10*0.9f),"Rank");
		Rect frame1 = new Rect(Screen.width/10*0.1f,Screen.height/10*1.1f,Screen.width/10*9,Screen.height/10*7);
		// The content is 0.7 tenths of the screen height per horse, which matches the row spacing
		// used below.
		Rect frame2 = new Rect(0,0,Screen.width/10*8.5f,Screen.height/10*(arCavalos.length*0.7f));
		// dy is how far the content extends past the frame. For example, 20 horses take 14 tenths,
		// and subtracting the 7-tenth frame leaves 7 tenths of the screen height to scroll.
		float dy = (frame2.height - frame1.height);
		scrollVec = GUI.BeginScrollView(frame1, scrollVec, frame2);
		HorseData h=null;
		int i=0;
		string txt;
		// The loop reads the ascending list backwards, while i counts the displayed rank from 0 on
		// its own.
		for (int n=arCavalos.length-1;n>=0;n--) {
			h=arCavalos[n] as HorseData;
			if(GameData.Instance.userData.playerData.IdIsHorsePlayer(h.id))
				GUI.contentColor = Color.green;
			else
				GUI.contentColor = Color.white;
			txt = (i+1).ToString();
			GUI.Label(new Rect(0,Screen.height/10 * (i*0.7f),Screen.width/10 * 4,Screen.height/10 * 0.7f), txt+" "+h.nome);
			GUI.Label(new Rect(Screen.width/10 * 4.2f,Screen.height/10 * (i*0.7f),Screen.width/10 * 2,Screen.height/10 * 0.7f), h.pontos.ToString());
			i++;
		}
		foreach (Touch touch in Input.touches) {
			if(touch.phase == TouchPhase.Moved){
				// The offset moves opposite to the finger's vertical delta and is then clamped
				// into the range 0 to dy.
				scrollVec.y -= touch.deltaPosition.y;
				if(!(scrollVec.y >= 0)) 
					scrollVec.y = 0;
				if(!(scrollVec.y <= dy)) 
					scrollVec.y = dy;
				}
			}			
		GUI.EndScrollView();
		if( GUI.Button(new Rect(Screen.width/10*4.5f,Screen.height/10*8.5f,Screen.width/10*1.5f,Screen.height/10*1.5f),"OK")){
			audio.Play();
			Application.LoadLevel("Scene_Menu");
			}
		}
	/// <summary>
	/// Used as the comparison for List.Sort in Start.
	/// </summary>
	public static int Compare(HorseData a, HorseData b) {
	  return a.pontos-b.pontos;
		}
}
