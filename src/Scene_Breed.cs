/*
 * Drives a four-step breeding screen: pick a female, pick a male, name the foal, then confirm and
 * pay. The step is kept in estado, and SetEstado, SetGroup and GetDataFromHorse are called in that
 * order whenever it changes, so the horse list is filtered by the new step before the current
 * horse is read. GetDataFromHorse copies the shown horse's stats and rent into fields that OnGUI
 * draws each frame, and it records the chosen mare or stallion. Update animates the foal model in
 * the last two steps, and DoBreed builds the foal, charges the total and saves.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Scene_Breed : MonoBehaviour
{
	public Transform modelo;
	public Transform modeloMare;
	public GUISkin customSkin;
	public GUISkin customSkin24;
	public GUISkin customSkin2;
	public Texture2D someTexture;
	public Texture2D btndel;
	public Texture2D btnmais;
	public Texture2D btnsetaL;
	public Texture2D btnsetaR;
	public Texture2D uniform;
	public GUISkin customSkin32;
	/// <summary>
	/// Index into cavalos of the horse on screen; GetDataFromHorse wraps it at both ends.
	/// </summary>
	private int idxCorrent = 0;
	private int idHorse;
	private string nome;
	private string raca;
	private float push;
	private float resit;
	private float vita;
	private float preco;
	private string groupLabel = "Group 3";
	private int groupSel = 3;
	private string groupOp1;
	private string groupOp2;
	private string msg;
	/// <summary>
	/// Horses of the current group after gender filtering, rebuilt by SetGroup.
	/// </summary>
	private UnityScript.Lang.Array cavalos;
	private string genero;
	private UnityScript.Lang.Array playerHorses;
	/// <summary>
	/// Screen step: 0 selects the female, 1 the male, 2 names the foal, 3 confirms.
	/// </summary>
	private int estado;
	private string msgUp;
	/// <summary>
	/// Highest group the group button cycles through; set to 3 only when the player owns horses, so
	/// group 3 (own horses) can be reached.
	/// </summary>
	private int maxGroup = 2;
	/// <summary>
	/// Breeding fee from the tiers in Awake; valorFemale and valorMale hold the rents, and
	/// valorTotal is their sum with this fee.
	/// </summary>
	private int valorBreed;
	private int valorMale;
	private int valorFemale;
	private int valorTotal;
	private string btnOkLabel;
	private HorseData mare;
	private HorseData stallion;
	/// <summary>
	/// Foal being built; it is created in Awake and filled by GetDataFromHorse, CreateTexture,
	/// OnGUI and DoBreed.
	/// </summary>
	private HorseData breedHorse;
	private string breedNome = "My Horse";
	private Texture2D barDownTexture;

	public Scene_Breed()
	{

	}

	public virtual void Awake()
	{
		breedHorse = new HorseData();
		breedHorse.nome = "My Horse";
		breedHorse.genero = 0;
	
		// Random.Range with ints excludes the maximum, so aux is 0 to 9 and values 5 to 9 make the
		// foal male (genero 1): an even chance.
		int aux = UnityEngine.Random.Range(0,10);
		if(aux >= 5)
		{
			breedHorse.genero = 1;
		}
	
		// Fee tiers by past breeds: 0 uses the first-breed fee, 1 the base fee, 2 to 7 twice it, 8
		// to 19 three times, above 19 five times; each later check overrides the earlier one.
		valorBreed = GameUtil.VALOR_BREED;
		if(GameData.Instance.numBreeds == 0)
		{
			valorBreed = GameUtil.VALOR_FIRST_BREED;
		}
		if(GameData.Instance.numBreeds > 1)
		{
			valorBreed = GameUtil.VALOR_BREED * 2;
		}
		if(GameData.Instance.numBreeds > 7)
		{
			valorBreed = GameUtil.VALOR_BREED * 3;
		}
		if(GameData.Instance.numBreeds > 19)
		{
			valorBreed = GameUtil.VALOR_BREED * 5;
		}
		valorMale = 0;
		valorFemale = 0;
		playerHorses = GameData.Instance.userData.playerData.GetHorses();
	
		if(playerHorses.length > 0)
		{
			maxGroup = 3;
		}
		else
		{
			maxGroup = 2;
		}
		// SetEstado(0) runs SetGroup(3), which needs playerHorses and maxGroup set just above.
		SetEstado(0);

		idxCorrent = 0;
		GetDataFromHorse(1);

		AnimationState animacao = null;
		// Each animation clip on both models gets its own random speed between 0.2 and 1.2.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.modelo.animation);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is AnimationState))
			{
				current = RuntimeServices.Coerce(current, typeof(AnimationState));
			}
			animacao = (AnimationState)current;
			animacao.speed = UnityEngine.Random.Range(0.2f, 1.2f);
			UnityRuntimeServices.Update(enumerator, animacao);
		}

		AnimationState animacao2 = null;
		IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(this.modeloMare.animation);
		while (enumerator2.MoveNext())
		{
			object current = enumerator2.Current;
			if (!(current is AnimationState))
			{
				current = RuntimeServices.Coerce(current, typeof(AnimationState));
			}
			animacao2 = (AnimationState)current;
			animacao2.speed = UnityEngine.Random.Range(0.2f, 1.2f);
			UnityRuntimeServices.Update(enumerator2, animacao2);
		}

		this.modelo.animation.Play("walk");
		this.modeloMare.animation.Play("walk");
		this.barDownTexture = (Texture2D)Resources.Load("Textures/GUI/brdwn");
	}

	public virtual void SetEstado(int aEstado)
	{
		this.estado = aEstado;
		// The mare's mesh is shown again on every step change; steps 2 and 3 hide it below so only
		// the foal model stays visible.
		this.modeloMare.FindChild("Armature").FindChild("reference").renderer.active = true;

		if (aEstado == 0)
		{
			this.msgUp = "Select the Female";
			this.btnOkLabel = "Select";
			this.SetGroup(3);
		}
		else if (aEstado == 1)
		{
			this.msgUp = "Select the Male";
			this.btnOkLabel = "Select";
			this.SetGroup(3);
			// Without an own horse SetGroup(3) wraps to group 1, which does not refresh itself.
			this.GetDataFromHorse(1);
		}
		else if (aEstado == 2)
		{
			this.msgUp = string.Empty;
			this.btnOkLabel = "Next";

			// At step 2 GetDataFromHorse shows breedHorse instead of a list entry.
			this.GetDataFromHorse(1);
			this.modeloMare.FindChild("Armature").FindChild("reference").renderer.active = false;

			// Moves the model far back (z 90) and shrinks it; Update then walks it toward z 0.6
			// and grows it to scale 170.
			Vector3 position = this.modelo.position;
			position.z = 90;
			this.modelo.position = position;
			position = this.modelo.position;
			position.x = 2;
			this.modelo.position = position;
			Vector3 localScale = this.modelo.localScale;
			localScale.z = 100;
			this.modelo.localScale = localScale;
			localScale = this.modelo.localScale;
			localScale.y = 100;
			this.modelo.localScale = localScale;
			localScale = this.modelo.localScale;
			localScale.x = 60;
			this.modelo.localScale = localScale;

			AnimationState animacao = null;
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.modelo.animation);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				if (!(current is AnimationState))
				{
					current = RuntimeServices.Coerce(current, typeof(AnimationState));
				}
				animacao = (AnimationState)current;
				animacao.speed = 0.8f;
				UnityRuntimeServices.Update(enumerator, animacao);
				// Cross-fades to the run clip once per clip in the loop, with every clip at speed
				// 0.8.
				this.modelo.animation.CrossFade("run");
			}
			

			this.modeloMare.FindChild("Armature").FindChild("reference").renderer.active = false;
			// Needs both mare and stallion, which steps 0 and 1 set.
			this.CreateTexture();
		}
		if (aEstado == 3)
		{
			this.msgUp = string.Empty;
			this.btnOkLabel = "Confirm";
			this.modeloMare.FindChild("Armature").FindChild("reference").renderer.active = false;
		}
	}

	/// <summary>
	/// Out-of-range groups wrap: below 1 goes to maxGroup, above it to 1. With maxGroup 3 the group
	/// button goes 3, 2, 1, 3.
	/// </summary>
	public virtual void SetGroup(int aGroup)
	{
		// groupSel must be stored before GetCavalos runs, since that filter reads it.
		this.groupSel = aGroup;
		if (this.groupSel < 1)
		{
            this.groupSel = this.maxGroup;
		}

        if (this.groupSel > this.maxGroup)
		{
			this.groupSel = 1;
		}
		this.groupLabel = string.Concat("Group ", this.groupSel);
		if (this.groupSel == 2)
		{
			this.cavalos = GameData.Instance.cavalosG2;
			if (this.estado == 0)
			{
				this.cavalos = this.GetCavalos(this.cavalos, false);
			}
			else
			{
				this.cavalos = this.GetCavalos(this.cavalos, true);
			}
			this.idxCorrent = 0;
			this.groupOp1 = "3";
			this.groupOp2 = "1";
		}
		else if (this.groupSel == 1)
		{
			this.cavalos = GameData.Instance.cavalosG1;
			if (this.estado == 0)
			{
				this.cavalos = this.GetCavalos(this.cavalos, false);
			}
			else
			{
				this.cavalos = this.GetCavalos(this.cavalos, true);
			}
			this.idxCorrent = 0;
			this.groupOp1 = "3";
			this.groupOp2 = "2";
		}
		else if (this.groupSel == 3)
		{
			this.idxCorrent = 0;
			if (this.estado == 0)
			{
				this.cavalos = this.GetCavalos(this.playerHorses, false);
			}
			else
			{
				this.cavalos = this.GetCavalos(this.playerHorses, true);
			}
			// If the player owns no horse of the needed gender, for example only males at step 0,
			// the list falls back to group 2.
			if (this.cavalos.length < 1)
			{
				this.SetGroup(2);
			}
			else
			{
				this.groupLabel = "My Horses";
			}
			this.idxCorrent = 0;
			this.GetDataFromHorse(1);
		}
	}

	/// <summary>
	/// Returns a new array with only females (genero 0) or, with aMales, only males (genero 1).
	/// Outside group 3 it also drops horses the player already owns, so they are only offered
	/// through group 3.
	/// </summary>
	public virtual UnityScript.Lang.Array GetCavalos(UnityScript.Lang.Array aArray, bool aMales)
	{
		HorseData horseData = null;
		UnityScript.Lang.Array array = new UnityScript.Lang.Array();
		for (int i = 0; i < aArray.length; i++)
		{
			horseData = (aArray[i] as HorseData);
			if (this.groupSel != 3 && GameData.Instance.userData.playerData.IdIsHorsePlayer(horseData.id))
			{
				continue;
			}
			if (aMales)
			{
				if (horseData.genero == 1)
				{
					array.Push(horseData);
				}
			}
			else
			{
				if (horseData.genero == 0)
				{
					array.Push(horseData);
				}
			}
		}
		return array;
	}

	public virtual void GetDataFromHorse(int dir)
	{
		// A null list is built from group 2 before indexing.
		this.msg = string.Empty;
		if (this.cavalos == null)
		{
			this.SetGroup(2);
		}
		// Wraps the index: past the end goes to 0 and below 0 goes to the last horse, so the arrow
		// buttons cycle.
		if (this.idxCorrent > this.cavalos.length - 1)
		{
			this.idxCorrent = 0;
		}
		if (this.idxCorrent < 0)
		{
			this.idxCorrent = this.cavalos.length - 1;
		}
		HorseData horseData = this.cavalos[this.idxCorrent] as HorseData;
		if (this.estado == 2)
		{
			horseData = this.breedHorse;
		}
		this.idHorse = horseData.id;
		this.nome = horseData.nome;
		this.raca = horseData.raca;
		this.push = horseData.push;
		this.resit = horseData.resistencia;
		this.vita = horseData.vitalidade;
		this.preco = horseData.valor;
        // Rent is 30% of the horse's value, truncated to int. Example: value 1000 gives rent 300.
        // Own horses in group 3 are not charged.
        if (this.groupSel == 3)
        {
            this.preco = 0;
        }
        else
        {
            this.preco *= 0.3f;
        }
        // The rent counts toward the female at step 0 and the male at step 1, so changing
        // selection replaces that side's rent before the total is recomputed.
        if (estado == 0)
        {
            valorFemale = (int)(preco);
        }
        else if (estado == 1)
        {
            valorMale = (int)(preco);
        }

        this.CalculeTotal();
        this.genero = "Male";
        if (horseData.genero == 0)
        {
            this.genero = "Female";
        }
        // Each stored stat is added to 100 and passed with its game-wide base value to
        // GetValorFromPercent; the vitality result is also multiplied by 100 before display.
        this.vita = GameUtil.GetValorFromPercent(GameData.Instance.vitalidadeBase, 100 + this.vita) * 100;
        this.resit = GameUtil.GetValorFromPercent(GameData.Instance.resistenciaBase, 100 + this.resit);
        this.push = GameUtil.GetValorFromPercent(GameData.Instance.pushMaxBase, 100 + this.push);
        // The chosen horse's skin goes onto the mare model at step 0 and onto the other model at
        // step 1.
        Texture2D texture = (Texture2D)Resources.Load(string.Concat("Textures/Cavalos/", horseData.textura), typeof(Texture2D));
        if (this.estado == 0)
        {
            this.modeloMare.FindChild("Armature").FindChild("reference").renderer.material.mainTexture = texture;
        }
        else
        {
            if (this.estado == 1)
            {
                this.modelo.FindChild("Armature").FindChild("reference").renderer.material.mainTexture = texture;
            }
        }
        // The horse on screen when OK is pressed becomes the parent, and its id is written into
        // the foal.
        if (this.estado == 0)
        {
            this.mare = horseData;
            this.breedHorse.maeId = this.mare.id;
        }
        if (this.estado == 1)
        {
            this.stallion = horseData;
            this.breedHorse.paiId = this.stallion.id;
        }
    }

    public virtual void Update()
    {
        // Runs only in steps 2 and 3, after SetEstado(2) has placed the model far back and small.
        if (this.estado >= 2)
        {
            IEnumerator enumerator;
            AnimationState animacao = null;
            // Once the model reaches z 0.6 it switches to the idle clip; until then it moves 30
            // units per second, so from z 90 it takes about three seconds.
            if (this.modelo.position.z <= 0.6f)
            {
                enumerator = UnityRuntimeServices.GetEnumerator(this.modelo.animation);
                while (enumerator.MoveNext())
                {
                    object current = enumerator.Current;
                    if (!(current is AnimationState))
                    {
                        current = RuntimeServices.Coerce(current, typeof(AnimationState));
                    }
                    animacao = (AnimationState)current;
                    animacao.speed = 0.8f;
                    UnityRuntimeServices.Update(enumerator, animacao);
                    this.modelo.animation.CrossFade("idle");
                }
                
            }
            else
            {
                float positionZ = this.modelo.position.z - 30 * UnityEngine.Time.deltaTime;
                Vector3 position = this.modelo.position;
                position.z = positionZ;
                this.modelo.position = position;
            }
            // Each axis grows by 10 per second up to 170, for example x from 60 takes about eleven
            // seconds and y and z from 100 about seven.
            if (this.modelo.localScale.z < 170)
            {
                float scaleZ = this.modelo.localScale.z + 10 * UnityEngine.Time.deltaTime;
                Vector3 localScale = this.modelo.localScale;
                localScale.z = scaleZ;
                this.modelo.localScale = localScale;
            }
            if (this.modelo.localScale.y < 170)
            {
                float scaleY = this.modelo.localScale.y + 10 * UnityEngine.Time.deltaTime;
                Vector3 localScale = this.modelo.localScale;
                localScale.y = scaleY;
                this.modelo.localScale = localScale;
            }
            if (this.modelo.localScale.x < 170)
            {
                float scaleX = this.modelo.localScale.x + 10 * UnityEngine.Time.deltaTime;
                Vector3 localScale = this.modelo.localScale;
                localScale.x = scaleX;
                this.modelo.localScale = localScale;
            }
        }
    }

    public virtual void OnGUI()
    {
        // Skin chosen by the device flags set in Scene_Entering; layout uses tenths of the screen.
        if (GameData.Instance.isIpad3)
        {
            GUI.skin = this.customSkin32;
        }
        else
        {
            if (GameData.Instance.isRetina)
            {
                GUI.skin = this.customSkin24;
            }
            else
            {
                GUI.skin = this.customSkin;
            }
        }
        if (this.barDownTexture != null)
        {
            GUI.DrawTexture(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 8f, Screen.width / 10 * 10, Screen.height / 10 * 2), this.barDownTexture, ScaleMode.StretchToFill);
        }
        GUI.Label(new Rect(Screen.width / 10 * 0.5f, Screen.height / 10 * 0, Screen.width / 10 * 4, Screen.height / 10 * 1.1f), this.msgUp);

        if (this.estado == 2)
        {
            GUI.Label(new Rect(Screen.width - 245, Screen.height / 10 * 7.0f, 70, 32f), "Name");
            // The name field is capped at 14 characters and copied into the foal every frame.
            this.breedNome = GUI.TextField(new Rect(Screen.width - 170, Screen.height / 10 * 7f, 160, 32.0f), this.breedNome, 14);
            this.breedHorse.nome = this.breedNome;
        }
        GUI.Box(new Rect(Screen.width / 10 * 0.1f, Screen.height / 10 * 1.1f, Screen.width / 10 * 3, Screen.height / 10 * 5), string.Empty);
        if (this.estado < 2)
        {
            GUI.Box(new Rect(Screen.width / 10 * 0.6f, Screen.height / 10 * 8.9f, Screen.width / 10 * 2.1f, Screen.height / 10 * 1), this.groupLabel);
        }
        GUI.Label(new Rect(Screen.width / 10 * 0.3f, Screen.height / 10 * 1.1f, Screen.width / 10 * 3, Screen.height / 10 * 1.1f), this.nome);
        GUI.Label(new Rect(Screen.width / 10 * 0.3f, Screen.height / 10 * 2.35f, Screen.width / 10 * 3, Screen.height / 10 * 0.9f), this.genero);
        GUI.Box(new Rect(Screen.width / 10 * 6.9f, Screen.height / 10 * 0.1f, Screen.width / 10 * 3.1f, Screen.height / 10 * 1), string.Concat("Money:$", GameData.Instance.userData.playerData.cash));
        string str = "Breed:$";
        if (GameData.Instance.numBreeds == 0)
        {
            str = "breed 1:$";
        }
        GUI.Box(new Rect(Screen.width / 10 * 6.9f, Screen.height / 10 * 1.2f, Screen.width / 10 * 3.1f, Screen.height / 10 * 1), string.Concat(str, this.valorBreed));
        GUI.Box(new Rect(Screen.width / 10 * 6.9f, Screen.height / 10 * 2.3f, Screen.width / 10 * 3.1f, Screen.height / 10 * 1), string.Concat("F. rent:$", this.valorFemale));
        GUI.Box(new Rect(Screen.width / 10 * 6.9f, Screen.height / 10 * 3.4f, Screen.width / 10 * 3.1f, Screen.height / 10 * 1), string.Concat("M. rent:$", this.valorMale));
        GUI.Box(new Rect(Screen.width / 10 * 6.9f, Screen.height / 10 * 4.5f, Screen.width / 10 * 3.1f, Screen.height / 10 * 1), string.Concat("Total :$", this.valorTotal));
        if (this.estado < 2)
        {
            // This arrow button steps the group down by one and wraps through SetGroup.
            if (GUI.Button(new Rect(Screen.width / 10 * 2.7f, Screen.height / 10 * 8.9f, Screen.width / 10 * 2, Screen.height / 10 * 1), this.btnsetaR))
            {
                this.audio.Play();
                this.SetGroup(this.groupSel - 1);
                this.GetDataFromHorse(1);
            }
        }
        GUI.Label(new Rect(Screen.width / 10 * 1.5f, Screen.height / 10 * 8.25f, Screen.width / 10 * 7.5f, Screen.height / 10 * 1.2f), this.msg);
        if (GUI.Button(new Rect(Screen.width / 10 * 5.3f, Screen.height / 10 * 8.9f, Screen.width / 10 * 1.8f, Screen.height / 10 * 1), "Cancel"))
        {
            this.audio.Play();
            Application.LoadLevel("Scene_Menu");
        }
		// Each step checks cash against the running total and a limit of five owned horses before
		// moving on.
		if (GUI.Button(new Rect(Screen.width / 10 * 7.4f, Screen.height / 10 * 8.9f, Screen.width / 10 * 1.8f, Screen.height / 10 * 1), this.btnOkLabel))
		{
            if (this.valorTotal > GameData.Instance.userData.playerData.cash)
            {
                this.msg = "You need more money.";
            }
			else if (GameData.Instance.userData.playerData.GetNumHorses() > 4)
			{
				this.msg = "The limit is 5 horses";
			}
			else
            {
                this.audio.Play();
                if (this.estado == 0)
                {
                    this.SetEstado(1);
                }
                else
                {
                    if (this.estado == 1)
                    {
                        this.SetEstado(2);
                    }
                    else
                    {
                        if (this.estado == 2)
                        {
                            if (this.mare == null)
                            {
                                this.msg = "Female not defined";
                                return;
                            }
                            else
                            {
                                if (this.stallion == null)
                                {
                                    this.msg = "Male not defined";
                                    return;
                                }
                                else
                                {
                                    // The default name, an empty name and a single space are
                                    // refused, and the step stays at 2.
                                    if ((this.breedHorse.nome == "My Horse"))
                                    {
                                        this.msg = "Invalid name.Tap the name field to edit";
                                        return;
                                    }
                                    if ((this.breedHorse.nome == string.Empty))
                                    {
                                        this.msg = "Invalid name.Tap the name field to edit";
                                        return;
                                    }
                                    if ((this.breedHorse.nome == " "))
                                    {
                                        this.msg = "Invalid name.Tap the name field to edit";
                                        return;
                                    }
                                    // Refreshes the shown data from the foal before moving to the
                                    // confirm step.
                                    this.GetDataFromHorse(1);
                                    this.SetEstado(3);
                                }
                            }
                        }
                        else
                        {
                            if (this.estado == 3)
                            {
                                // Confirming pays and saves the foal, then opens the stable scene.
                                this.DoBreed();
                                Application.LoadLevel("Scene_Stable");
                            }
                        }
                    }
                }
            }
		}
			
		if (this.estado < 2)
		{
			if (GUI.Button(new Rect(Screen.width / 10 * 7f, Screen.height / 10 * 6.5f, Screen.width / 10 * 1, Screen.height / 10 * 1.2f), this.btnsetaL))
			{
				this.audio.Play();
				// Index is changed first and GetDataFromHorse wraps it.
				this.idxCorrent = this.idxCorrent - 1;
				this.GetDataFromHorse(-1);
			}
			if (GUI.Button(new Rect(Screen.width / 10 * 8.5f, Screen.height / 10 * 6.5f, Screen.width / 10 * 1, Screen.height / 10 * 1.2f), this.btnsetaR))
			{
				this.audio.Play();
				this.idxCorrent = this.idxCorrent + 1;
				this.GetDataFromHorse(1);
			}
		}
		GUI.BeginGroup(new Rect(Screen.width / 10 * 0.1f, Screen.height / 10 * 3.1f, Screen.width / 10 * 4, Screen.height / 10 * 7));
        // From step 2 on the foal's stats are still hidden, so question marks are shown.
        if (this.estado < 2)
		{
			GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 1, Screen.width / 10 * 3, Screen.height / 10 * 1), string.Concat("Impulsion: ", this.push));
			GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 2, Screen.width / 10 * 3, Screen.height / 10 * 1), string.Concat("Vital.: ", this.vita));
			GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 3, Screen.width / 10 * 3, Screen.height / 10 * 1), string.Concat("Resist: ", this.resit));
			GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 4, Screen.width / 10 * 3, Screen.height / 10 * 1), string.Concat("Value: ", this.preco));
		}
		else
		{
			GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 1, Screen.width / 10 * 3, Screen.height / 10 * 1), "Impulsion: ???");
			GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 2, Screen.width / 10 * 3, Screen.height / 10 * 1), "Vital.: ??? ");
			GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 3, Screen.width / 10 * 3, Screen.height / 10 * 1), "Resist: ???");
			GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 4, Screen.width / 10 * 3, Screen.height / 10 * 1), "Value: ???");
		}
		GUI.EndGroup();
	}

	private void CalculeTotal()
	{
		// Called from GetDataFromHorse, so the total follows every selection change.
		this.valorTotal = this.valorBreed + this.valorFemale + this.valorMale;
	}

	private void CreateTexture()
	{
		// aux is 0 to 10; above 5 takes the race from the stallion, otherwise from the mare.
		int aux = UnityEngine.Random.Range(0,11);
		if(aux > 5)
		{
			this.breedHorse.textureBase = this.stallion.textura;
			this.breedHorse.raca = this.stallion.raca;
		}
		else
		{
			this.breedHorse.textureBase = this.mare.textura;
			this.breedHorse.raca = this.mare.raca;
		}
		this.breedHorse.textureBase = GameUtil.GetTextureRandom();
		this.breedHorse.textura = this.breedHorse.textureBase;
		// Random.Range(-1, 61) gives -1 to 60, so the colour shift is -31 to 30. A roll of 30
		// gives 0, which is replaced by 4 so the colour always changes.
		this.breedHorse.corVar = UnityEngine.Random.Range(-1, 61) - 30;
		if(this.breedHorse.corVar == 0)
		{
			this.breedHorse.corVar = 4;
		}
		this.breedHorse.textureBreed = GameUtil.MudaTextura(this.breedHorse.textureBase, this.breedHorse.corVar);
		this.breedHorse.textura = this.breedHorse.textureBase;
		this.modelo.FindChild("Armature").FindChild("reference").renderer.material.mainTexture = this.breedHorse.textureBreed;
	}
	
	private void DoBreed()
	{
		if (this.mare == null)
		{
			this.msg = "Female not defined";
		}
		else if (this.stallion == null)
		{
			this.msg = "Male not defined";
		}
		else
		{
			int valor = 300;
			int aux = 0;
			// The foal gets the next id after the highest one used, and maxId is raised to it
			// below.
			this.breedHorse.id = GameData.Instance.maxId + 1;
			// Value is 300 plus a random 20 to 69 percent share of each parent's value, via
			// GetValorFromPercent.
			aux = UnityEngine.Random.Range(20, 70);
			valor = (int)(valor + GameUtil.GetValorFromPercent(this.mare.valor, aux));
			aux = UnityEngine.Random.Range(20, 70);
			valor = (int)(valor + GameUtil.GetValorFromPercent(this.stallion.valor, aux));
			this.breedHorse.valor = valor;
			// Each stat is copied from one parent picked with an even chance, plus an offset: push
			// -7 to 0, vitality -5 to 1, resistance -8 to 0. Example: a mare's push of 5 with
			// offset -5 gives 0.
			aux = UnityEngine.Random.Range(1, 9) - 8;
			if (UnityEngine.Random.Range(0, 10) >= 5)
			{
				valor = (int)(this.stallion.push + aux);
			}
			else
			{
				valor = (int)(this.mare.push + aux);
			}
			this.breedHorse.push = valor;
			aux = UnityEngine.Random.Range(2, 9) - 7;
			if (UnityEngine.Random.Range(0, 10) >= 5)
			{
				valor = (int)(this.stallion.vitalidade + aux);
			}
			else
			{
				valor = (int)(this.mare.vitalidade + aux);
			}
			this.breedHorse.vitalidade = valor;
			aux = UnityEngine.Random.Range(0, 9) - 8;
			if (UnityEngine.Random.Range(0, 10) >= 5)
			{
				valor = (int)(this.stallion.resistencia + aux);
			}
			else
			{
				valor = (int)(this.mare.resistencia + aux);
			}
			this.breedHorse.resistencia = valor;
            // Push above -10 files the foal in group 1, otherwise group 2.
            if (breedHorse.push > -10)
            {
                this.breedHorse.grupo = 1;
                GameData.Instance.cavalosG1.Push(this.breedHorse);
            }
            else
            {
                this.breedHorse.grupo = 2;
                GameData.Instance.cavalosG2.Push(this.breedHorse);
            }
            // Charges the full total, rents and fee, when the foal is bought.
            GameData.Instance.userData.playerData.BuyHorse(this.breedHorse.id, this.valorTotal);
			GameData.Instance.maxId = this.breedHorse.id;
            // Raising the breed count moves the fee up a tier in Awake next time.
            ++GameData.Instance.numBreeds;
            GameData.Instance.SavePlayerPrefs();
        }
	}
}
