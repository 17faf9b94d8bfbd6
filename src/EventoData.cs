/*
 * Holds one race or jumping event: its setup, the rival horses, and the running lap and arrival
 * orders. createTreino and createEvento reset the fields and draw rivals from GameData. During a
 * race, horses report laps through CavaloCompletaVolta and their finish through CavaloEnd; when
 * all but one have arrived, CavaloEnd fills the remaining places, scores a tournament, pays the
 * player and saves. EndJump instead ranks every horse by time plus a fault penalty. The best time
 * and its holder are kept in PlayerPrefs under keys prefixed by the event id.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections.Generic;

[System.Serializable]
public class EventoData
{
		public string id ;
		public string nome ;
		public int tipo;     // 0 - treinamento 1 - torneio
		public int participantes; // numero de participantes
		public string cena ;
		public int voltas;
		public int custo;
		public int premio;
		public float melhorTempo;
		public string nomeMelhorTempo;
		public string textureBG;
		public int pontuacaoMedia;
		public int grupoBase;
		/// <summary>
		/// Rivals only; the player's horse is held separately in cavaloPlayer.
		/// </summary>
		public Array cavalos;
		public HorseData cavaloPlayer;
		public Array uniformes;
		/// <summary>
		/// Finishing order. A horse's posicao is its index here, or -1 until it is placed.
		/// </summary>
		public Array ordemChegada;
		public Array ordemVolta;
		public int estado;  // 0 not initiated 1 counting 2 all ended 3 get the horses ready
		public int voltaCorrente;
		public int numObstaculos;
		public HorseData cavaloCorrente;
		public int cavalosEnd;
		
		public float tempoBase;
		
		
		public float obstaculoAltura;
		public float saltoBase;
		public float saltoBaseDuplo;


		
		
	public virtual void createTreino(HorseData aCavaloPlayer)
	{
	 	id = "Training" ;
	 	estado = 0;
		tipo = 0;
		voltas = 2;
		nome = "Training";
		participantes = 1;
		cavaloPlayer = aCavaloPlayer;
		// Training draws participantes - 1 = 0 rivals.
		cavalos = GameData.Instance.GetRandomHorses(cavaloPlayer.grupo, participantes -1);
		ordemChegada = new  Array();
		ordemVolta = new  Array();
		cavaloPlayer.posicao = -1;
		voltaCorrente = 1;
		numObstaculos = 0;
		cavaloCorrente = null;
		cavalosEnd = 0;
		
		
		cavaloPlayer.initEvent =false;
		cavaloPlayer.completeEvent =false;
		cavaloPlayer.totalSeconds = 0;
		cavaloPlayer.startTimer = 0;
		cavaloPlayer.faults = 0;
		cavaloPlayer.obstaculos = 0;
		cavaloPlayer.saltoEstado = 0;
		
		 HorseData cv = null ;
		for (int i=0;i< cavalos.length ;i++)
		{
		cv =	cavalos[i] as	HorseData;
			cv.posicao = -1;
		}
		
	}
	public virtual void createEvento(string aId,
								string aNome,
								string aTexture,
								string aCena,
								int aCusto,
								object aPremio,
								int aVoltas,
								int aGrupo)
	{
	    id = aId ;
	 	estado = 0;
		tipo = 1;
		nome = aNome;
		textureBG = aTexture;
		cena = aCena;
		// Five runners with four drawn rivals, which leaves one place.
		participantes = 5;
		custo = aCusto;
		premio = System.Convert.ToInt32(aPremio);
		voltas = aVoltas;
		cavaloPlayer = null;
		cavalos = GameData.Instance.GetRandomHorses(aGrupo, participantes -1);
		ordemChegada = new  Array();
		ordemVolta = new  Array();
		voltaCorrente = 1;
		grupoBase = aGrupo;
		melhorTempo = 9999;
		numObstaculos = 0;
		cavaloCorrente = null;
	     cavalosEnd = 0;
		
		int totalPontos = 0;
		HorseData cv = null ;
		for (int i=0;i< cavalos.length ;i++)
		{
		cv =	cavalos[i] as	HorseData;
			cv.pontosJaCalculado =false;
			cv.posicao = -1;
			cv.currentLap = 1;
			cv.initEvent =false;
			cv.completeEvent =false;
			cv.totalSeconds = 0;
			cv.startTimer = 0;
			cv.faults = 0;
			cv.obstaculos = 0;
			cv.saltoEstado = 0;
			totalPontos += cv.pontos;
		}
		
		pontuacaoMedia = totalPontos/participantes-1;
		
	}
	
	public virtual void CavaloCompletaVolta(HorseData aCavalo){
	
		// A horse starting a lap ahead of the rest clears the lap order and leads it, and horses
		// on that same lap are appended after it. Horses on older laps are not recorded.
		if(aCavalo.currentLap > voltaCorrente){
			ordemVolta.Clear();
			voltaCorrente = aCavalo.currentLap;
			 ordemVolta.Push(aCavalo);
		}else
		if(aCavalo.currentLap == voltaCorrente){
		    ordemVolta.Push(aCavalo);
		}
	
	}
	
	public virtual void CavaloEnd(HorseData aCavalo){
	HorseData aCavalo2 = null ;
	
	// Once every place is filled, later calls change nothing.
	if(ordemChegada.length == participantes) return;
	
	// A horse that is already placed keeps its first place on a repeat call.
	if(aCavalo.posicao < 0){
		aCavalo.posicao = ordemChegada.length;
		ordemChegada.Push(aCavalo);
	 }
	
	// The record updates only for the winner, only if the winner was faster, and only while the
	// stored record exceeds 26 seconds per lap.
	if(aCavalo.posicao == 0 && aCavalo.raceSeconds < melhorTempo && melhorTempo > voltas * 26){
		nomeMelhorTempo = aCavalo.nome;
		melhorTempo = aCavalo.raceSeconds;
		
	}
	
		// When all but one have arrived, the race ends. An unplaced player horse takes the last
		// place; otherwise every unplaced rival is appended.
		if(ordemChegada.length == participantes-1){
				
				if(cavaloPlayer.posicao < 0)
				{
					cavaloPlayer.posicao = ordemChegada.length;
					ordemChegada.push(cavaloPlayer);
				}else
				{
					for (int i=0;i< cavalos.length ;i++)
					{
						aCavalo2 =	cavalos[i] as HorseData;
						if(aCavalo2.posicao < 0){
							aCavalo2.posicao = ordemChegada.length;
							ordemChegada.push(aCavalo2);
						}
					}
				}
				
			estado = 3;
			// CALCULANDO PONTUACAO
			if(tipo == 1){
				float pontosAux = 100;
				float pt;
				float pts;
				// The winner's base points are 30, or 35 in group 2 and 40 in group 1, and drop by
				// 4 per place. They are scaled by pontuacaoMedia over the horse's own points, so
				// lower-rated horses gain more. With an average of 100, own points 50 and second
				// place in group 1: 100/50 * 36 = 72.
				int pontosPrimeiro = 30;
				if(grupoBase == 2) pontosPrimeiro = 35;
				else
				if(grupoBase==1) pontosPrimeiro = 40;
				for (int i=0;i< ordemChegada.length ;i++)
				{
					aCavalo2 =	ordemChegada[i] as HorseData;
					pt =	pontuacaoMedia;
					pts =	aCavalo2.pontos;
					aCavalo2.pontosEvento =(int)((pt /  pts) *  (pontosPrimeiro-(4*i))) ;
					aCavalo2.pontos = aCavalo2.pontos + aCavalo2.pontosEvento ;
					
					// The prize share starts at 100% and falls by 30, then 20, then 10 per place,
					// giving 100, 70, 50, 40 and 30 percent of premio.
					aCavalo2.premio =(int)((premio*pontosAux)/100);
					
					aCavalo2.pontosJaCalculado =true;
					if(i ==0)
						pontosAux -= 30;
					else
					if(i ==1)
						pontosAux -= 20;
					else
					   pontosAux -= 10;
					
					
					// Only the player's horse changes the player's cash (prize minus entry cost),
					// race count and wins.
					if(aCavalo2.id == cavaloPlayer.id){
						 GameData.Instance.userData.playerData.cash +=  aCavalo2.premio;
						 GameData.Instance.userData.playerData.cash -=  custo;
						GameData.Instance.userData.playerData.corridas ++;
						if(aCavalo2.posicao == 0)  GameData.Instance.userData.playerData.vitorias ++;
					}
					}
					
					//calculando pontos
					GameUtil gu = new GameUtil();
					gu.SimulaEvents();
					
					
					// salvando evento
					SaveEvento();
					
					// salvando dados
					GameData.Instance.SaveData();
					
				}
				
			}
			
		}
		
		public virtual void EndJump(){
			 
			// Training jumps produce no ranking or payout.
			if(tipo == 0) return; // treino
			
			List<HorseData> ordemSorted = new List<HorseData>();
			ordemChegada.Clear();
			ordemSorted.Add(cavaloPlayer);
			int i = 0;
			HorseData cv = null ;
			for (i=0;i< cavalos.length ;i++)
			{
				cv =	cavalos[i] as	HorseData;
				ordemSorted.Add(cv);
			}
				
			// Calcula os pontos
			float pt;
			
			for( i=0;i<ordemSorted.Count;i++ ){
			
			cv =ordemSorted[i];
			// auxiliar becomes totalSeconds plus 9999 per fault, e.g. 1 fault at 40 s gives 10039.
			// The sort below orders horses by GameUtil.Compare2.
			pt = cv.faults*9999;
			cv.auxiliar =cv.totalSeconds+ pt;
			}
			
			ordemSorted.Sort((a, b) => System.Math.Sign(GameUtil.Compare2(a, b)));
			
			for( i=0;i<ordemSorted.Count;i++ ){
			
			 cv =ordemSorted[i];
			 ordemChegada.Push(cv);
			 cv.posicao = i;
			
			 // Only the first four places are paid: full, half, quarter and tenth of premio, using
			 // integer division.
			 cv.premio = 0;
			 if(i ==0) cv.premio = premio; 
			else
			if(i ==1)	cv.premio = premio/2; 
			else
			if(i ==2)	cv.premio = premio/4; 
			else
			if(i ==3)	cv.premio = premio/10;
			
			if(cv.id == cavaloPlayer.id){
						 GameData.Instance.userData.playerData.cash +=  cv.premio;
						 GameData.Instance.userData.playerData.cash -=  custo;
						GameData.Instance.userData.playerData.corridas ++;
						if(cv.posicao == 0)  GameData.Instance.userData.playerData.vitorias ++;
					}
			
			
			}
			
			// save data
			SaveEvento();
			GameData.Instance.SaveData(); 
		}
		
		public virtual void SaveEvento(){
			// Keys are prefixed with the event id, so each event keeps its own record.
			string keyName = id + "nomeMelhorTempo";
			 PlayerPrefs.SetString( keyName, nomeMelhorTempo );
			 
			 keyName = id + "besttime";
			 PlayerPrefs.SetFloat( keyName, melhorTempo );
		}
		
		public virtual void LoadEvent()
		{
			string keyName = id + "nomeMelhorTempo";
			if( PlayerPrefs.HasKey (  keyName ) ){
				nomeMelhorTempo = PlayerPrefs.GetString( keyName);
			}
			
			// 9999 means there is no record, and stored values below 1 are treated the same way.
			melhorTempo = 9999;
			keyName = id + "besttime";
			
			if( PlayerPrefs.HasKey (  keyName ) ){
				melhorTempo = PlayerPrefs.GetFloat( keyName);
				if(melhorTempo <1) melhorTempo = 9999;
			}		
		}
		
		
	
	}
