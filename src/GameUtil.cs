/*
 * Static helpers for the horse game: a simulated scoring pass over every event in GameData, stat
 * comparisons, time formatting, rect flipping, horse texture loading and tinting, attribute caps
 * and screen-size checks. SimulaEvents updates the shared HorseData objects in place. The texture
 * setters cache each loaded texture on its HorseData.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameUtil
{
	/// <summary>
	/// Caps for horses with paiId 0; GetMaxAtt and GetMaxAttIndividual switch to the larger _NOVOS
	/// caps when paiId is nonzero.
	/// </summary>
	[NonSerialized]
	public static int MAX_ATRIBUTOS_PLUS = 6;
	[NonSerialized]
	public static int MAX_INDIVIDUAL_PLUS = 4;
	[NonSerialized]
	public static int MAX_ATRIBUTOS_PLUS_NOVOS = 18;
	[NonSerialized]
	public static int MAX_INDIVIDUAL_PLUS_NOVOS = 9;
	[NonSerialized]
	public static int VALOR_FIRST_BREED = 500;
	[NonSerialized]
	public static int VALOR_BREED = 2000;
	/// <summary>
	/// Returns aPercent percent of aValorMain, e.g. (200, 15) gives 200 * 15 / 100 = 30.
	/// </summary>
	public static float GetValorFromPercent(float aValorMain, float aPercent)
	{
		return aValorMain * aPercent / 100;
	}
	public virtual void SimulaEvents()
	{
		EventoData evento = null;
		HorseData horse = null;
		float pontuacaoMedia = 0;
		float pontosCavalo = 0;
		int pointsVal = 30;
		int i = 0;
		UnityScript.Lang.Array cavs = new UnityScript.Lang.Array();
		for (int j = 0; j < GameData.Instance.eventos.length; j++)
		{
			evento = GameData.Instance.eventos[j] as EventoData;
			// Base points are 40 for grupoBase 1, 35 for grupoBase 2 and 30 otherwise; the
			// first-placed horse gets the full base and each later place gets 4 fewer.
			pointsVal = 30;
			if (evento.grupoBase == 2)
			{
				pointsVal = 35;
			}
			else
			if (evento.grupoBase == 1)
			{
				pointsVal = 40;
			}
			cavs.Clear();
			i = 0;
			while (i < evento.cavalos.length)
			{
				horse = evento.cavalos[i] as HorseData;
				// The int Range excludes 10, so the random bonus is 0 to 9.
				horse.auxiliar = 50 + horse.push + horse.resistencia + horse.vitalidade + UnityEngine.Random.Range(0, 10);
				cavs.Push(horse);
				i++;
			}
			// Sorts descending by auxiliar, so the highest rolled score gets index 0 and the largest
			// base points.
			cavs.Sort((objA, objB) => (int)Compare2(objB as HorseData, objA as HorseData));
			i = 0;
			while (i < cavs.length)
			{
				horse = cavs[i] as HorseData;
				// The flag stops a horse from being scored twice, whether it sits in another event
				// or SimulaEvents runs again.
				if (!(horse.pontosJaCalculado))
				{
					pontuacaoMedia = evento.pontuacaoMedia;
					pontosCavalo = horse.pontos;
					// Scaled by the event's average over the horse's current points, e.g. average
					// 100, points 200, base 40, third place (i = 2): 100 / 200 * (40 - 8) = 16.
					horse.pontosEvento = (int)(pontuacaoMedia / pontosCavalo * (pointsVal - 4 * i));
					horse.pontos = horse.pontos + horse.pontosEvento;
					horse.pontosJaCalculado = true;
				}
				i++;
			}
		}
	}
	public static int Compare(HorseData a, HorseData b)
	{
		return (int)(a.push + a.vitalidade + a.resistencia - (b.push + b.vitalidade + b.resistencia));
	}
	public static float Compare2(HorseData a, HorseData b)
	{
		return a.auxiliar - b.auxiliar;
	}
	public static string secondsToTime(float t)
	{
		string s = null;
		if (t == 0)
		{
			s = "-";
		}
		else
		{
			// Formats as mm:ss:mmm, e.g. 75.25 gives m = 1, ss = 15, ms = 75250 % 1000 = 250, so
			// "01:15:250"; exactly 0 gives "-".
			int m = (int)Mathf.Floor(t / 60);
			int ss = (int)Mathf.Floor(t - m * 60);
			int ms = (int)(t * 1000);
			ms %= 1000;
			s = m.ToString("00") + ":" + ss.ToString("00") + ":" + ms.ToString("000");
		}
		return s;
	}
	public static Rect GetRectInvertido(Rect aRec)
	{
		// Only y changes, measured from the opposite screen edge.
		return new Rect(aRec.x, Screen.height - aRec.y, aRec.width, aRec.height);
	}
	public static void SetTextureToHorse(Transform aHorseTrans, HorseData aHorse)
	{
		if (aHorse.id == 0)
		{
			return;
		}
		// Loaded once and cached on the horse so later calls reuse it; horses with id 0 are
		// skipped entirely.
		if (aHorse.textureBreed == null)
		{
			aHorse.textureBreed = MudaTextura(aHorse.textureBase, aHorse.corVar);
		}
		(aHorseTrans.FindChild("Armature").FindChild("reference")).renderer.material.mainTexture = aHorse.textureBreed;
	}
	public static void SetTextureToHorse2(Transform aHorseTrans, HorseData aHorse)
	{
		if (aHorse.id == 0)
		{
			return;
		}
		if (aHorse.textureBreed == null)
		{
			aHorse.textureBreed = MudaTextura(aHorse.textureBase, aHorse.corVar);
		}
		(aHorseTrans.FindChild("Cylinder_001")).renderer.material.mainTexture = aHorse.textureBreed;
	}
	public static string GetTextureRandom()
	{
		UnityScript.Lang.Array ar = GameData.Instance.cavalosG1;
		int i = UnityEngine.Random.Range(0, 100);
		// With i in 0..99, values 0-34 keep group 1 (35%), 35-66 pick group 2 (32%), and 67-99 are
		// overridden to group 3 (33%).
		if (i > 34)
		{
			ar = GameData.Instance.cavalosG2;
		}
		if (i > 66)
		{
			ar = GameData.Instance.cavalosG3;
		}
		HorseData hd = null;
		// The int Range excludes its max, so Range(0, length) can give any index of the array.
		i = UnityEngine.Random.Range(0, ar.length);
		hd = ar[i] as HorseData;
		return hd.textura;
	}
	public static Texture2D MudaTextura(string aTextureBase, float aVariacao)
	{
		Texture2D tex = (Texture2D) UnityEngine.Resources.Load("Textures/Cavalos/" + aTextureBase, typeof(Texture2D));
		return tex;
	}
	public static Texture2D MudaTexturaOld(string aTextureBase, float aVariacao)
	{
		// Instantiate makes a copy, so tinting does not alter the shared loaded asset.
		Texture2D tex = (Texture2D) UnityEngine.Object.Instantiate((Texture2D) UnityEngine.Resources.Load("Textures/Cavalos/" + aTextureBase, typeof(Texture2D)));
		float blue = 1 + aVariacao / 100;
		Color[] maincolors = new Color[3]{Color.red,Color.green,Color.blue};
		// Only up to the first three mip levels are tinted, and Apply(false) does not regenerate
		// mipmaps.
		int m = Mathf.Min(3, tex.mipmapCount);
		for (int i = 0; i < m; i++)
		{
			var pix = tex.GetPixels(i);
			for (int j = 0; j < pix.Length; j++)
			{
				var c = pix[j];
				// Pixels with any channel at or above 0.98 are left as they are; others are scaled
				// by 1 + aVariacao / 100, e.g. 20 gives 1.2.
				if (!(c.r >= 0.98f) && !(c.g >= 0.98f) && !(c.b >= 0.98f))
				{
					c.r = c.r * blue;
					c.g = c.g * blue;
					c.b = c.b * blue;
				}
				pix[j] = c;
			}
			tex.SetPixels(pix, i);
		}
		tex.Apply(false);
		return tex;
	}
	public static int GetMaxAtt(HorseData aHorse)
	{
		if (aHorse.paiId != 0)
		{
			return MAX_ATRIBUTOS_PLUS_NOVOS;
		}
		return MAX_ATRIBUTOS_PLUS;
	}
	public static int GetMaxAttIndividual(HorseData aHorse)
	{
		if (aHorse.paiId != 0)
		{
			return MAX_INDIVIDUAL_PLUS_NOVOS;
		}
		return MAX_INDIVIDUAL_PLUS;
	}
	public static int GetAttTotal(HorseData aHorse)
	{
		return aHorse.pushPlus + aHorse.vitalidadePlus + aHorse.resistenciaPlus;
	}
	public static string GetHorseFullUrl()
	{
		string url = "http://itunes.apple.com/app/Races-Horses-Champions/idAPP_ID_PLACEHOLDER&mt8";
		url = "http://itunes.apple.com/app/Races-Horses-Champions-for-iPhone/idAPP_ID_PLACEHOLDER&mt8";
		return url;
	}
	public static bool GetIsSlow()
	{
		return false;
	}
	public static bool GetIsRetina()
	{
		// True for widths 960 or 640, or when either side exceeds 1024; GetIsPad3 instead needs
		// both sides above 1024.
		return (((Screen.width == 960 || Screen.width == 640) || (Screen.width > 1024 || Screen.height > 1024)) ? true : false);
	}
	public static bool GetIsPad3()
	{
		return (((Screen.width > 1024 && Screen.height > 1024) ? true : false));
	}
}
