/*
 * Holds the game's shared state in one lazily created object: the horse catalog split into three
 * group lists, the player's profile, and tuning values. LoadOrCreate builds the fixed catalog with
 * CreateHorses and resets the profile with CreateDefaultData. LoadPlayerPrefs then overwrites the
 * profile from stored keys, appends saved bred horses to their group lists and applies per-horse
 * bonus keys. SavePlayerPrefs writes the same keys back, storing as breeds only the horses with a
 * positive paiId. GetHorseById and GetRandomHorses search the group lists, and PlayerData reaches
 * them through the static Instance, so GetInstance must run first.
 */
using UnityEngine;
using System;
using Array = System.Array;

/// <summary>
/// One shared object reached through GetInstance; the three cavalosG lists are the horse store that
/// every lookup, load and save walks.
/// </summary>
[Serializable()]
public class GameData {
	
	/// <summary>
	/// Set once by GetInstance and read directly by PlayerData.GetHorses, which throws a null
	/// reference if GetInstance has not run yet.
	/// </summary>
	[NonSerialized()] 
	public static GameData Instance = null;
	
	
	/// <summary>
	/// Filled with Application.persistentDataPath, Unity's per-app writable folder, when
	/// GetInstance creates the object.
	/// </summary>
	public string _FileLocation = null;
	public string _FileName = "RHCData.xml";
	
	public UserData userData = null;
	private string _data = null;
	
	
	/// <summary>
	/// Each list holds HorseData references for one group. CreateHorses puts id 27 in cavalosG3,
	/// ids 1–26 and 28–43 in cavalosG2, and ids 44–90 in cavalosG1. LoadPlayerPrefs appends saved
	/// breeds to the list named by their grupo.
	/// </summary>
	public UnityScript.Lang.Array cavalosG1 = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array cavalosG2 = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array cavalosG3 = new UnityScript.Lang.Array();
	
	/// <summary>
	/// Of these three base values, CreateHorses uses only pushMaxBase, adding it to each cavalosG2
	/// horse's push at its end.
	/// </summary>
	public float pushMaxBase = 100f;
	public float resistenciaBase = 70f;
	public float vitalidadeBase = 0.8f;
	
	public int fluxoEstado = 0;
	
	public EventoData eventoSel = null;
	public UnityScript.Lang.Array eventos = null;
	
	
	public string strDebug = "init";
	
	/// <summary>
	/// Highest horse id known. CreateHorses sets it to 90, the id of its last horse, and
	/// LoadPlayerPrefs raises it when a loaded breed has a larger id; for example, a breed with id
	/// 95 makes it 95.
	/// </summary>
	public int maxId = 0;
	
	/// <summary>
	/// Count taken from the breedslen key. LoadPlayerPrefs resets it to 0 first, so it stays 0 when
	/// no breeds were saved.
	/// </summary>
	public int numBreeds = 0;
	
	public bool isRetina = false;
	
	public bool isIpad3 = false; 
	
	/// <summary>
	/// Lowest pushMaxBase + push among cavalosG2 horses. Starting at 999 lets the first horse
	/// replace it, and since nothing resets it, it can only go down across repeated CreateHorses
	/// calls.
	/// </summary>
	public float menorImpulsao = 999;
	
	
	public bool isFull = true;
	
	
	[NonSerialized()] 
	public static string JUMPPACK = "jumppack";
	
	
	/// <summary>
	/// Creates the singleton on the first call and gives it the save folder and an empty UserData;
	/// later calls return the same object. It neither builds nor loads horses, so LoadOrCreate must
	/// still be called.
	/// </summary>
	public static GameData GetInstance()
	{
		if (Instance == null)
		{
			Instance = new GameData();
			
			Instance._FileLocation = Application.persistentDataPath;
			// The UserData constructor already makes a PlayerData; CreateDefaultData replaces it
			// with another one.
			Instance.userData = new UserData();
		}
	return Instance;
		
		
	}
	
	

	
	/// <summary>
	/// Order matters here. The catalog must exist before LoadPlayerPrefs appends breeds and applies
	/// id-keyed bonuses, and defaults must go in before the stored keys so that only keys present
	/// in PlayerPrefs override them. CreateHorses appends without clearing the lists, so each
	/// further call adds another 90 catalog entries.
	/// </summary>
	public virtual void  LoadOrCreate()
	{
		CreateHorses();
		
		CreateDefaultData();
		LoadPlayerPrefs();
	}
	
	
	
	public virtual void  SaveData()
	{
		SavePlayerPrefs();
	}
	
	
	/// <summary>
	/// Replaces playerData outright, discarding any previous profile. Slot ids of 0 count as empty
	/// for PlayerData.BuyHorse, so a fresh profile has five free slots and 650 cash.
	/// </summary>
	public virtual void  CreateDefaultData()
	{
		userData.playerData = new PlayerData();
				
		userData.playerData.nome = "My name";
		userData.playerData.cash = 650;
		userData.playerData.uniforme = 1;
		userData.playerData.corridas = 0;
		userData.playerData.vitorias = 0;
		userData.playerData.idCavalo1 = 0;
		userData.playerData.idCavalo2 = 0;
		userData.playerData.idCavalo3 = 0;
		userData.playerData.idCavalo4 = 0;
		userData.playerData.idCavalo5 = 0;
		userData.playerData.usaAcceleromter = 1;
		
	}
	
	
	/// <summary>
	/// Each profile field is read only when its key exists, so a missing key keeps its
	/// CreateDefaultData value. Bred horses are then rebuilt from index-numbered keys and appended
	/// to the lists. After that, every horse in all three lists picks up its id-keyed bonus values.
	/// </summary>
	public virtual void  LoadPlayerPrefs()
	{
		
		if(PlayerPrefs.HasKey("nome"))userData.playerData.nome = PlayerPrefs.GetString("nome");
		if(PlayerPrefs.HasKey("uniforme"))userData.playerData.uniforme = PlayerPrefs.GetInt("uniforme");
		if(PlayerPrefs.HasKey("corridas")){userData.playerData.corridas = PlayerPrefs.GetInt("corridas");
			// A profile that has raced turns the accelerometer flag off. The usaaccelerometer read
			// below runs later and wins whenever that key exists.
			if (userData.playerData.corridas > 0)
			{
				userData.playerData.usaAcceleromter = 0;
			}
		}
		if(PlayerPrefs.HasKey("vitorias"))userData.playerData.vitorias = PlayerPrefs.GetInt("vitorias");
		// Read as a float to match SetFloat in SavePlayerPrefs and the float cash field.
		if(PlayerPrefs.HasKey("cash"))userData.playerData.cash = PlayerPrefs.GetFloat("cash");
		if(PlayerPrefs.HasKey("idCavalo1"))userData.playerData.idCavalo1 = PlayerPrefs.GetInt("idCavalo1");
		if(PlayerPrefs.HasKey("idCavalo2"))userData.playerData.idCavalo2 = PlayerPrefs.GetInt("idCavalo2");
		if(PlayerPrefs.HasKey("idCavalo3"))userData.playerData.idCavalo3 = PlayerPrefs.GetInt("idCavalo3");
		if(PlayerPrefs.HasKey("idCavalo4"))userData.playerData.idCavalo4 = PlayerPrefs.GetInt("idCavalo4");
		if(PlayerPrefs.HasKey("idCavalo5"))userData.playerData.idCavalo5 = PlayerPrefs.GetInt("idCavalo5");
		if(PlayerPrefs.HasKey("usaaccelerometer"))userData.playerData.usaAcceleromter = PlayerPrefs.GetInt("usaaccelerometer");
		
		numBreeds = 0;
		
		
		int i = 0;
		HorseData hdBreed = null;
		
		
		
		// breedslen is written only when at least one breed was saved; without it, no breed keys
		// are read.
		if(PlayerPrefs.HasKey("breedslen"))
		{
			i=0;
			hdBreed = null;
			int numBreedsTemp = 0;
			numBreedsTemp = PlayerPrefs.GetInt("breedslen");
			numBreeds = numBreedsTemp;
			
			// Keys carry the loop index, not the horse id: breed 0 reads breednome0, breedid0 and
			// so on, up to breedslen - 1. For a missing key, the Get calls return the PlayerPrefs
			// defaults of an empty string or 0.
			for(i=0;i<numBreedsTemp;i++){
				hdBreed = new HorseData();
				hdBreed.nome = PlayerPrefs.GetString("breednome"+i);
				hdBreed.id = PlayerPrefs.GetInt("breedid"+i);
				hdBreed.raca = PlayerPrefs.GetString("breedraca"+i);
				hdBreed.push = PlayerPrefs.GetFloat("breedpush"+i);
				hdBreed.resistencia = PlayerPrefs.GetFloat("breedresist"+i);
				hdBreed.vitalidade = PlayerPrefs.GetFloat("breedvita"+i);
				hdBreed.valor = PlayerPrefs.GetInt("breedvalor"+i);
				hdBreed.textura = PlayerPrefs.GetString("breedtexture"+i);
				hdBreed.genero = PlayerPrefs.GetInt("breedgenero"+i);
				hdBreed.grupo = PlayerPrefs.GetInt("breedgrupo"+i);
				hdBreed.paiId = PlayerPrefs.GetInt("breedpaiid"+i);
				hdBreed.maeId = PlayerPrefs.GetInt("breedmaeid"+i);
				hdBreed.textureBase = PlayerPrefs.GetString("breedtexture"+i);
				// Saves made before textureBase had its own key hold it under "breedtexture".
				if(PlayerPrefs.HasKey("breedtexturebase"+i)) hdBreed.textureBase = PlayerPrefs.GetString("breedtexturebase"+i);
				hdBreed.corVar = PlayerPrefs.GetInt("breedcorvar"+i);
				
				// A loaded horse goes back to the list of its stored grupo, 3, 2 or 1. Any other
				// grupo value adds nothing to the lists.
				if(hdBreed.grupo == 3)
					cavalosG3.Push(hdBreed);
				else if(hdBreed.grupo == 2)
					cavalosG2.Push(hdBreed);
				else if(hdBreed.grupo == 1)
					cavalosG1.Push(hdBreed);
					
				// Raising maxId keeps it at or above every loaded breed id, so a later new id
				// taken from it does not collide with a saved breed.
				if(hdBreed.id > GetInstance().maxId)
				GetInstance().maxId = hdBreed.id;
				
			}
		}
		
		
		
		
		// Bonus keys carry the horse id, not an index. Horse 31, for example, reads
		// vitalidadeplus31, so the bonuses reach catalog horses and loaded breeds alike. A value
		// is overwritten only when its key exists, and the same four reads repeat below for
		// cavalosG2 and cavalosG1.
		i=0;
		for(i=0;i<cavalosG3.length;i++){
			hdBreed = cavalosG3[i] as HorseData;
			
			if( PlayerPrefs.HasKey("vitalidadeplus"+hdBreed.id))
					hdBreed.vitalidadePlus = PlayerPrefs.GetInt("vitalidadeplus"+hdBreed.id);
				

			if( PlayerPrefs.HasKey("pushplus"+hdBreed.id))	hdBreed.pushPlus = PlayerPrefs.GetInt("pushplus"+hdBreed.id);

			if( PlayerPrefs.HasKey("resistenciaplus"+hdBreed.id))	hdBreed.resistenciaPlus = PlayerPrefs.GetInt("resistenciaplus"+hdBreed.id);

			if( PlayerPrefs.HasKey("percenttoplus"+hdBreed.id))	hdBreed.percentToPlus = PlayerPrefs.GetInt("percenttoplus"+hdBreed.id);
		}
		
		
		
		i=0;
		for(i=0;i<cavalosG2.length;i++)
		{
			hdBreed = cavalosG2[i] as HorseData;
			
			if( PlayerPrefs.HasKey("vitalidadeplus"+hdBreed.id))
					hdBreed.vitalidadePlus = PlayerPrefs.GetInt("vitalidadeplus"+hdBreed.id);
				

			if( PlayerPrefs.HasKey("pushplus"+hdBreed.id))	hdBreed.pushPlus = PlayerPrefs.GetInt("pushplus"+hdBreed.id);

			if( PlayerPrefs.HasKey("resistenciaplus"+hdBreed.id))	hdBreed.resistenciaPlus = PlayerPrefs.GetInt("resistenciaplus"+hdBreed.id);

			if( PlayerPrefs.HasKey("percenttoplus"+hdBreed.id))	hdBreed.percentToPlus = PlayerPrefs.GetInt("percenttoplus"+hdBreed.id);
		}


i=0;
		for(i=0;i<cavalosG1.length;i++)
		{
			hdBreed = cavalosG1[i] as HorseData;
			
			if( PlayerPrefs.HasKey("vitalidadeplus"+hdBreed.id))
					hdBreed.vitalidadePlus = PlayerPrefs.GetInt("vitalidadeplus"+hdBreed.id);
				

			if( PlayerPrefs.HasKey("pushplus"+hdBreed.id))	hdBreed.pushPlus = PlayerPrefs.GetInt("pushplus"+hdBreed.id);

			if( PlayerPrefs.HasKey("resistenciaplus"+hdBreed.id))	hdBreed.resistenciaPlus = PlayerPrefs.GetInt("resistenciaplus"+hdBreed.id);

			if( PlayerPrefs.HasKey("percenttoplus"+hdBreed.id))	hdBreed.percentToPlus = PlayerPrefs.GetInt("percenttoplus"+hdBreed.id);
		}
		
	}
	
	
	/// <summary>
	/// Writes the profile keys that LoadPlayerPrefs reads. It then gathers bred horses from the
	/// three lists into breedToSave, writes them under index keys, and writes breedslen last. Bonus
	/// keys are written per horse id only when the value is above 0, so when a bonus is 0 the
	/// stored key keeps whatever it held before.
	/// </summary>
	public virtual void  SavePlayerPrefs()
	{
		
		PlayerPrefs.SetString("nome",userData.playerData.nome);
		PlayerPrefs.SetInt("uniforme",userData.playerData.uniforme);
		PlayerPrefs.SetInt("corridas",userData.playerData.corridas);
		PlayerPrefs.SetInt("vitorias",userData.playerData.vitorias);
		PlayerPrefs.SetFloat("cash",userData.playerData.cash);
		PlayerPrefs.SetInt("idCavalo1",userData.playerData.idCavalo1);
		PlayerPrefs.SetInt("idCavalo2",userData.playerData.idCavalo2);
		PlayerPrefs.SetInt("idCavalo3",userData.playerData.idCavalo3);
		PlayerPrefs.SetInt("idCavalo4",userData.playerData.idCavalo4);
		PlayerPrefs.SetInt("idCavalo5",userData.playerData.idCavalo5);
		PlayerPrefs.SetInt("usaaccelerometer",userData.playerData.usaAcceleromter);
		
		int i=0;
		HorseData hdBreed = null;
		UnityScript.Lang.Array breedToSave = new UnityScript.Lang.Array();
		
		
		i=0;
		for(i=0;i<cavalosG3.length;i++)
		{
			hdBreed = cavalosG3[i] as HorseData;
			
			// Only horses with paiId above 0 become breed entries; a horse with paiId of 0 or less
			// gets no breed keys and, after a restart, exists only if CreateHorses creates it
			// again. grupo is stamped from the list the horse sits in so LoadPlayerPrefs can route
			// it back to the same list.
			if(hdBreed.paiId > 0)
			{
				hdBreed.grupo = 3;
				breedToSave.Push(hdBreed);
			}
			
			if( hdBreed.vitalidadePlus > 0) 	PlayerPrefs.SetInt("vitalidadeplus"+hdBreed.id, hdBreed.vitalidadePlus);
			if( hdBreed.pushPlus > 0)			PlayerPrefs.SetInt("pushplus"+hdBreed.id, hdBreed.pushPlus);
			if( hdBreed.resistenciaPlus > 0)	PlayerPrefs.SetInt("resistenciaplus"+hdBreed.id,hdBreed.resistenciaPlus);
			if( hdBreed.percentToPlus > 0)	PlayerPrefs.SetInt("percenttoplus"+hdBreed.id, hdBreed.percentToPlus);
		}
		
		i=0;
		for(i=0;i<cavalosG2.length;i++)
		{
			hdBreed = cavalosG2[i] as HorseData;
			
			if(hdBreed.paiId > 0)
			{
				hdBreed.grupo = 2;
				breedToSave.Push(hdBreed);
			}
			
			if( hdBreed.vitalidadePlus > 0) 	PlayerPrefs.SetInt("vitalidadeplus"+hdBreed.id, hdBreed.vitalidadePlus);
			if( hdBreed.pushPlus > 0)			PlayerPrefs.SetInt("pushplus"+hdBreed.id, hdBreed.pushPlus);
			if( hdBreed.resistenciaPlus > 0)	PlayerPrefs.SetInt("resistenciaplus"+hdBreed.id,hdBreed.resistenciaPlus);
			if( hdBreed.percentToPlus > 0)	PlayerPrefs.SetInt("percenttoplus"+hdBreed.id, hdBreed.percentToPlus);
		}
		i=0;
		for(i=0;i<cavalosG1.length;i++)
		{
			hdBreed = cavalosG1[i] as HorseData;
			
			if(hdBreed.paiId > 0)
			{
				hdBreed.grupo = 1;
				breedToSave.Push(hdBreed);
			}
			
			if( hdBreed.vitalidadePlus > 0) 	PlayerPrefs.SetInt("vitalidadeplus"+hdBreed.id, hdBreed.vitalidadePlus);
			if( hdBreed.pushPlus > 0)			PlayerPrefs.SetInt("pushplus"+hdBreed.id, hdBreed.pushPlus);
			if( hdBreed.resistenciaPlus > 0)	PlayerPrefs.SetInt("resistenciaplus"+hdBreed.id,hdBreed.resistenciaPlus);
			if( hdBreed.percentToPlus > 0)	PlayerPrefs.SetInt("percenttoplus"+hdBreed.id, hdBreed.percentToPlus);
		}
		// Index order is G3 breeds, then G2, then G1. For example, one G3 breed and two G1 breeds
		// give keys suffixed 0 for the G3 horse and 1 and 2 for the G1 horses, with breedslen 3.
		if(breedToSave.length > 0)
		{
			
			i=0;
			for(i=0;i<breedToSave.length;i++)
			{
				// The loop index becomes the key suffix, matching the i that LoadPlayerPrefs uses
				// when reading.
				hdBreed = breedToSave[i] as HorseData;
				PlayerPrefs.SetString("breednome"+i, hdBreed.nome);
				PlayerPrefs.SetInt("breedid"+i, hdBreed.id);
				PlayerPrefs.SetString("breedraca"+i, hdBreed.raca);
				PlayerPrefs.SetFloat("breedpush"+i, hdBreed.push);
				PlayerPrefs.SetFloat("breedresist"+i, hdBreed.resistencia);
				PlayerPrefs.SetFloat("breedvita"+i, hdBreed.vitalidade);
				PlayerPrefs.SetInt("breedvalor"+i, hdBreed.valor);
				PlayerPrefs.SetString("breedtexture"+i, hdBreed.textura);
				PlayerPrefs.SetInt("breedgenero"+i, hdBreed.genero);
				PlayerPrefs.SetInt("breedgrupo"+i, hdBreed.grupo);
				PlayerPrefs.SetInt("breedpaiid"+i, hdBreed.paiId);
				PlayerPrefs.SetInt("breedmaeid"+i, hdBreed.maeId);
				// LoadPlayerPrefs prefers this key over breedtexture when it is present.
				PlayerPrefs.SetString("breedtexturebase"+i, hdBreed.textureBase);
				PlayerPrefs.SetInt("breedcorvar"+i, hdBreed.corVar);
	
			}
			PlayerPrefs.SetInt("breedslen", breedToSave.length);
			
		}
		
	}
		
		
	/// <summary>
	/// Searches cavalosG3, then G2, then G1, and returns the first horse with the id, stamping its
	/// grupo with that list's number as a side effect; returns null when no list holds it. With a
	/// duplicate id the earlier list wins, so an id found in both G3 and G1 resolves to the G3
	/// entry with grupo 3.
	/// </summary>
	public virtual HorseData  GetHorseById( int aId )
	{
		int i = 0;
		HorseData hd = null;
		i = 0;
		for(i=0; i < cavalosG3.length; i++) 
		{
			hd = cavalosG3[ i ] as HorseData;
			if ((hd.id == aId))
			{
				hd.grupo = 3;
				return hd;
			}
		}
		
		i = 0;
		for(i=0; i < cavalosG2.length; i++) 
		{
			hd = cavalosG2[ i ] as HorseData;
			if ((hd.id == aId))
			{
				hd.grupo = 2;
				return hd;
			}
		}
		
		i = 0;
		for(i=0; i < cavalosG1.length; i++) 
		{
			hd = cavalosG1[ i ] as HorseData;
			if ((hd.id == aId))
			{
				hd.grupo = 1;
				return hd;
			}
		}
		
		
		return null;
		
	}
	
	/// <summary>
	/// aGrupo 0 maps to 3, and any value other than 1 or 2 also reads cavalosG3, so 5, for example,
	/// picks from G3. Horses in the player's five slots are left out, then up to aSize horses are
	/// drawn without repeats. The result is shorter when the pool runs out, and empty for an aSize
	/// of 0 or less.
	/// </summary>
	public virtual UnityScript.Lang.Array  GetRandomHorses( int aGrupo ,   int aSize )
	{
		
		if(aGrupo == 0)aGrupo = 3;
		
		
		UnityScript.Lang.Array cavalosGrupoTemp = cavalosG3;
		if(aGrupo == 2)
			cavalosGrupoTemp = cavalosG2;
		else if(aGrupo == 1)
			cavalosGrupoTemp = cavalosG1;
			
		UnityScript.Lang.Array randArray = new UnityScript.Lang.Array();
		UnityScript.Lang.Array returnArray = new UnityScript.Lang.Array();
		HorseData hd = null;
		
		// Building a separate candidate pool first means removals during the draw never touch the
		// group list.
		for(int i = 0; i < cavalosGrupoTemp.length; i++)
		{
			hd = cavalosGrupoTemp[ i ] as HorseData;//desta maneira copio pq se ele pegar o proprio objeto, vou remove-lo no futuro...
			// IdIsHorsePlayer checks all five slots, so any horse the player holds cannot be
			// drawn.
			if (!userData.playerData.IdIsHorsePlayer(hd.id))
			{
				randArray.push(hd);
			}
		}
		
		
		// The loop runs aSize times even after randArray is empty; the length check turns the
		// extra passes into no-ops.
		for(int i = 0; i < aSize; i++)
		{
			if (randArray.length > 0)
			{
				// Random.Range with int arguments excludes the maximum, so the index runs from 0
				// to length - 1. Removing the pick afterwards stops it from being drawn twice, and
				// RemoveAt only shrinks randArray.
				int randomIndex = UnityEngine.Random.Range(0, randArray.length);
				returnArray.Push(randArray[randomIndex]);
				randArray.RemoveAt(randomIndex);
			}
		}
		
		// Entries are the same HorseData objects the group list holds, so changes made to them
		// show up in the lists.
		return returnArray;
	}
	
	
	/// <summary>
	/// Appends the fixed catalog of 90 horses, ids 1 to 90 in order, to the group lists. Each valor
	/// is a base price plus a tier surcharge, and push, resistencia and vitalidade are mostly
	/// negative. It then sets maxId and menorImpulsao from the result.
	/// </summary>
	public virtual void  CreateHorses()
	{
		
		// Surcharge tiers: ids 1–30 add valoracrescimo (100), ids 31–60 add valoracrescimo2 (300),
		// and ids 61–90 add valoracrescimo3 (600).
		int valoracrescimo = 100;
		int valoracrescimo2 = 300;
		int valoracrescimo3 = 600;
		//Angloarabe , QUARTER, THOROUGHBRED
		HorseData hd = new HorseData();
		hd.nome = "Twilight";
		hd.id = 1;
		hd.raca = ERaca.ANGLO;
		hd.push = -16;
		hd.resistencia = -20;
		hd.vitalidade = -26;
		// 400 + 100 gives Twilight a valor of 500.
		hd.valor = 400 + valoracrescimo;
		hd.textura = "33";
		hd.genero = 1;		
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Single Jazz";
		hd.id = 2;
		hd.raca = ERaca.ANGLO;
		hd.push = -18;
		hd.resistencia = -15;
		hd.vitalidade = -35;
		hd.valor = 390 + valoracrescimo;
		hd.textura = "34";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		
		hd = new HorseData();
		hd.nome = "Dark Star";
		hd.id = 3;
		hd.raca = ERaca.ANGLO;
		hd.push = -13;
		hd.resistencia = -12;
		hd.vitalidade = -30;
		hd.valor = 580 + valoracrescimo;
		hd.textura = "35";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		
		hd = new HorseData();
		hd.nome = "Mr. Cricket";
		hd.id = 4;
		hd.raca = ERaca.QUARTER;
		hd.push = -13;
		hd.resistencia = -18;
		hd.vitalidade = -33;
		hd.valor = 480 + valoracrescimo;
		hd.textura = "38";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		
		hd = new HorseData();
		hd.nome = "Jelly Foot";
		hd.id = 5;
		hd.raca = ERaca.QUARTER;
		hd.push = -14;
		hd.resistencia = -15;
		hd.vitalidade = -37;
		hd.valor = 455 + valoracrescimo;
		hd.textura = "40";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		
		hd = new HorseData();
		hd.nome = "Doc";
		hd.id = 6;
		hd.raca = ERaca.QUARTER;
		hd.push = -12;
		hd.resistencia = -14;
		hd.vitalidade = -38;
		hd.valor = 510 + valoracrescimo;
		hd.textura = "41";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Yellow";
		hd.id = 7;
		hd.raca = ERaca.ANGLO;
		hd.push = -12;
		hd.resistencia = -13;
		hd.vitalidade = -32;
		hd.valor = 650 + valoracrescimo;
		hd.textura = "42";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Shortlegs";
		hd.id = 8;
		hd.raca = ERaca.ANGLO;
		hd.push = -16;
		hd.resistencia = -17;
		hd.vitalidade = -33;
		hd.valor = 460 + valoracrescimo;
		hd.textura = "43";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Jules";
		hd.id = 9;
		hd.raca = ERaca.QUARTER;
		hd.push = -11;
		hd.resistencia = -18;
		hd.vitalidade = -34;
		hd.valor = 630 + valoracrescimo;
		hd.textura = "25";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Deep Lake";
		hd.id = 10;
		hd.raca = ERaca.QUARTER;
		hd.push = -18;
		hd.resistencia = -16;
		hd.vitalidade = -34;
		hd.valor = 490 + valoracrescimo;
		hd.textura = "21";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Mon Rouge";
		hd.id = 11;
		hd.raca = ERaca.ANGLO;
		hd.push = -15;
		hd.resistencia = -17;
		hd.vitalidade = -29;
		hd.valor = 410 + valoracrescimo;
		// textura values are not unique: "14" is also used by ids 21, 31 and 75.
		hd.textura = "14";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Chicago";
		hd.id = 12;
		hd.raca = ERaca.QUARTER;
		hd.push = -11;
		hd.resistencia = -18;
		hd.vitalidade = -29;
		hd.valor = 610 + valoracrescimo;
		hd.textura = "01";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Petit soleil";
		hd.id = 13;
		hd.raca = ERaca.QUARTER;
		hd.push = -12;
		hd.resistencia = -12;
		hd.vitalidade = -25;
		hd.valor = 730 + valoracrescimo;
		hd.textura = "02";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Jumpfire";
		hd.id = 14;
		hd.raca = ERaca.QUARTER;
		hd.push = -14;
		hd.resistencia = -19;
		hd.vitalidade = -32;
		hd.valor = 650 + valoracrescimo;
		hd.textura = "03";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Allegra";
		hd.id = 15;
		hd.raca = ERaca.ANGLO;
		hd.push = -20;
		hd.resistencia = -15;
		hd.vitalidade = -39;
		hd.valor = 640 + valoracrescimo;
		hd.textura = "04";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Seagull";
		hd.id = 16;
		hd.raca = ERaca.QUARTER;
		hd.push = -15;
		hd.resistencia = -15;
		hd.vitalidade = -21;
		hd.valor = 600 + valoracrescimo;
		hd.textura = "05";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Browning";
		hd.id = 17;
		hd.raca = ERaca.ANGLO;
		hd.push = -11;
		hd.resistencia = -13;
		hd.vitalidade = -37;
		hd.valor = 680 + valoracrescimo;
		hd.textura = "06";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Glory";
		hd.id = 18;
		hd.raca = ERaca.ANGLO;
		hd.push = -13;
		hd.resistencia = -16;
		hd.vitalidade = -36;
		hd.valor = 530 + valoracrescimo;
		hd.textura = "07";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Fast Wing";
		hd.id = 19;
		hd.raca = ERaca.ANGLO;
		hd.push = -13;
		hd.resistencia = -14;
		hd.vitalidade = -26;
		hd.valor = 580 + valoracrescimo;
		hd.textura = "08";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Mouette";
		hd.id = 20;
		hd.raca = ERaca.ANGLO;
		hd.push = -13;
		hd.resistencia = -15;
		hd.vitalidade = -31;
		hd.valor = 540 + valoracrescimo;
		hd.textura = "09";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Mis Beaute";
		hd.id = 21;
		hd.raca = ERaca.ANGLO;
		hd.push = -14;
		hd.resistencia = -13;
		hd.vitalidade = -33;
		hd.valor = 540 + valoracrescimo;
		hd.textura = "14";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "SunLight";
		hd.id = 22;
		hd.raca = ERaca.QUARTER;
		hd.push = -9;
		hd.resistencia = -14;
		hd.vitalidade = -27;
		hd.valor = 710 + valoracrescimo;
		hd.textura = "15";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Amarillo";
		hd.id = 23;
		hd.raca = ERaca.ANGLO;
		hd.push = -14;
		hd.resistencia = -15;
		hd.vitalidade = -34;
		hd.valor = 590 + valoracrescimo;
		hd.textura = "16";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Copain";
		hd.id = 24;
		hd.raca = ERaca.ANGLO;
		hd.push = -12;
		hd.resistencia = -14;
		hd.vitalidade = -28;
		hd.valor = 650 + valoracrescimo;
		hd.textura = "17";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Joey";
		hd.id = 25;
		hd.raca = ERaca.ANGLO;
		hd.push = -12;
		hd.resistencia = -12;
		hd.vitalidade = -26;
		hd.valor = 750 + valoracrescimo;
		hd.textura = "18";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Vanilla";
		hd.id = 26;
		hd.raca = ERaca.ANGLO;
		hd.push = -14;
		hd.resistencia = -12;
		hd.vitalidade = -29;
		hd.valor = 680 + valoracrescimo;
		hd.textura = "19";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Luck Charm";
		hd.id = 27;
		hd.raca = ERaca.ANGLO;
		hd.push = -12;
		hd.resistencia = -12;
		hd.vitalidade = -25;
		hd.valor = 880 + valoracrescimo;
		hd.textura = "20";
		hd.genero = 1;
		// The only catalog horse pushed to cavalosG3, so GetRandomHorses with group 3 or 0 can
		// return at most this horse plus any unowned G3 breeds.
		cavalosG3.push(hd);
		
		
		
		// After id 27, placement goes back to cavalosG2 for ids 28 to 43.
		hd = new HorseData();
		hd.nome = "Brease";
		hd.id = 28;
		hd.raca = ERaca.ANGLO;
		hd.push = -13;
		hd.resistencia = -13;
		hd.vitalidade = -26;
		hd.valor = 790 + valoracrescimo;
		hd.textura = "21";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Wild Hair";
		hd.id = 29;
		hd.raca = ERaca.ANGLO;
		hd.push = -12;
		hd.resistencia = -13;
		hd.vitalidade = -26;
		hd.valor = 850 + valoracrescimo;
		hd.textura = "G3_07";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Downtown";
		hd.id = 30;
		hd.raca = ERaca.QUARTER;
		hd.push = -12;
		hd.resistencia = -14;
		hd.vitalidade = -25;
		hd.valor = 870 + valoracrescimo;
		hd.textura = "G3_32";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		
		hd = new HorseData();
		hd.nome = "Icarus";
		hd.id = 31;
		hd.raca = ERaca.QUARTER;
		hd.push = -9;
		hd.resistencia = -6;
		hd.vitalidade = -29;
		// Icarus is the first horse on the 300 tier: 1000 + 300 = 1300.
		hd.valor = 1000 + valoracrescimo2;
		hd.textura = "14";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Miss. Lage";
		hd.id = 32;
		hd.raca = ERaca.ANGLO;
		hd.push = -4;
		hd.resistencia = -4;
		hd.vitalidade = -25;
		hd.valor = 1300 + valoracrescimo2;
		hd.textura = "15";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Sir. Rabbit";
		hd.id = 33;
		hd.raca = ERaca.ANGLO;
		hd.push = -6;
		hd.resistencia = -5;
		hd.vitalidade = -37;
		hd.valor = 1200 + valoracrescimo2;
		hd.textura = "16";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Bashace";
		hd.id = 34;
		hd.raca = ERaca.ANGLO;
		hd.push = -10;
		hd.resistencia = -6;
		hd.vitalidade = -38;
		hd.valor = 1200 + valoracrescimo2;
		hd.textura = "17";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Morgensonne";
		hd.id = 35;
		hd.raca = ERaca.QUARTER;
		hd.push = -7;
		hd.resistencia = -8;
		hd.vitalidade = -30;
		hd.valor = 1300 + valoracrescimo2;
		hd.textura = "18";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Tempiro";
		hd.id = 36;
		hd.raca = ERaca.ANGLO;
		hd.push = -8;
		hd.resistencia = -5;
		hd.vitalidade = -30;
		hd.valor = 1100 + valoracrescimo2;
		hd.textura = "19";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Expert";
		hd.id = 37;
		// First THOROUGHBRED in the catalog; raca holds the ERaca display string.
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = -9;
		hd.resistencia = -8;
		hd.vitalidade = -36;
		hd.valor = 1000 + valoracrescimo2;
		hd.textura = "20";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Elephant";
		hd.id = 38;
		hd.raca = ERaca.QUARTER;
		hd.push = -10;
		hd.resistencia = -7;
		hd.vitalidade = -29;
		hd.valor = 1250 + valoracrescimo2;
		hd.textura = "21";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		
		hd = new HorseData();
		hd.nome = "American Eyes";
		hd.id = 39;
		hd.raca = ERaca.QUARTER;
		hd.push = -8;
		hd.resistencia = -10;
		hd.vitalidade = -31;
		hd.valor = 900 + valoracrescimo2;
		hd.textura = "22";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "John John";
		hd.id = 40;
		hd.raca = ERaca.QUARTER;
		hd.push = -7;
		hd.resistencia = -3;
		hd.vitalidade = -30;
		hd.valor = 1100 + valoracrescimo2;
		hd.textura = "25";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Fier";
		hd.id = 41;
		hd.raca = ERaca.ANGLO;
		hd.push = -3;
		hd.resistencia = -12;
		hd.vitalidade = -22;
		hd.valor = 1400 + valoracrescimo2;
		hd.textura = "26";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Slow Hornet";
		hd.id = 42;
		hd.raca = ERaca.ANGLO;
		hd.push = -6;
		hd.resistencia = -12;
		hd.vitalidade = -26;
		hd.valor = 1000 + valoracrescimo2;
		hd.textura = "27";
		hd.genero = 1;
		cavalosG2.push(hd);
		
		hd = new HorseData();
		hd.nome = "Annabelle";
		hd.id = 43;
		hd.raca = ERaca.QUARTER;
		hd.push = -2;
		hd.resistencia = -12;
		hd.vitalidade = -28;
		hd.valor = 1300 + valoracrescimo2;
		hd.textura = "28";
		hd.genero = 0;
		cavalosG2.push(hd);
		
		
		hd = new HorseData();
		hd.nome = "Africa";
		hd.id = 44;
		hd.raca = ERaca.ANGLO;
		hd.push = -9;
		hd.resistencia = -2;
		hd.vitalidade = -33;
		hd.valor = 1300 + valoracrescimo2;
		hd.textura = "29";
		hd.genero = 0;
		// From id 44 on, every catalog horse goes to cavalosG1.
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Red Quarter";
		hd.id = 45;
		hd.raca = ERaca.ANGLO;
		hd.push = -8;
		hd.resistencia = -5;
		hd.vitalidade = -23;
		hd.valor = 950 + valoracrescimo2;
		hd.textura = "30";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Chief";
		hd.id = 46;
		hd.raca = ERaca.QUARTER;
		hd.push = -10;
		hd.resistencia = -7;
		hd.vitalidade = -29;
		hd.valor = 900 + valoracrescimo2;
		hd.textura = "31";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "King";
		hd.id = 47;
		hd.raca = ERaca.QUARTER;
		hd.push = -8;
		hd.resistencia = -4;
		hd.vitalidade = -37;
		hd.valor = 1300 + valoracrescimo2;
		hd.textura = "33";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Queen";
		hd.id = 48;
		hd.raca = ERaca.QUARTER;
		hd.push = -4;
		hd.resistencia = -3;
		hd.vitalidade = -30;
		hd.valor = 1500 + valoracrescimo2;
		hd.textura = "34";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Wild Fire";
		hd.id = 49;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = -3;
		hd.resistencia = -3;
		hd.vitalidade = -25;
		hd.valor = 1800 + valoracrescimo2;
		hd.textura = "35";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Baluet";
		hd.id = 50;
		hd.raca = ERaca.ANGLO;
		hd.push = -3;
		hd.resistencia = -2;
		hd.vitalidade = -22;
		hd.valor = 2300 + valoracrescimo2;
		hd.textura = "38";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Mountain";
		hd.id = 51;
		hd.raca = ERaca.QUARTER;
		hd.push = -3;
		hd.resistencia = -3;
		hd.vitalidade = -21;
		hd.valor = 2400 + valoracrescimo2;
		hd.textura = "40";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "MoonShine";
		hd.id = 52;
		hd.raca = ERaca.QUARTER;
		hd.push = -6;
		hd.resistencia = -7;
		hd.vitalidade = -26;
		hd.valor = 1700 + valoracrescimo2;
		hd.textura = "41";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Alaska";
		hd.id = 53;
		hd.raca = ERaca.QUARTER;
		hd.push = -6;
		hd.resistencia = -5;
		hd.vitalidade = -23;
		hd.valor = 2000 + valoracrescimo2;
		hd.textura = "42";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Fuji";
		hd.id = 54;
		hd.raca = ERaca.ANGLO;
		hd.push = -2;
		hd.resistencia = -4;
		hd.vitalidade = -27;
		hd.valor = 2900 + valoracrescimo2;
		hd.textura = "43";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Izzis";
		hd.id = 55;
		hd.raca = ERaca.QUARTER;
		hd.push = -3;
		hd.resistencia = -2;
		hd.vitalidade = -22;
		hd.valor = 2700 + valoracrescimo2;
		hd.textura = "01";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Hannah";
		hd.id = 56;
		hd.raca = ERaca.QUARTER;
		hd.push = -4;
		hd.resistencia = -2;
		hd.vitalidade = -25;
		hd.valor = 2900 + valoracrescimo2;
		hd.textura = "02";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Amethyst";
		hd.id = 57;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = -5;
		hd.resistencia = -3;
		hd.vitalidade = -20;
		hd.valor = 3000 + valoracrescimo2;
		hd.textura = "03";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Equino";
		hd.id = 58;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = -4;
		hd.resistencia = -2;
		hd.vitalidade = -21;
		hd.valor = 3300 + valoracrescimo2;
		hd.textura = "G2_12";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Snow Halk";
		hd.id = 59;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = -2;
		hd.resistencia = -3;
		hd.vitalidade = -21;
		hd.valor = 3500 + valoracrescimo2;
		hd.textura = "G2_24";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Ceasar Bro";
		hd.id = 60;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = -2;
		hd.resistencia = -2;
		hd.vitalidade = -21;
		hd.valor = 3600 + valoracrescimo2;
		hd.textura = "G2_36";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		
		hd = new HorseData();
		hd.nome = "Romano";
		hd.id = 61;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = -1;
		hd.resistencia = -2;
		hd.vitalidade = -29;
		// Romano starts the 600 tier: 4300 + 600 = 4900.
		hd.valor = 4300 + valoracrescimo3;
		hd.textura = "30";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Rocket";
		hd.id = 62;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = -2;
		hd.resistencia = -2;
		hd.vitalidade = -35;
		hd.valor = 4200 + valoracrescimo3;
		hd.textura = "29";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		
		hd = new HorseData();
		hd.nome = "Artoo";
		hd.id = 63;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = -1;
		hd.resistencia = -2;
		hd.vitalidade = -29;
		hd.valor = 4500 + valoracrescimo3;
		hd.textura = "28";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Scarlet";
		hd.id = 64;
		hd.raca = ERaca.QUARTER;
		hd.push = -1;
		hd.resistencia = -2;
		hd.vitalidade = -25;
		hd.valor = 4600 + valoracrescimo3;
		hd.textura = "27";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Eagle";
		hd.id = 65;
		hd.raca = ERaca.QUARTER;
		// A push of 0 leaves pushMaxBase unchanged for this horse; later G1 horses go up to +6.
		hd.push = 0;
		hd.resistencia = -2;
		hd.vitalidade = -30;
		hd.valor = 4600 + valoracrescimo3;
		hd.textura = "26";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Legendary";
		hd.id = 66;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 1;
		hd.resistencia = 2;
		hd.vitalidade = -29;
		hd.valor = 4800 + valoracrescimo3;
		hd.textura = "25";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Blue";
		hd.id = 67;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 2;
		hd.resistencia = 0;
		hd.vitalidade = -28;
		hd.valor = 4900 + valoracrescimo3;
		hd.textura = "22";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Nina";
		hd.id = 68;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 0;
		hd.resistencia = 4;
		hd.vitalidade = -30;
		hd.valor = 4800 + valoracrescimo3;
		hd.textura = "21";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Samurai";
		hd.id = 69;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 0;
		hd.resistencia = -1;
		hd.vitalidade = -24;
		hd.valor = 4600 + valoracrescimo3;
		hd.textura = "20";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Tiger";
		hd.id = 70;
		hd.raca = ERaca.QUARTER;
		hd.push = 0;
		hd.resistencia = 2;
		hd.vitalidade = -30;
		hd.valor = 4900 + valoracrescimo3;
		hd.textura = "19";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Cassidy";
		hd.id = 71;
		hd.raca = ERaca.ANGLO;
		hd.push = -1;
		hd.resistencia = 3;
		hd.vitalidade = -27;
		hd.valor = 5000 + valoracrescimo3;
		hd.textura = "18";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Mon Pomme";
		hd.id = 72;
		hd.raca = ERaca.ANGLO;
		hd.push = 2;
		hd.resistencia = 0;
		hd.vitalidade = -25;
		hd.valor = 5200 + valoracrescimo3;
		hd.textura = "17";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Fortress";
		hd.id = 73;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 1;
		hd.resistencia = 1;
		hd.vitalidade = -26;
		hd.valor = 5200 + valoracrescimo3;
		hd.textura = "16";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Stay Foolish";
		hd.id = 74;
		hd.raca = ERaca.QUARTER;
		hd.push = 2;
		hd.resistencia = 0;
		hd.vitalidade = -24;
		hd.valor = 5000 + valoracrescimo3;
		hd.textura = "15";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Poet";
		hd.id = 75;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 1;
		hd.resistencia = -1;
		hd.vitalidade = -20;
		hd.valor = 5500 + valoracrescimo3;
		hd.textura = "14";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Fantasy";
		hd.id = 76;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 2;
		hd.resistencia = 0;
		hd.vitalidade = -21;
		hd.valor = 5400 + valoracrescimo3;
		hd.textura = "09";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Ocean";
		hd.id = 77;
		hd.raca = ERaca.QUARTER;
		hd.push = 2;
		hd.resistencia = -2;
		hd.vitalidade = -30;
		hd.valor = 5000 + valoracrescimo3;
		hd.textura = "08";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Raine";
		hd.id = 78;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 0;
		hd.resistencia = 3;
		hd.vitalidade = -24;
		hd.valor = 5800 + valoracrescimo3;
		hd.textura = "07";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Razz";
		hd.id = 79;
		hd.raca = ERaca.QUARTER;
		hd.push = 1;
		hd.resistencia = 0;
		hd.vitalidade = -21;
		hd.valor = 5600 + valoracrescimo3;
		hd.textura = "06";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "General";
		hd.id = 80;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 2;
		hd.resistencia = 2;
		hd.vitalidade = -27;
		hd.valor = 6000 + valoracrescimo3;
		hd.textura = "05";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Tessa";
		hd.id = 81;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 0;
		hd.resistencia = 4;
		hd.vitalidade = -26;
		hd.valor = 6100 + valoracrescimo3;
		hd.textura = "04";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Knight";
		hd.id = 82;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 3;
		hd.resistencia = 1;
		hd.vitalidade = -24;
		hd.valor = 6300 + valoracrescimo3;
		hd.textura = "03";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Lilly";
		hd.id = 83;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 3;
		hd.resistencia = -1;
		hd.vitalidade = -20;
		hd.valor = 6500 + valoracrescimo3;
		hd.textura = "02";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Kitana";
		hd.id = 84;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 4;
		hd.resistencia = 2;
		hd.vitalidade = -25;
		hd.valor = 7000 + valoracrescimo3;
		hd.textura = "01";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Painter";
		hd.id = 85;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 3;
		hd.resistencia = 3;
		hd.vitalidade = -27;
		hd.valor = 7800 + valoracrescimo3;
		hd.textura = "33";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Pirate";
		hd.id = 86;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 4;
		hd.resistencia = 3;
		hd.vitalidade = -22;
		hd.valor = 8200 + valoracrescimo3;
		hd.textura = "G1_11";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Melody";
		hd.id = 87;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 3;
		hd.resistencia = 2;
		hd.vitalidade = -20;
		hd.valor = 8900 + valoracrescimo3;
		hd.textura = "G1_13";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Maverick";
		hd.id = 88;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 5;
		hd.resistencia = 4;
		hd.vitalidade = -22;
		hd.valor = 9200 + valoracrescimo3;
		hd.textura = "G1_23";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Cerise";
		hd.id = 89;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 6;
		hd.resistencia = 5;
		hd.vitalidade = -23;
		hd.valor = 9500 + valoracrescimo3;
		hd.textura = "G1_37";
		hd.genero = 0;
		cavalosG1.push(hd);
		
		hd = new HorseData();
		hd.nome = "Uno";
		hd.id = 90;
		hd.raca = ERaca.THOROUGHBRED;
		hd.push = 6;
		hd.resistencia = 6;
		hd.vitalidade = -21;
		hd.valor = 9900 + valoracrescimo3;
		hd.textura = "G1_39";
		hd.genero = 1;
		cavalosG1.push(hd);
		
		
		// hd still points at the last horse created, Uno, so maxId becomes 90. Appending a horse
		// after Uno changes this value, while a horse inserted earlier with a higher id would not.
		maxId = hd.id;
		
		
		float pushDoCavalo = 0;
		
		
		// Only cavalosG2 is scanned, and the foreach casts each entry to HorseData. With
		// pushMaxBase at 100, the lowest push there is Allegra's -20, which gives 80.
		foreach(HorseData cavalo in cavalosG2)
		{
			pushDoCavalo = pushMaxBase + cavalo.push;
			
			if( pushDoCavalo < menorImpulsao)
				menorImpulsao = pushDoCavalo;
			
		}
		
	}

}
