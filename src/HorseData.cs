/*
 * Serializable record for one horse. It holds permanent stats and career figures, plus per-race
 * fields that the event and race code reset and update: lap timing, finishing place, prize and
 * jumping faults.
 */
using UnityEngine;
[System.Serializable]
public  class HorseData{

public int id;
public int grupo;
public string nome ;
public string raca ;
public float push ;
public float vitalidade ;
public float resistencia  ;
public string textura ;
public	int pontos ;  
public int rank ;
public	int corridas ;   
public	int vitorias ;   
public	int posicaoMedia ;  
public	int valor ;

public	int currentLap ;
public	float currentSeconds;
public	float raceSeconds;
public	float LastSeconds;
public	float BestSeconds;
/// <summary>
/// Finishing place counted from 0, or -1 while unplaced.
/// </summary>
public	int posicao;
public	int pontosEvento;
public	int premio;
public	bool pontosJaCalculado;
/// <summary>
/// Scratch value; EventoData.EndJump stores time plus the fault penalty here before sorting.
/// </summary>
public	float auxiliar;
public	int genero; // 0 - masculino 1 - feminino
public	int paiId ;
public	int maeId;
public string textureBase;
public int corVar ;  // 0 - normal 1 - marron escuro  2 - marron claro 3 - champignon claro 4 - champignon escuro 5 - cinza
public int resistenciaPlus;
public int vitalidadePlus;
public int pushPlus;
public int percentToPlus;
public Texture2D  textureBreed;

// saltos
public bool initEvent;
public bool completeEvent;
public float totalSeconds;
public float startTimer;
public int faults ;
public int obstaculos ;
public int saltoEstado;  //0- normal - 1 half - 2 done
public Vector2 positionXZ;
public float timeLastFault;
public bool onLimite;

public	HorseData (){
	// A new horse starts with 100 points.
	pontos = 100;
	positionXZ = Vector2.zero;
}

/// <summary>
/// The sale value is 70% of valor, truncated; e.g. 1000 gives 700.
/// </summary>
public virtual int  GetValorVenda(){
	float  valorretorno =	valor * 0.7f;
	return  (int)valorretorno;
}



}
