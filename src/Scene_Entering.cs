/*
 * Title screen: Start sets the device flags that choose GUI skins, and OnGUI draws the background
 * with one button. The button loads or creates saved data before opening the character selection
 * scene.
 */
using System;
using UnityEngine;

[Serializable]
public class Scene_Entering : MonoBehaviour
{
	public Texture2D someTexture;
	public GUISkin customSkin;
	public GUISkin customSkin24;
	public GUISkin customSkin32;

	public Scene_Entering()
	{

	}

	public virtual void Start()
	{
		// These flags are read by later scenes to pick the 24 or 32 point skin.
		GameData.GetInstance().isRetina = GameUtil.GetIsRetina();
		GameData.GetInstance().isIpad3 = GameUtil.GetIsPad3();
	}

	public virtual void OnGUI()
	{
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

		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.someTexture);
		if (GUI.Button(new Rect(Screen.width / 10 * 7, Screen.width / 10 * 1.5f, Screen.width / 10 * 1.5f, Screen.height / 10 * 1.1f), "Start"))
		{
			this.audio.Play();

			// Saved data is ready before the next scene reads it.
			GameData.GetInstance().LoadOrCreate();
            Application.LoadLevel("Scene_SelChar");
		}
	}
}
