/*
 * Shows one horse for sale at a time from a group list in GameData (cavalosG1 or cavalosG2), with
 * its stats, price and texture on the 3D model, and lets the player step through horses and groups
 * and buy one. Awake calls GetDataFromHorse. That method selects group 2 when no list is set yet,
 * wraps the index, skips horses the player already owns, and copies the chosen horse's values into
 * private fields. OnGUI then draws those fields. The arrow buttons change idxCorrent before
 * calling GetDataFromHorse with the step direction. Buy runs its checks before calling BuyHorse,
 * saving, and returning to the menu.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Scene_Purchase : MonoBehaviour {
	public Transform modelo;
	public GUISkin customSkin2;
	public Texture2D someTexture;
	public Texture2D btndel;
	public Texture2D btnmais;
	public Texture2D btnsetaL;
	public Texture2D btnsetaR;
	public Texture2D uniform;
	private int idxCorrent;
	private int idHorse;
	private string nome;
	private string raca;
	private float push;
	private float resit;
	private float vita;
	private float preco;
	private string groupLabel = "Group 2";
	/// <summary>
	/// This value is overwritten by SetGroup(2), which Awake reaches through GetDataFromHorse while
	/// cavalos is still null.
	/// </summary>
	private int groupSel = 3;
	private string groupOp1;
	private string groupOp2;
	private string msg;
	private UnityScript.Lang.Array cavalos;	
	private string genero;
	private Texture2D barDownTexture;
	public GUISkin customSkin;
	public GUISkin customSkin24;
	public GUISkin customSkin32;
	public void Awake() {	
		idxCorrent = 0;
		GetDataFromHorse(1);
	    foreach (AnimationState state in modelo.animation) {
	        state.speed = 1;
	    }
	    modelo.animation.Play ("walk");
	    SetShader();
		barDownTexture = (Resources.Load("Textures/GUI/brdwn") as Texture2D);
		}	
	public void Start() {
		if(PlayerPrefs.HasKey(GameData.JUMPPACK))
			GameData.Instance.isFull = true;
		else
			GameData.Instance.isFull = false;
		}
	/// <summary>
	/// Values outside 1..2 wrap around: 0 becomes 2 and 3 becomes 1. Because the group button
	/// passes groupSel-1, it toggles between the groups (2 goes to 1, and 1 goes to 0 and then to
	/// 2). Choosing a group also resets the index to the start of that group's list.
	/// </summary>
	public void SetGroup(int aGroup) {
		groupSel = aGroup;
		if(groupSel<1) 
			groupSel = 2;
		if(groupSel>2) 
			groupSel = 1;
		groupLabel="Group "+groupSel;
		if(groupSel == 2){
			cavalos = GameData.Instance.cavalosG2;
			idxCorrent = 0;
		}else
		if(groupSel == 1){
			cavalos = GameData.Instance.cavalosG1;
			idxCorrent = 0;
		}
		}	
	/// <summary>
	/// If the horse at idxCorrent is owned by the player, the method adds dir to the index and
	/// calls itself again, wrapping at either end. For example, with 3 horses, dir 1 and index 2
	/// owned, the index becomes 3 and wraps to 0.
	/// </summary>
	public void GetDataFromHorse(int dir) {
		msg = string.Empty;
		if(cavalos == null)
			SetGroup(2);
			
		// Wrap example: with a length of 4, index 4 becomes 0 and index -1 becomes 3.
		if(idxCorrent>cavalos.length-1)
			idxCorrent=0;
		if(idxCorrent<0)
			idxCorrent=cavalos.length-1;			
		HorseData h = cavalos[idxCorrent] as HorseData;
		if(GameData.Instance.userData.playerData.IdIsHorsePlayer(h.id)){
			idxCorrent+=dir;
			GetDataFromHorse(dir);
		}else{		
			idHorse = h.id;
			nome = h.nome;
			raca = h.raca;
			push = h.push;
			resit = h.resistencia;
			vita = h.vitalidade;
			preco = h.valor;	
			genero="Male";
			if(h.genero==0)
				genero="Female";			
			// Each stored stat is added to 100 and passed, together with the matching base value
			// from GameData, to GameUtil.GetValorFromPercent. The vitality result is then
			// multiplied by 100.
			vita = GameUtil.GetValorFromPercent(GameData.Instance.vitalidadeBase,100+vita)*100;
			resit = GameUtil.GetValorFromPercent(GameData.Instance.resistenciaBase,100+resit);					
			push = GameUtil.GetValorFromPercent(GameData.Instance.pushMaxBase,100+push);
			Texture2D ndTexture = (Resources.Load("Textures/Cavalos/"+h.textura,typeof(Texture2D))as Texture2D);
			// A horse whose paiId is 0 gets the texture named in h.textura from
			// Resources/Textures/Cavalos, applied directly to the model's reference mesh. Any
			// other horse is handed to GameUtil.SetTextureToHorse.
			if(h.paiId == 0)
				modelo.FindChild("Armature").FindChild("reference").renderer.material.mainTexture = ndTexture;
			else{
				GameUtil.SetTextureToHorse(modelo,h);
			}			
		}
		}
	public void OnGUI() {
		 
		if(GameData.Instance.isIpad3)
			GUI.skin = customSkin32;
		else 
		if(GameData.Instance.isRetina)
			GUI.skin = customSkin24;
		else
			GUI.skin = customSkin;
			
		if (barDownTexture != null)
		GUI.DrawTexture(new Rect(Screen.width/10 * 0, Screen.height/10 * 7.5f, Screen.width/10 * 10, Screen.height/10 * 2.5f),barDownTexture,ScaleMode.StretchToFill);
		GUI.Box(new Rect(Screen.width/10*0.5f,Screen.height/10*0.5f,Screen.width/10*3,Screen.height/10*5),string.Empty);
		GUI.Box(new Rect(Screen.width/10*0.7f,Screen.height/10*8.8f,Screen.width/10*2,Screen.height/10*1),groupLabel);
		GUI.Label(new Rect(Screen.width/10*0.7f,Screen.height/10*0.7f,Screen.width/10*3,Screen.height/10*1.1f),nome);
		GUI.Label(new Rect(Screen.width/10*0.7f,Screen.height/10*1.75f,Screen.width/10*3,Screen.height/10*0.9f),genero);			
		GUI.Box(new Rect(Screen.width/10*7f,Screen.height/10*0.5f,Screen.width/10*3,Screen.height/10*1),"Money: $"+GameData.Instance.userData.playerData.cash);
		// This button sits next to the group label. It steps the group through
		// SetGroup(groupSel-1) and then shows the first unowned horse in the new group, searching
		// forward.
		if( GUI.Button(new Rect(Screen.width/10*2.7f,Screen.height/10*8.8f,Screen.width/10*2,Screen.height/10*1),btnsetaR)){
			audio.Play();
			SetGroup(groupSel-1);
			GetDataFromHorse(1);
			}
		GUI.Label(new Rect(Screen.width/10*0.32f,Screen.height/10*7.9f,Screen.width/10*6.5f,Screen.height/10*1.2f),msg);
		if( GUI.Button(new Rect(Screen.width/10*5.3f,Screen.height/10*8.8f,Screen.width/10*1.8f,Screen.height/10*1),"Cancel")){
			audio.Play();
			Application.LoadLevel("Scene_Menu");
			}
		if( GUI.Button(new Rect(Screen.width/10*7.4f,Screen.height/10*8.8f,Screen.width/10*1.8f,Screen.height/10*1),"Buy")){
		 	// The checks run in order: without the full version, owning more than one horse blocks
		 	// the purchase; then a price above the player's cash; then owning more than 4 horses.
		 	// For example, a player without the full version who owns 2 horses gets the
		 	// full-version message even with enough cash. The sound plays only when the purchase
		 	// goes ahead.
		 	if(!GameData.Instance.isFull && GameData.Instance.userData.playerData.GetNumHorses()>1)
		 		msg = "Full version required to buying another horse.";
		 	else
		 	if(preco>GameData.Instance.userData.playerData.cash)
		 		msg = "You need more money."; 
		 		else
		 		if(GameData.Instance.userData.playerData.GetNumHorses()>4)
		 			msg = "The limit is 5 horses";
		 		else {
						audio.Play();
			 			GameData.Instance.userData.playerData.BuyHorse(idHorse,preco);
			 			GameData.Instance.SaveData();
						Application.LoadLevel("Scene_Menu");
						}
			}					
		// The index moves before the call, so GetDataFromHorse wraps it and, if that horse is
		// owned, keeps stepping in the same direction.
		if( GUI.Button(new Rect(Screen.width/10*7f,Screen.height/10*6.5f,Screen.width/10*1,Screen.height/10*1.2f),btnsetaL)){
			audio.Play();
			idxCorrent--;
			GetDataFromHorse(-1);
			}
		if( GUI.Button(new Rect(Screen.width/10*8.5f,Screen.height/10*6.5f,Screen.width/10*1,Screen.height/10*1.2f),btnsetaR)){
			audio.Play();
			idxCorrent++;
			GetDataFromHorse(1);
			}
		// The stat boxes are positioned relative to this group, which starts at a quarter of the
		// screen height.
		GUI.BeginGroup (new Rect (Screen.width/10*0.5f, Screen.height/10*2.5f, Screen.width/10*4, Screen.height/10*7));		
		GUI.Box(new Rect(Screen.width/10 * 0, Screen.height/10 * 1, Screen.width/10 * 3, Screen.height/10 * 1),"Impulsion:  "+push);
		GUI.Box(new Rect(Screen.width/10 * 0, Screen.height/10 * 2, Screen.width/10 * 3, Screen.height/10 * 1),"Vital.:  "+vita);
		GUI.Box(new Rect(Screen.width/10 * 0, Screen.height/10 * 3, Screen.width/10 * 3, Screen.height/10 * 1),"Resist:  "+resit);
		GUI.Box(new Rect(Screen.width/10 * 0, Screen.height/10 * 4, Screen.width/10 * 3, Screen.height/10 * 1),"Value:  "+preco);
		GUI.EndGroup();
		}
		
	
	/// <summary>
	/// When the "usashader" preference is missing, hqEnabled stays at 1. Only a stored 0 switches
	/// the model's reference material to Self-Illumin/Diffuse; any other value leaves the shader
	/// unchanged.
	/// </summary>
	public void SetShader() {
		int hqEnabled=1;		
		if(PlayerPrefs.HasKey("usashader")) 
			hqEnabled = PlayerPrefs.GetInt("usashader");		
		if(hqEnabled == 0)
			modelo.FindChild("Armature").FindChild("reference").renderer.material.shader=Shader.Find("Self-Illumin/Diffuse");
		
		}
}
