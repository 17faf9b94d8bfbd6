/*
 * Holds lap-timing fields and formats seconds as a minutes:seconds:milliseconds string; its
 * trigger and GUI callbacks have empty bodies.
 */
using System;
using UnityEngine;

[Serializable]
public class Timer1 : MonoBehaviour
{
	public float startTimer;
	
	public float currentSeconds;
	
	public int currentlap;
	
	public float LastSeconds;
	
	public float BestSeconds;
	
	public bool corridaIniciada;
	
	public Font font;
	
	public virtual void Awake()
	{
		currentlap = 0;
		// The best time starts at 999 seconds, and no lap has been started yet.
		BestSeconds = 999;
		corridaIniciada = false;
	}
	
	public virtual void OnTriggerEnter(Collider car)
	{
	}
	
	public virtual string secondsToTime(float t)
	{
		// For example, t = 75.25 gives minutes 1, seconds 15, and milliseconds 75250 % 1000 = 250,
		// so the result is "01:15:250".
		int minutes = (int)Mathf.Floor(t / 60);
		int seconds = (int)Mathf.Floor(t - minutes * 60);
		int milliseconds = (int)(t * 1000);
		milliseconds %= 1000;
		return minutes.ToString("00") + ":" + seconds.ToString("00") + ":" + milliseconds.ToString("000");
	}
	
	public virtual void OnTriggerExit(Collider car)
	{
	}
	
	public virtual void OnGUI()
	{
	}
}
