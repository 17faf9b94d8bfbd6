/*
 * Lets the player choose one of their horses on a 3D model and routes the choice by
 * GameData.Instance.fluxoEstado. Start sets the model's animations to idle and its shaders from
 * the "usashader" preference. The first OnGUI call loads the horse list and shows index 0.
 * SetIdxCorrent applies the horse texture, the jockey uniform and, in training mode, an attribute
 * hint. Seleciona then does one of three things. In mode 0 it builds a training event and loads
 * Scene_Jump01. In mode 1 it resets the horse's race state and loads the chosen event's scene. In
 * mode 2 it sends the horse's data to every GameObject in the scene.
 */
using UnityEngine;
using System;

public class Scene_SelectHorse : MonoBehaviour
{
	public GUISkin customSkin2;
	public Texture2D btnsetaR;
	/// <summary>
	/// This model must have a child named "Cylinder_001". Its first material gets the horse texture
	/// and, if present, its second material gets the jockey uniform.
	/// </summary>
	public Transform horse1;
	string msg =String.Empty;
	string nome;
	UnityScript.Lang.Array playerHorses;
	int idxCorrent;
	/// <summary>
	/// Stays null until a horse is shown, so Seleciona does nothing when the player owns no horses.
	/// </summary>
	HorseData hd;
	
	Texture2D barDownTexture;
	
	public GUISkin customSkin;
	public GUISkin customSkin24;
	public GUISkin customSkin32;
	
	public virtual void Start()
	{
		// Every animation state is set to speed 1, and idle is cross-faded once per state.
		foreach (AnimationState anim in this.horse1.animation)
		{
			anim.speed = 1;
			horse1.animation.CrossFade("idle");
		}
		
		SetShader();
		
		barDownTexture = ((Texture2D)(Resources.Load("Textures/GUI/brdwn")));
	}
	
	
	public virtual void Update()
	{
	}
	
	public virtual void OnGUI()
	{
		// Loading happens on the first GUI pass. If GetHorses returns null, Setup runs again on
		// every pass.
		if(this.playerHorses == null){
			this.Setup();
			this.SetIdxCorrent(0);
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
		
		if(barDownTexture != null){
			GUI.DrawTexture(new Rect(Screen.width/10*0, Screen.height/10*7.5f, Screen.width/10*10, Screen.height/10*2.5f), this.barDownTexture, ScaleMode.StretchToFill);
		}
		
		GUI.Label(new Rect(Screen.width / 10 * 3.2f, Screen.height / 10 * 7.9f, Screen.width / 10 * 8.5f, Screen.height / 10 * 1.2f), this.msg);
		GUI.Box(new Rect(Screen.width / 10 * 0.5f, Screen.height / 10 * 1, Screen.width / 10 * 3, Screen.height / 10 * 1), this.nome);
		if(GUI.Button(new Rect(Screen.width / 10 * 8.5f, Screen.height / 10 * 6f, Screen.width / 10 * 1, Screen.height / 10 * 1.2f), this.btnsetaR)){
			this.audio.Play();
			// Moving past the last horse wraps to 0. For example, with 3 horses, index 2 + 1 = 3
			// is over 2, so it becomes 0.
			this.SetIdxCorrent(this.idxCorrent + 1);
		}
		if(GUI.Button(new Rect((Screen.width / 10 * 7), Screen.height / 10 * 8.8f, Screen.width / 10 * 2, Screen.height / 10 * 1), "Select")){
			this.audio.Play();
			this.Seleciona();
		}
		if(GUI.Button(new Rect(Screen.width / 10 * 1, Screen.height / 10 * 8.8f, Screen.width / 10 * 3, Screen.height / 10 * 1), "Cancel")){
			this.audio.Play();
			Application.LoadLevel("Scene_Menu");
		}
	}
	
	public virtual void Setup()
	{
		this.playerHorses = GameData.Instance.userData.playerData.GetHorses();
	}
	
	public virtual void SetIdxCorrent(int aIdx)
	{
		if(this.playerHorses.length < 1){
			// -1 marks that no horse is shown. hd stays null, so Select has no effect.
			this.idxCorrent = -1;
			this.msg = "you need to buy a horse";
		}else{
			if (aIdx > (this.playerHorses.length - 1)){
				this.idxCorrent = 0;
			} else{
				this.idxCorrent = aIdx;
			}
			this.hd = this.playerHorses[this.idxCorrent] as HorseData;
			this.nome = this.hd.nome;
			Texture2D texture = ((Texture2D)(Resources.Load(("Textures/Cavalos/" + this.hd.textura), typeof(Texture2D))));
			
			// Horses with paiId 0 get a single texture; all others are textured through
			// GameUtil.SetTextureToHorse2.
			if(hd.paiId == 0){
				this.horse1.FindChild("Cylinder_001").renderer.material.mainTexture = texture;
			}else{
				GameUtil.SetTextureToHorse2(horse1, hd);
			}
			
			if(this.horse1.FindChild("Cylinder_001").renderer.materials.Length > 1){
				// For example, uniform 3 loads "Textures/Jokeys/jk03".
				texture = ((Texture2D)(Resources.Load(("Textures/Jokeys/jk0" + GameData.Instance.userData.playerData.uniforme), typeof(Texture2D))));
				this.horse1.FindChild("Cylinder_001").renderer.materials[1].mainTexture = texture;
			}
			// Only the training flow shows the hint, and only while GetAttTotal is below
			// GetMaxAtt.
			if (GameData.Instance.fluxoEstado == 0){
				int valTotal = 0;
				int valTotalFull = GameUtil.GetMaxAtt(this.hd);
				valTotal = GameUtil.GetAttTotal(this.hd);
				
				if (valTotal < valTotalFull){
					this.msg = "This horse can get attribute pts. in training";
				}else{
					this.msg = String.Empty;
				}
			}
		}
	}
	
	public virtual void Seleciona()
	{
		if((hd == null)){
			return;
		}
		int x = 0;
		string horseText;
		GameObject[] go;
		if(GameData.Instance.fluxoEstado == 0){
			GameData.Instance.eventoSel = new EventoData();
			GameData.Instance.eventoSel.createTreino(this.hd);
			GameData.Instance.eventoSel.obstaculoAltura = -0.026f;
			GameData.Instance.eventoSel.saltoBase = 1.9f;
			GameData.Instance.eventoSel.uniformes = new UnityScript.Lang.Array();
			// Leaves four of uniforms 1 to 5 for the other riders. For example, player uniform 2
			// gives [1, 3, 4, 5].
			for(x =1; x<6; x++){
				if(x != GameData.Instance.userData.playerData.uniforme){
					GameData.Instance.eventoSel.uniformes.push(x);
				}
			}
			Application.LoadLevel("Scene_Jump01");
		}else if(GameData.Instance.fluxoEstado==1){
			// HorseData is a reference type, so these resets change the player's own horse object.
			GameData.Instance.eventoSel.cavaloPlayer = this.hd;
			GameData.Instance.eventoSel.cavaloPlayer.posicao = (-1);
			GameData.Instance.eventoSel.cavaloPlayer.completeEvent = false;
			GameData.Instance.eventoSel.cavaloPlayer.totalSeconds = 0;
			GameData.Instance.eventoSel.cavaloPlayer.startTimer = 0;
			GameData.Instance.eventoSel.cavaloPlayer.faults = 0;
			GameData.Instance.eventoSel.uniformes = new UnityScript.Lang.Array();
			// The event flow uses uniforms 1 to 8, leaving seven for the others when the player's
			// uniform is in that range.
			for(x =1; x<9; x++){
				if(x != GameData.Instance.userData.playerData.uniforme){
					GameData.Instance.eventoSel.uniformes.push(x);
				}
			}
			Application.LoadLevel(GameData.Instance.eventoSel.cena);
		}else if(GameData.Instance.fluxoEstado==2){
			GameNetwork.GetInstance().cavaloPlayer = this.hd;
			horseText = hd.textura;
			// Horses with a nonzero paiId send textureBase instead of textura.
			if(hd.paiId != 0){
				horseText = hd.textureBase;
			}
			
			// Every GameObject in the scene receives each message. DontRequireReceiver skips
			// objects that have no matching handler, and each stat is sent as its base plus its
			// bonus.
			go = GameObject.FindObjectsOfType(typeof(GameObject)) as GameObject[];
			for(x =0; x < go.Length; x++){
				go[x].SendMessage("SetHorseNome", this.hd.nome, SendMessageOptions.DontRequireReceiver);
				go[x].SendMessage("SetUniforme", GameData.Instance.userData.playerData.uniforme, SendMessageOptions.DontRequireReceiver);
				go[x].SendMessage("SetHorseTextura", horseText, SendMessageOptions.DontRequireReceiver);
				go[x].SendMessage("SetHorseVita", (this.hd.vitalidade + this.hd.vitalidadePlus), SendMessageOptions.DontRequireReceiver);
				go[x].SendMessage("SetHorseResist", (this.hd.resistencia + this.hd.resistenciaPlus), SendMessageOptions.DontRequireReceiver);
				go[x].SendMessage("SetHorsePush", (this.hd.push + this.hd.pushPlus), SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	public virtual void SetShader()
	{
		// Defaults to 1, the same default as the profile screen. Only 0 swaps the main material's
		// shader, while a second material is always set to Self-Illumin/Diffuse.
		int usaShader = 1;
		if (PlayerPrefs.HasKey("usashader")){
			usaShader = PlayerPrefs.GetInt("usashader");
		}
		
		if (usaShader==0){
			this.horse1.FindChild("Cylinder_001").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
		}
		
		if (this.horse1.FindChild("Cylinder_001").renderer.materials.Length > 1){
			this.horse1.FindChild("Cylinder_001").renderer.materials[1].shader = Shader.Find("Self-Illumin/Diffuse");
		}
	}
	
	public virtual void Main()
	{
	}
}
