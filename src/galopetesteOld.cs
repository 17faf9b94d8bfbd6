/*
 * Makes a character jump from a screen button and picks idle, walk or run from a static speed read
 * from horseOld. Start finds two children, ColiderSalto and Armature, and records their starting
 * heights. A press sets salto to 1 and cross-fades to "jump". While that animation plays, Update
 * moves both children up or down according to how far the jump has progressed, then clamps each to
 * a fixed range above its start. Each frame also passes the armature's height to SetYMax, which
 * logs the highest point reached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class galopetesteOld : MonoBehaviour
{
	public Texture btnTexture;
	public float salto;
	public float timeStamp;
	public float timeStamp2;
	public bool buttonFlag;
	/// <summary>
	/// Found by name in Start. During a jump it moves up or down at csDesloc units per second,
	/// staying between its start height and 4.5 above it.
	/// </summary>
	Transform coliderSalto;
	float coliderSaltoYOriginal;
	Transform armature;
	float armatureY;
	float csDesloc;
	float amDesloc;
	/// <summary>
	/// Highest whole-number armature height seen since the last jump began. maxYTimeChange records
	/// when it last rose, and both feed SetYMax's log lines.
	/// </summary>
	float maxY;
	float maxYTimeChange;
	
	public galopetesteOld()
	{
		csDesloc = 24;
		amDesloc = 20;
	}
	
	public virtual void Start()
	{
		animation["jump"].speed = animation["jump"].speed * 1;
		coliderSalto = transform.FindChild("ColiderSalto");
		coliderSaltoYOriginal = coliderSalto.position.y;
		armature = transform.FindChild("Armature");
		armatureY = armature.position.y;
		// armatureY is read before this lift, so Update's clamp pulls the armature back to
		// armatureY + 1.5 on the first frame.
		armature.position = new Vector3(armature.position.x, armature.position.y + 2, armature.position.z);
		maxY = coliderSaltoYOriginal;
	}
	
	public virtual void Update()
	{
		// Outside a jump both children sink and salto returns to 0, which re-enables the button
		// and the walk and run choices.
		if (!animation.IsPlaying("jump"))
		{
			salto = 0;
			// At 60 frames per second this is 24 / 60 = 0.4 units per frame.
			coliderSalto.position = new Vector3(coliderSalto.position.x, coliderSalto.position.y - csDesloc * Time.deltaTime, coliderSalto.position.z);
			armature.position = new Vector3(armature.position.x, armature.position.y - amDesloc * Time.deltaTime, armature.position.z);
		}
		else if (animation["jump"].normalizedTime > 0.6f && animation["jump"].normalizedTime <= 0.8f)
		{
			// From 60% to 80% of the jump only the collider falls. The armature holds its height.
			coliderSalto.position = new Vector3(coliderSalto.position.x, coliderSalto.position.y - csDesloc * Time.deltaTime, coliderSalto.position.z);
		}
		else if (animation["jump"].normalizedTime > 0.8f)
		{
			coliderSalto.position = new Vector3(coliderSalto.position.x, coliderSalto.position.y - csDesloc * Time.deltaTime, coliderSalto.position.z);
			armature.position = new Vector3(armature.position.x, armature.position.y - amDesloc * Time.deltaTime, armature.position.z);
		}
		else if (animation["jump"].normalizedTime > 0.1f)
		{
			// From 10% to 60% of the jump both rise. Below 10% neither moves.
			coliderSalto.position = new Vector3(coliderSalto.position.x, coliderSalto.position.y + csDesloc * Time.deltaTime, coliderSalto.position.z);
			armature.position = new Vector3(armature.position.x, armature.position.y + amDesloc * Time.deltaTime, armature.position.z);
		}
		
		// These clamps bound the per-frame moves, so positions cannot drift past either end of
		// their range.
		if (coliderSalto.position.y < coliderSaltoYOriginal)
		{
			coliderSalto.position = new Vector3(coliderSalto.position.x, coliderSaltoYOriginal, coliderSalto.position.z);
		}
		
		if (coliderSalto.position.y > coliderSaltoYOriginal + 4.5f)
		{
			coliderSalto.position = new Vector3(coliderSalto.position.x, coliderSaltoYOriginal + 4.5f, coliderSalto.position.z);
		}
		
		if (armature.position.y < armatureY)
		{
			armature.position = new Vector3(armature.position.x, armatureY, armature.position.z);
		}
		
		if (armature.position.y > armatureY + 1.5f)
		{
			armature.position = new Vector3(armature.position.x, armatureY + 1.5f, armature.position.z);
		}
		
		IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(animation);
		
		while (enumerator.MoveNext())
		{
			AnimationState state = (AnimationState)enumerator.Current;
			// The jump state is skipped, so its own speed is kept.
			if (state.name == "jump")
			{
			}
			else if (horseOld.speed == 0)
			{
				state.speed = 1;
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator, state);
				animation.CrossFade("idle");
			}
			else if (horseOld.speed <= 30 && salto == 0)
			{
				// A speed of exactly 30 takes this walk branch, because it is tested before run.
				state.speed = 1;
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator, state);
				animation.CrossFade("walk");
			}
			else if (horseOld.speed >= 30 && salto == 0)
			{
				// Run playback scales with speed. For example, speed 60 gives 60 / 30 * 0.7 = 1.4.
				state.speed = horseOld.speed / 30 * 0.7f;
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator, state);
				animation.CrossFade("run");
			}
		}
		
		SetYMax((int)armature.position.y);
	}
	
	public virtual void OnGUI ()
	{
		if (!btnTexture)
		{
			Debug.LogError("Please assign a texture on the inspector");
		}
		else if (GUI.Button(new Rect(Screen.width / 10 * 8, Screen.width / 10 * 1, Screen.width / 10, Screen.width / 10), btnTexture))
		{
			{
				// While salto is 1, further presses do nothing until Update sees that the jump
				// animation has stopped.
				if (salto == 0)
				{
					salto = 1;
					animation.CrossFade("jump");
					timeStamp = Time.time;
					buttonFlag = true;
					maxY = coliderSaltoYOriginal;
				}
			}
		}
	}
	
	public virtual void SetYMax(int aY)
	{
		// Lower heights are ignored. An equal height only logs how long the maximum has held, and
		// a higher one replaces it and restarts the timer.
		if (aY < maxY)
		{
			return;
		}
		float durationMaxY = Time.time - maxYTimeChange;
		if (aY == maxY)
		{
			Debug.Log(" mantendo maxY: " + maxY + " duracao:" + durationMaxY);
		}
		else
		{
			maxY = aY;
			maxYTimeChange = Time.time;
			Debug.Log(" maxY: " + maxY + " duracao:" + durationMaxY);
		}
	}
}
