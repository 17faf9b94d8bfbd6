/*
 * Offers a fixed list of six jumping events for the player to pick from. Awake builds the list,
 * publishes it through GameData.Instance.eventos and loads the first event's details. OnGUI shows
 * the current event's prize, cost, registered horses and record, and the arrows move the index
 * through SetEventData. Enter checks, in order, full-version access, cost and horse ownership. If
 * all pass, it stores the event in GameData.Instance.eventoSel, sets fluxoEstado to 1 and loads
 * Scene_SelectHorse. Start sets isFull from whether the JUMPPACK preference key exists.
 */
using UnityEngine;
using System;

public class Scene_SelectEvent : MonoBehaviour
{
	public GUISkin customSkin2;
	public Texture2D btnsetaL;
	public Texture2D btnsetaR;
	/// <summary>
	/// Set only at the end of Awake, so OnGUI draws nothing until the event list and current event
	/// are ready.
	/// </summary>
	bool iniciado;
	/// <summary>
	/// Holds the EventoData objects in creation order; idxCorrent indexes into it.
	/// </summary>
	UnityScript.Lang.Array arEventos = new UnityScript.Lang.Array();
	int idxCorrent;
	EventoData eventoCorrent;
	Texture2D textureBG;
	string msg;
	
	public GUISkin customSkin;
	public GUISkin customSkin24;
	public GUISkin customSkin32;
	
	public virtual void Awake()
	{
		CreateEvents();
		SetEventData();
		iniciado = true;
	}
	
	public virtual void Start()
	{
		// Only the key's presence counts, not its stored value.
		if (PlayerPrefs.HasKey(GameData.JUMPPACK)){
			GameData.Instance.isFull = true;
		}else{
			GameData.Instance.isFull =false;
		}
	}
	
	
	public virtual void Update()
	{
	}
	
	public virtual void OnGUI()
	{
		if(iniciado == false){
			return;
		}
		
		if(GameData.Instance.isIpad3){
			GUI.skin = this.customSkin32;
		}else{
			if(GameData.Instance.isRetina){
				GUI.skin = this.customSkin24;
			}else{
				GUI.skin = this.customSkin;
			}
		}
		
		float w = 0;
		float h = 0;
		if ((textureBG != null)){
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureBG);
		}
		
		
		// Cash is read live from GameData, unlike the snapshot used on the profile screen.
		GUI.Box(new Rect(Screen.width / 10 * 7f, Screen.height / 10 * 0.5f, Screen.width / 10 * 3, Screen.height / 10 * 1), ("Money: $" + GameData.Instance.userData.playerData.cash));
		
		// The record panel appears only when LoadEvent has filled nomeMelhorTempo. SetEventData
		// clears that field first, so no record from another event carries over.
		if ((eventoCorrent.nomeMelhorTempo != String.Empty)){
			w = (Screen.width / 10 * 3f);
			h = (Screen.height / 10 * 3f);
			GUI.BeginGroup(new Rect(Screen.width / 10 * 7f, Screen.height / 10 * 2f, w, h));
			GUI.Box(new Rect((w * 0), (h * 0), (w / 10 * 10), (h / 10 * 10)), String.Empty);
			GUI.Box(new Rect((w / 10 * 0.1f), (h / 10 * 3f), (w / 10 * 9.9f), (h / 10 * 3f)), eventoCorrent.nomeMelhorTempo);
			GUI.Label(new Rect((w / 10 * 0.1f), (h / 10 * 6f), (w / 10 * 9.9f), (h / 10 * 3f)), GameUtil.secondsToTime(eventoCorrent.melhorTempo));
			GUI.EndGroup();
			// Drawn after the group, so the "Record" header covers the top third of the record
			// panel.
			GUI.Box(new Rect(Screen.width / 10 * 7f, Screen.height / 10 * 2f, Screen.width / 10 * 3, Screen.height / 10 * 1), "Record");
		}
		
		if(GUI.Button(new Rect(Screen.width / 10 * 4.6f, Screen.height / 10 * 0.5f, Screen.width / 10 * 1, Screen.height / 10 * 1), this.btnsetaL)){
			this.msg = String.Empty;
			this.audio.Play();
			// The index can briefly become -1 here; SetEventData clamps it back to 0.
			this.idxCorrent--;
			this.SetEventData();
		}
		if(GUI.Button(new Rect(Screen.width / 10 * 5.8f, Screen.height / 10 * 0.5f, Screen.width / 10 * 1, Screen.height / 10 * 1), this.btnsetaR)){
			this.msg = String.Empty;
			this.audio.Play();
			this.idxCorrent++;
			this.SetEventData();
		}
		
		w = (Screen.width / 10 * 4.5f);
		h = (Screen.height / 10 * 8.5f);
		GUI.BeginGroup(new Rect((Screen.width / 10 * 0.1f), (Screen.height / 10 * 0.1f), w, h));
		GUI.Box(new Rect((w * 0), (h * 0), (w / 10 * 10), (h / 10 * 10)), String.Empty);
		
		
		if (this.eventoCorrent != null){
			GUI.Box(new Rect((w / 10 * 0.1f), (h / 10 * 0.1f), (w / 10 * 9.9f), (h / 10 * 1.1f)), eventoCorrent.nome);
			
			GUI.Label(new Rect((w / 10 * 0.1f), (h / 10 * 1.4f), (w / 10 * 9), (h / 10 * 0.9f)), ("Prize: $" + eventoCorrent.premio));
			GUI.Label(new Rect((w / 10 * 0.1f), (h / 10 * 2.4f), (w / 10 * 9), (h / 10 * 0.9f)), ("Register: $" + eventoCorrent.custo));
			GUI.Label(new Rect((w / 10 * 0.1f), (h / 10 * 4.2f), (w / 10 * 9), (h / 10 * 0.9f)), "registered horses: ");
			// Horse rows start 5.1 tenths down the panel and step by 0.9. For example, the third
			// horse sits at 5.1 + 1.8 = 6.9.
			float py = 5.1f;
			for(int x =0; x< eventoCorrent.cavalos.length; x++){
				HorseData caval = eventoCorrent.cavalos[x] as HorseData;
				// The display numbering starts at 1.
				int idx =(x + 1);
				GUI.Label(new Rect((w / 10 * 0.1f), (h / 10 * py), (w / 10 * 9), (h / 10 * 0.9f)), (idx + " " + caval.nome));
				py += 0.9f;
			}
		}
		GUI.EndGroup();
		
		
		GUI.Label(new Rect(Screen.width / 10 * 1, Screen.height / 10 * 8, Screen.width / 10 * 3.5f, Screen.height / 10 * 1.2f), msg);
		if(GUI.Button(new Rect(Screen.width / 10 * 0.5f, Screen.height / 10 * 8.8f, Screen.width / 10 * 1.5f, Screen.height / 10 * 1), "Cancel")){
			this.audio.Play();
			Application.LoadLevel("Scene_Menu");
		}
		if(GUI.Button(new Rect(Screen.width / 10 * 2.2f, Screen.height / 10 * 8.8f, Screen.width / 10 * 1.5f, Screen.height / 10 * 1), "Enter")){
			// A negative balance is reset to 0 before the cost check.
			if(!(GameData.Instance.userData.playerData.cash >= 0)){
				GameData.Instance.userData.playerData.cash = 0;
			}
			
			// Without the full version, only the first event (index 0) can be entered. The checks
			// run in order, and the first one that fails sets msg.
			if (GameData.Instance.isFull == false && idxCorrent>0){
				msg = "This event require Full version.";
			} else if(!(eventoCorrent.custo <= GameData.Instance.userData.playerData.cash)){
				msg = "You need more money.";
			}else if(GameData.Instance.userData.playerData.GetNumHorses() < 1){
				msg = "You need to buy a horse";
			}else{
				this.audio.Play();
				GameData.Instance.eventoSel = eventoCorrent;
				// fluxoEstado 1 makes Scene_SelectHorse take its event-entry branch when a horse
				// is chosen.
				GameData.Instance.fluxoEstado = 1;
				Application.LoadLevel("Scene_SelectHorse");
			}
		}
	}
	
	public virtual void CreateEvents()
	{
		EventoData e;
		// Empties the previously shared list before it is replaced with this screen's list at the
		// end.
		if(GameData.Instance.eventos != null){
			GameData.Instance.eventos.clear();
		}
		e = new EventoData();
		// Every event follows the same steps: createEvento, then jump settings. The first three
		// events share one set of settings and the last three another.
		e.createEvento("jumpfree01", "01 Jumping Contest", "Pista01", "Scene_Jump01", 0, 60, 1, 2);
		e.tempoBase = 100;
		e.obstaculoAltura = -0.022f;
		e.saltoBase = 1.9f;
		e.saltoBaseDuplo = 2.25f;
		this.arEventos.push(e);
		// Makes the first event current right away. Awake's SetEventData then loads its background
		// and record.
		this.idxCorrent = 0;
		this.eventoCorrent = e;
		
		e = new EventoData();
		e.createEvento("jumpfree02", "02 Spring Show", "Pista02", "Scene_Jump02", 30, 120, 2, 2);
		e.tempoBase = 85;
		e.obstaculoAltura = -0.022f;
		e.saltoBase = 1.9f;
		e.saltoBaseDuplo = 2.25f;
		this.arEventos.push(e);
		
		e = new EventoData();
		e.createEvento("jumpfree03", "03 Golden Horses", "Pista03", "Scene_Jump03", 40, 180, 2, 2);
		e.tempoBase = 90;
		e.obstaculoAltura = -0.022f;
		e.saltoBase = 1.9f;
		e.saltoBaseDuplo = 2.25f;
		this.arEventos.push(e);
		this.idxCorrent =0;
		
		e = new EventoData();
		e.createEvento("jumpfree04", "04 West Circuit", "Pista04", "Scene_Jump04", 100, 600, 2, 1);
		e.tempoBase = 90;
		e.obstaculoAltura = -0.013f; 
		e.saltoBase = 3.15f;
		e.saltoBaseDuplo = 3.3f;
		this.arEventos.push(e);
		
		e = new EventoData();
		e.createEvento("jumpfree05", "05 Paris Show", "Pista05", "Scene_Jump05", 150, 900, 1, 1);
		e.tempoBase = 102;
		e.obstaculoAltura = -0.013f;
		e.saltoBase = 3.15f;
		e.saltoBaseDuplo = 3.3f;
		this.arEventos.push(e);
		
		e = new EventoData();
		e.createEvento("jumpfree06", "06 Kiel GranPrix", "Pista06", "Scene_Jump06", 300, 1200, 3, 1);
		e.tempoBase = 100;
		e.obstaculoAltura = -0.013f;
		e.saltoBase = 3.15f;
		e.saltoBaseDuplo = 3.3f;
		this.arEventos.push(e);
		
		// Shares the same array object with other scenes through GameData.
		GameData.Instance.eventos = this.arEventos;
	}
	
	public virtual void SetEventData()
	{
		// An out-of-range index is clamped, but the event, background and record are not reloaded.
		// At index 0, pressing left just leaves the first event on screen; with six events, index
		// 6 becomes 5 and the sixth event stays shown.
		if(this.idxCorrent < 0){
			this.idxCorrent = 0;
		}else{
			if(idxCorrent > (arEventos.length - 1)){
				this.idxCorrent = (this.arEventos.length - 1);
			}else{
				this.eventoCorrent = this.arEventos[this.idxCorrent] as EventoData;
				this.textureBG = ((Texture2D)(Resources.Load(("Textures/GUI/" + this.eventoCorrent.textureBG), typeof(Texture2D))));
				// Cleared so that the record panel shows only what LoadEvent sets.
				this.eventoCorrent.nomeMelhorTempo = String.Empty;
				this.eventoCorrent.LoadEvent();
			}
		}
	}
	
	
	
	public virtual void Main()
	{
	}
}
