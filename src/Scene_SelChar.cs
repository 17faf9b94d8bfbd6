/*
 * Shows the player profile screen. Awake copies the player's stats from GameData.Instance and
 * loads the preview texture for the current uniform. OnGUI draws those copies and lets the player
 * cycle the uniform from 1 to 5 and switch the shader flag. The ok button writes the uniform and
 * control setting back to playerData, calling SaveData only if one of them changed. It then stores
 * the shader flag in PlayerPrefs, applies it to the "CubeCheval" object if that object exists, and
 * loads Scene_Menu.
 */
using UnityEngine;

public class Scene_SelChar : MonoBehaviour
{
	public GUIStyle guibtn;
	public Texture2D someTexture;
	public Texture2D btndel;
	public Texture2D btnmais;
	public Texture2D btnsetaL;
	public Texture2D btnsetaR;
	public Texture2D uniform;
	/// <summary>
	/// These are copies of the player stats taken in Awake, so the screen shows the values from
	/// when the scene opened, not live data.
	/// </summary>
	int money;
	int vitorias;
	int corridas;
	/// <summary>
	/// This is the working uniform choice. It is written back to playerData only when ok is
	/// pressed.
	/// </summary>
	int uniforme;
	int numCavalos;
	int usaAcc =0;
	string btnControlLabel;
	/// <summary>
	/// 1 means the shader is on and 0 means it is off. It stays 1 when no "usashader" preference
	/// has been saved.
	/// </summary>
	int usaShader=1;
	string btnShaderLabel;
	
	public GUISkin customSkin;
	public GUISkin customSkin24;
	public GUISkin customSkin32;
	
	public Texture2D  textureHorses;
	
	public virtual void Awake()
	{
		this.usaAcc = 0;
		this.money = ((int)(GameData.Instance.userData.playerData.cash));
		this.corridas = GameData.Instance.userData.playerData.corridas;
		this.vitorias = GameData.Instance.userData.playerData.vitorias;
		this.uniforme = GameData.Instance.userData.playerData.uniforme;
		this.numCavalos = GameData.Instance.userData.playerData.GetNumHorses();
		this.usaAcc = GameData.Instance.userData.playerData.usaAcceleromter;
		
		// SetBtnControlLabel needs usaAcc, so it must run after usaAcc is copied from playerData.
		this.SetBtnControlLabel();
		this.SetTexture();
		
		if (PlayerPrefs.HasKey("usashader")){
			this.usaShader = PlayerPrefs.GetInt("usashader");
		}
		
		this.SetBtnShaderLabel();
		
		this.textureHorses = ((Texture2D)(Resources.Load("Textures/GUI/Horses", typeof(Texture2D))));
	}
	
	public virtual void OnGUI()
	{
		// The skin is picked on every GUI pass. iPad 3 is checked before retina, so a device
		// flagged as both gets customSkin32.
		if(GameData.Instance.isIpad3){
			GUI.skin = this.customSkin32;
		}else{
			if(GameData.Instance.isRetina){
				GUI.skin = this.customSkin24;
			}else{
				GUI.skin = this.customSkin;
			}
		}
		
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.someTexture);
		// Screen sizes are ints, so Screen.height / 10 truncates before the multiply. On a
		// 1000x605 screen the rect is x 660, y 60*2 = 120, width 300, height 240.
		GUI.DrawTexture(new Rect((float)Screen.width / 10 * 6.6f, Screen.height / 10 * 2, Screen.width / 10 * 3, Screen.height / 10 * 4), this.uniform, ScaleMode.StretchToFill);
		
		// Its click result is never read, so this button only acts as a heading.
		GUI.Button(new Rect((Screen.width / 10 * 1.3f), Screen.height / 10 * 2, Screen.width / 10 * 4, Screen.height / 10 * 1.2f), "Player Profile");
		
		if(GUI.Button(new Rect(Screen.width / 10 * 6.6f, Screen.height / 10 * 8.5f, Screen.width / 10 * 3, Screen.height / 10 * 1.2f), "ok")){
			// Pressing ok with nothing changed skips SaveData.
			if (this.uniforme != GameData.Instance.userData.playerData.uniforme || this.usaAcc != GameData.Instance.userData.playerData.usaAcceleromter){
				GameData.Instance.userData.playerData.uniforme = this.uniforme;
				GameData.Instance.userData.playerData.usaAcceleromter = this.usaAcc;
				
				GameData.Instance.SaveData();
			}
			// The shader flag is kept in PlayerPrefs rather than in playerData, and it is written
			// on every ok, changed or not.
			PlayerPrefs.SetInt("usashader", this.usaShader);
			this.SetShader();
			audio.Play();
			Application.LoadLevel("Scene_Menu");
		}
		
		if(GUI.Button(new Rect(Screen.width / 10 * 6.6f, Screen.height / 10 * 6, Screen.width / 10 * 3, Screen.height / 10 * 1.2f), this.btnsetaR)){
			this.audio.Play();
			this.uniforme++;
			// The uniform wraps after 5: pressing at 5 gives 6, which resets to 1. The arrow only
			// moves forward.
			if(this.uniforme > 5){
				this.uniforme = 1;
			}
			// Reloads the preview so the next GUI pass draws the new uniform.
			this.SetTexture();
		}
		// Inside the group, rects are relative to its corner. The stat rows sit at 0 to 3 tenths
		// of the screen height and the shader row at 5.
		GUI.BeginGroup(new Rect(Screen.width / 10 * 1.3f, (Screen.height / 10 * 3.2f), Screen.width / 10 * 4.8f, Screen.height / 10 * 6));
		GUI.Box(new Rect((Screen.width / 10 * 0), (Screen.height / 10 * 0), Screen.width / 10 * 4.8f, Screen.height / 10 * 1), ("Money: $" + this.money));
		GUI.Box(new Rect((Screen.width / 10 * 0), (Screen.height / 10 * 1), Screen.width / 10 * 4.8f, Screen.height / 10 * 1), ("Horses: " + this.numCavalos));
		GUI.Box(new Rect((Screen.width / 10 * 0), (Screen.height / 10 * 2), Screen.width / 10 * 4.8f, Screen.height / 10 * 1), ("Events Held: " + this.corridas));
		GUI.Box(new Rect((Screen.width / 10 * 0), (Screen.height / 10 * 3), Screen.width / 10 * 4.8f, Screen.height / 10 * 1), ("Wins: " + this.vitorias));
		
		GUI.Box(new Rect((Screen.width / 10 * 0), (Screen.height / 10 * 5), Screen.width / 10 * 2f, Screen.height / 10 * 1), ("Shader: "));
		if(GUI.Button(new Rect((Screen.width / 10 * 2f), (Screen.height / 10 * 5), Screen.width / 10 * 2.8f, Screen.height / 10 * 1), this.btnShaderLabel)){
			if (this.usaShader == 0){
				this.usaShader = 1;
			} else{
				this.usaShader = 0;
			}
			this.SetBtnShaderLabel();
		}
		
		GUI.EndGroup();
	}
	
	public virtual void SetTexture()
	{
		// For example, uniforme 3 loads "Textures/GUI/Jky_S3".
		string texName = ("Jky_S" + this.uniforme);
		this.uniform = ((Texture2D)(Resources.Load(("Textures/GUI/"+ texName), typeof(Texture2D))));
	}
	
	public virtual void SetBtnControlLabel()
	{
		// Any nonzero usaAcc gives "Tilt"; only 0 gives "Buttons".
		this.btnControlLabel = "Tilt";
		if (this.usaAcc == 0){
			this.btnControlLabel = "Buttons";
		}
	}
	
	public virtual void SetBtnShaderLabel()
	{
		this.btnShaderLabel = "On";
		if (this.usaShader == 0){
			this.btnShaderLabel = "Off";
		}
	}
	
	public virtual void SetShader()
	{
		// The object is found by name in the current scene. If it is absent, no shader changes,
		// though the preference has already been saved.
		GameObject cheval = GameObject.Find("CubeCheval");
		if (this.usaShader == 1){
			if (cheval != null){
				cheval.renderer.material.shader = Shader.Find("Rim Light");
			}
		} else{
			if (cheval != null){
				cheval.renderer.material.shader = Shader.Find("Transparent/Diffuse");
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
