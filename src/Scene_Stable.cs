/*
 * Runs the stable screen, where up to five horse models stand in fixed slots along the x axis and
 * an IMGUI panel shows the selected horse's stats, a sell option with a confirmation step,
 * breeding, and a return to the menu. Awake builds the slot list and calls SetHorses, which hides
 * every model, then shows, textures and animates one model per owned horse and selects the first
 * one. The arrow buttons change idxCorrent and set isMoving, and Update slides this object's x
 * toward that slot's position. When it arrives, Update calls SetHorseCorrent, which loads the
 * stats that OnGUI displays. estadoUI, changed only through SetEstado, decides whether the two
 * bottom buttons mean Sell/Ok or Cancel/Confirm.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Scene_Stable : MonoBehaviour
{
	public GUISkin customSkin2;
	
	public Texture2D someTexture;
	
	public Texture2D btndel;
	
	public Texture2D btnmais;
	
	public Texture2D btnsetaL;
	
	public Texture2D btnsetaR;
	
	public Texture2D uniform;
	
	public Transform horse1;
	
	public Transform horse2;
	
	public Transform horse3;
	
	public Transform horse4;
	
	public Transform horse5;
	
	/// <summary>
	/// Holds the five horse transforms; while it is null, the setup in Awake or OnGUI has not yet
	/// run, so the two identical null checks make that setup happen once.
	/// </summary>
	private UnityScript.Lang.Array cavalos;
	
	private HorseData cavaloCorrent;
	
	/// <summary>
	/// Selected slot, kept in 0..4 by the arrow buttons; it also picks the x target in GetTargetX.
	/// </summary>
	private int idxCorrent;
	
	private Vector3 posTarget;
	
	private bool isMoving;
	
	private UnityScript.Lang.Array playerHorses;
	
	/// <summary>
	/// Resting height of the models, read from horse1 in SetHorses before every model is raised to
	/// y = 1000 to hide it.
	/// </summary>
	private float yOriginal;
	
	private int idHorse;
	
	private string nome;
	
	private string raca;
	
	private float push;
	
	private float resit;
	
	private float vita;
	
	private float preco;
	
	/// <summary>
	/// 0 is normal browsing; 1 means a sale is waiting for confirmation.
	/// </summary>
	private int estadoUI;
	
	private string btnSellLabel = "Sell Horse";
	
	private string btnOkLabel = "Ok";
	
	private string msg;
	
	private Texture2D barDownTexture;
	
	public GUISkin customSkin;
	
	public GUISkin customSkin24;
	
	public GUISkin customSkin32;
	
	public virtual void Awake()
	{
		// The shader is switched before SetHorses assigns textures to the same materials.
		SetShader();
		if (cavalos == null) {
			msg = string.Empty;
			isMoving = false;
			cavalos = new UnityScript.Lang.Array();
			cavalos.push(horse1);
			cavalos.push(horse2);
			cavalos.push(horse3);
			cavalos.push(horse4);
			cavalos.push(horse5);
			SetHorses();
		}
		// OnGUI draws the bottom bar only when this load returned a texture.
		barDownTexture = (Texture2D) Resources.Load("Textures/GUI/brdwn");
	}
	
	public virtual void Start()
	{
		// Breeding checks isFull, so it is set here from whether the pack key exists in
		// PlayerPrefs.
		if (PlayerPrefs.HasKey(GameData.JUMPPACK)) {
			GameData.Instance.isFull = true;
		}else {
			GameData.Instance.isFull = false;
		}
	}
	
	public virtual void Update()
	{
		if (isMoving) {
			// Each frame moves a share of the remaining distance (diff × deltaTime × 2), so the
			// motion eases out; for example, going from 28 to 10 gives diff −18, and at deltaTime
			// 0.02 the first step is −0.72.
			float diff = GetTargetX() - transform.position.x;
			
			var _transform = transform.position;
			_transform.x = transform.position.x + diff * (Time.deltaTime * 2);
			transform.position = _transform;
			
			// Movement stops only when the remaining gap is within ±0.5. The horse stats are
			// loaded only then, so the panel keeps showing the previous horse while the object
			// slides.
			if (!(diff <= -0.5f)) {
				if (!(diff >= 0.5f)) {
					isMoving = false;
					SetHorseCorrent(idxCorrent);
				}
			}
		}
	}
	
	/// <summary>
	/// Maps slot index to x: 0→28, 1→10, 2→−5, 3→−22; any other value gives −40.
	/// </summary>
	private int GetTargetX()
	{
		if (idxCorrent == 0) {
			return 28;
		} else {
			if (idxCorrent == 1) {
				return 10;
			}
			if (idxCorrent == 2) {
				return -5;
			}
			if (idxCorrent == 3) {
				return -22;
			}
			return -40;
		}
	}
	
	public virtual void OnGUI()
	{
		// Picks the skin for the display type; the iPad 3 check comes before the retina check.
		if (GameData.Instance.isIpad3) {
			GUI.skin = customSkin32;
		} else if (GameData.Instance.isRetina) {
			GUI.skin = customSkin24;
		} else {
			GUI.skin = customSkin;
		}
		if (cavalos == null) {
			msg = string.Empty;
			isMoving = false;
			cavalos = new UnityScript.Lang.Array();
			cavalos.push(horse1);
			cavalos.push(horse2);
			cavalos.push(horse3);
			cavalos.push(horse4);
			cavalos.push(horse5);
			SetHorses();
		}
		GUI.Box(new Rect(Screen.width / 10 * 0.1f, Screen.height / 10 * 0.5f, Screen.width * 0.22f, Screen.height / 10 * 5), string.Empty);
		GUI.Box(new Rect(Screen.width / 10 * 7, Screen.height / 10 * 0.5f, Screen.width / 10 * 3, Screen.height / 10 * 1), "Money: $" + GameData.Instance.userData.playerData.cash);
		GUI.Box(new Rect(Screen.width / 10 * 0.1f, Screen.height / 10 * 0.5f, Screen.width * 0.22f, Screen.height / 10 * 1), nome);
		if (barDownTexture != null) {
			GUI.DrawTexture(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 7.5f, Screen.width, Screen.height / 10 * 2.5f), barDownTexture, ScaleMode.StretchToFill);
		}
		
		GUI.Label (new Rect (Screen.width/10 * 0.32f, Screen.height/10 *7.9f, Screen.width/10 * 9 , Screen.height/10 *1.2f), msg);
		// In state 0, Ok just returns to the menu. In state 1 it sells the current horse, saves,
		// then leaves; if no horse is selected in state 1, nothing happens.
		if (GUI.Button(new Rect(Screen.width / 10 * 7, Screen.height / 10 * 8.8f, Screen.width / 10 * 2, Screen.height / 10 * 1), btnOkLabel)) {
			audio.Play();
			if (estadoUI == 0) {
				Application.LoadLevel("Scene_Menu");
			} else if (cavaloCorrent != null) {
				GameData.Instance.userData.playerData.SellHorse(cavaloCorrent);
				GameData.Instance.SaveData();
				Application.LoadLevel("Scene_Menu");
			}
		}
		// In state 0, a sale starts only if a horse is selected and the player owns at least two
		// horses, so one horse always remains. In state 1 this button is Cancel and goes back to
		// state 0.
		if (GUI.Button(new Rect(Screen.width / 10 * 0.8f, Screen.height / 10 * 8.8f, Screen.width / 10 * 3, Screen.height / 10 * 1), btnSellLabel)) {
			audio.Play();
			if (estadoUI == 0) {
				if (cavaloCorrent != null) {
					if (GameData.Instance.userData.playerData.GetNumHorses() >= 2) {
						msg = "You confirm the sale?";
						SetEstado(1);
					} else {
						msg = "you must keep at least one horse";
					}
				} else {
					msg = "Horse is not selected";
				}
			}
			else {
				SetEstado(0);
			}
		}
		// Breeding is offered only outside the confirmation state. Without the full pack it is
		// refused once the player has more than one horse.
		if (estadoUI == 0) {
			if (GUI.Button(new Rect(Screen.width / 10 * 3.9f, Screen.height / 10 * 8.8f, Screen.width / 10 * 3, Screen.height / 10 * 1), "Breeding")) {
				
				if (!GameData.Instance.isFull && GameData.Instance.userData.playerData.GetNumHorses() > 1 ) {
					msg = "Full version required to get more than 2 horses.";
				} else {
					Application.LoadLevel("Scene_Breed");
				}
			}
		}
		// The arrows only start the slide; selection and the reset to state 0 happen in Update on
		// arrival through SetHorseCorrent.
		if (GUI.Button(new Rect(Screen.width / 10 * 7, Screen.height / 10 * 5.5f, Screen.width / 10 * 1, Screen.height / 10 * 1.2f), btnsetaL)) {
			audio.Play();
			if (idxCorrent > 0) {
				idxCorrent--;
				isMoving = true;
			}
		}
		if (GUI.Button(new Rect(Screen.width / 10 * 8.5f, Screen.height / 10 * 5.5f, Screen.width / 10 * 1, Screen.height / 10 * 1.2f), btnsetaR)) {
			audio.Play();
			if (idxCorrent < 4) {
				idxCorrent++;
				isMoving = true;
			}
		}
		// Rects inside this group are relative to its top-left corner, so the stat boxes start at
		// 0.
		GUI.BeginGroup(new Rect(Screen.width / 10 * 0.1f, Screen.height / 10 * 2.5f, Screen.width * 0.22f, Screen.height / 10 * 6));
		if (cavaloCorrent != null) {
			string value = "Male";
			// genero 0 is shown as Female; any other value is shown as Male.
			if (cavaloCorrent.genero == 0) {
				value = "Female";
			}
			GUI.Label(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 0, Screen.width * 0.22f, Screen.height / 10 * 0.9f), value);
			GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 1, Screen.width * 0.22f, Screen.height / 10 * 1), "Imp.: " + push);
			// A positive bonus is drawn in green over the box, then contentColor is set back to
			// white so later controls are not tinted.
			if (cavaloCorrent.pushPlus > 0) {
				GUI.contentColor = Color.green;
				GUI.Label(new Rect(Screen.width * 0.12f, Screen.height / 10 * 1, Screen.width * 0.042f, Screen.height / 10 * 1), "+" + cavaloCorrent.pushPlus);
				GUI.contentColor = Color.white;
			}
			GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 2, Screen.width * 0.22f, Screen.height / 10 * 1), "Vital.: " + vita);
			if (cavaloCorrent.vitalidadePlus > 0) {
				GUI.contentColor = Color.green;
				GUI.Label(new Rect(Screen.width * 0.12f, Screen.height / 10 * 2, Screen.width * 0.042f, Screen.height / 10 * 1), "+" + cavaloCorrent.vitalidadePlus);
				GUI.contentColor = Color.white;
			}
			GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 3, Screen.width * 0.22f, Screen.height / 10 * 1), "Resist:" + resit);
			if (cavaloCorrent.resistenciaPlus > 0) {
				GUI.contentColor = Color.green;
				GUI.Label(new Rect(Screen.width * 0.12f, Screen.height / 10 * 3, Screen.width * 0.042f, Screen.height / 10 * 1), "+" + cavaloCorrent.resistenciaPlus);
				GUI.contentColor = Color.white;
			}
			GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 4, Screen.width * 0.22f, Screen.height / 10 * 1), "Value: " + preco);
		}
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Hides all five models, then for the first five entries of the player's horse list shows the
	/// matching model at yOriginal, applies its texture and starts idle. Horses beyond the fifth
	/// get no model.
	/// </summary>
	public virtual void SetHorses()
	{
		Texture2D texture2D = null;
		HorseData horseData = null;
		playerHorses = GameData.Instance.userData.playerData.GetHorses();
		yOriginal = horse1.position.y;
		var _horse1 = horse1.position;
		_horse1.y = 1000;
		horse1.position = _horse1;
		
		var _horse2 = horse2.position;
		_horse2.y = 1000;
		horse2.position = _horse2;
		
		var _horse3 = horse3.position;
		_horse3.y = 1000;
		horse3.position = _horse3;
		
		var _horse4 = horse4.position;
		_horse4.y = 1000;
		horse4.position = _horse4;
		
		var _horse5 = horse5.position;
		_horse5.y = 1000;
		horse5.position = _horse5;
		
		// Clears the selection first, so with an empty horse list nothing is selected and every
		// model stays hidden.
		SetHorseCorrent(-1);
		if (playerHorses.length > 0) {
			var _horse1_1 = horse1.position;
			_horse1_1.y = yOriginal;
			horse1.position = _horse1_1;
			
			SetHorseCorrent(0);
			horseData = playerHorses[0] as HorseData;
			// A horse with paiId 0 gets a plain texture loaded by name onto the reference mesh;
			// any other horse is textured through GameUtil.SetTextureToHorse instead.
			texture2D = ((Texture2D)(Resources.Load(("Textures/Cavalos/" + horseData.textura), typeof(Texture2D))));
			if (horseData.paiId == 0) {
				horse1.FindChild("Armature").FindChild("reference").renderer.material.mainTexture = texture2D;
			}else {
				GameUtil.SetTextureToHorse(horse1, horseData);
			}
			SetAnimation(horse1);
		}
		if (playerHorses.length > 1) {
			var _horse2_1 = horse2.position;
			_horse2_1.y = yOriginal;
			horse2.position = _horse2_1;
			
			horseData = playerHorses[1] as HorseData;
			texture2D = ((Texture2D)(Resources.Load(("Textures/Cavalos/" + horseData.textura), typeof(Texture2D))));
			if (horseData.paiId == 0) {
				horse2.FindChild("Armature").FindChild("reference").renderer.material.mainTexture = texture2D;
			}else {
				GameUtil.SetTextureToHorse(horse2, horseData);
			}
			SetAnimation(horse2);
		}
		if (playerHorses.length > 2) {
			var _horse3_1 = horse3.position;
			_horse3_1.y = yOriginal;
			horse3.position = _horse3_1;
			
			horseData = playerHorses[2] as HorseData;
			texture2D = ((Texture2D)(Resources.Load(("Textures/Cavalos/" + horseData.textura), typeof(Texture2D))));
			if (horseData.paiId == 0) {
				horse3.FindChild("Armature").FindChild("reference").renderer.material.mainTexture = texture2D;
			}else {
				GameUtil.SetTextureToHorse(horse3, horseData);
			}
			SetAnimation(horse3);
		}
		if (playerHorses.length > 3) {
			var _horse4_1 = horse4.position;
			_horse4_1.y = yOriginal;
			horse4.position = _horse4_1;
			
			horseData = playerHorses[3] as HorseData;
			texture2D = ((Texture2D)(Resources.Load(("Textures/Cavalos/" + horseData.textura), typeof(Texture2D))));
			if (horseData.paiId == 0) {
				horse4.FindChild("Armature").FindChild("reference").renderer.material.mainTexture = texture2D;
			} else {
				GameUtil.SetTextureToHorse(horse4, horseData);
			}
			SetAnimation(horse4);
		}
		if (playerHorses.length > 4) {
			var _horse5_1 = horse5.position;
			_horse5_1.y = yOriginal;
			horse5.position = _horse5_1;
			
			horseData = playerHorses[4] as HorseData;
			texture2D = ((Texture2D)(Resources.Load(("Textures/Cavalos/" + horseData.textura), typeof(Texture2D))));
			if (horseData.paiId == 0) {
				horse5.FindChild("Armature").FindChild("reference").renderer.material.mainTexture = texture2D;
			}else {
				GameUtil.SetTextureToHorse(horse5, horseData);
			}
			SetAnimation(horse5);
		}
	}
	
	/// <summary>
	/// SetEstado(0) and the field resets run first, so an index below zero or past the list end
	/// leaves nothing selected and stats at 0. Stored stats are turned into display values by
	/// GameUtil.GetValorFromPercent with the base value and 100 plus the stat; vitality is then
	/// scaled by 100. The training hint is written after SetEstado has cleared msg, so it stays
	/// visible.
	/// </summary>
	public virtual void SetHorseCorrent(int aIdx)
	{
		SetEstado(0);
		cavaloCorrent = null;
		idHorse = 0;
		nome = string.Empty;
		raca = string.Empty;
		push = 0;
		resit = 0;
		vita = 0;
		preco = 0;
		if (aIdx < 0) {
			return;
		}
		if (aIdx > playerHorses.length - 1) {
			return;
		}
		cavaloCorrent = playerHorses[aIdx] as HorseData;
		idHorse = cavaloCorrent.id;
		nome = cavaloCorrent.nome;
		raca = cavaloCorrent.raca;
		push = cavaloCorrent.push;
		resit = cavaloCorrent.resistencia;
		vita = cavaloCorrent.vitalidade;
		preco = cavaloCorrent.GetValorVenda();
		vita = GameUtil.GetValorFromPercent(GameData.Instance.vitalidadeBase, 100 + vita) * 100;
		resit = GameUtil.GetValorFromPercent(GameData.Instance.resistenciaBase, 100 + resit);
		push = GameUtil.GetValorFromPercent(GameData.Instance.pushMaxBase, 100 + push);
		int maxAtt = GameUtil.GetMaxAtt(cavaloCorrent);
		int totalAtt = GameUtil.GetAttTotal(cavaloCorrent);
		if (totalAtt < maxAtt) {
			msg = "This horse can get attribute pts. in training";
		} else {
			msg = string.Empty;
		}
	}
	
	/// <summary>
	/// Any state other than 0 gets the confirmation labels; only state 0 clears msg.
	/// </summary>
	public virtual void SetEstado(int aEstado)
	{
		estadoUI = aEstado;
		if (estadoUI == 0) {
			msg = string.Empty;
			btnSellLabel = "Sell Horse";
			btnOkLabel = "Ok";
		}
		else {
			btnSellLabel = "Cancel";
			btnOkLabel = "Confirm";
		}
	}
	
	/// <summary>
	/// Gives every animation state a random speed from 0.5 to 1.7 so the idle loops of different
	/// horses drift out of step, and cross-fades to idle.
	/// </summary>
	public virtual void SetAnimation(Transform aHorse)
	{
		IEnumerator enumerator = aHorse.animation.GetEnumerator();
		
		while (enumerator.MoveNext()) {
			AnimationState animationState = (AnimationState)enumerator.Current;
			
			animationState.speed = UnityEngine.Random.Range(0.5f, 1.7f);
			aHorse.animation.CrossFade("idle");
		}
	}
	
	/// <summary>
	/// Default 1 keeps the materials' own shaders; a stored 0 switches all five reference meshes to
	/// Self-Illumin/Diffuse.
	/// </summary>
	public virtual void SetShader()
	{
		int usaShader = 1;
		if (PlayerPrefs.HasKey("usashader")) {
			usaShader = PlayerPrefs.GetInt("usashader");
		}
		if (usaShader == 0) {
			horse1.FindChild("Armature").FindChild("reference").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
			horse2.FindChild("Armature").FindChild("reference").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
			horse3.FindChild("Armature").FindChild("reference").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
			horse4.FindChild("Armature").FindChild("reference").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
			horse5.FindChild("Armature").FindChild("reference").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
		}
	}
}
