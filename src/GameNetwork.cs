/*
 * Keeps one lazily created shared instance holding a horse, a state number and a connected-player
 * count.
 */
using System;

[Serializable]
public class GameNetwork
{
	[NonSerialized]
	public static GameNetwork Instance;
	public HorseData cavaloPlayer;
	public int estado;
	public int playersConectados;
	public static GameNetwork GetInstance()
	{
		if (Instance == null)
		{
			Instance = new GameNetwork();
		}
		return Instance;
	}
}
