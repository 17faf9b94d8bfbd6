/*
 * Defines the player's profile, with cash, race counters and five horse slots that hold catalog
 * ids, where 0 means an empty slot. It also holds the UserData wrapper and ERaca's breed-name
 * strings. The slot methods buy into the first empty slot, sell from the first matching slot, and
 * resolve slot ids to HorseData through GameData.Instance.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerData
{
    public string nome;
    public int uniforme;
    public float cash;
    public int corridas;
    public int vitorias;

    /// <summary>
    /// GetHorses and GetNumHorses skip ids of 0 or less.
    /// </summary>
    public int idCavalo1;
    public int idCavalo2;
    public int idCavalo3;
    public int idCavalo4;
    public int idCavalo5;
    public int usaAcceleromter;

    /// <summary>
    /// Passing 0 returns true whenever any slot is empty.
    /// </summary>
    public virtual bool IdIsHorsePlayer(int aId)
    {
        return aId == idCavalo1 || aId == idCavalo2 || aId == idCavalo3 || aId == idCavalo4 || aId == idCavalo5; 
    }

    /// <summary>
    /// Counts only ids above 0 as owned; a negative id is skipped here but still blocks its slot in
    /// BuyHorse, which looks for 0.
    /// </summary>
    public virtual int GetNumHorses()
    {
        int retorno = 0;
        if ( idCavalo1 > 0 ) retorno += 1;
        if ( idCavalo2 > 0 ) retorno += 1;
        if ( idCavalo3 > 0 ) retorno += 1;
        if ( idCavalo4 > 0 ) retorno += 1;
        if ( idCavalo5 > 0 ) retorno += 1;

        return retorno;
    }

    /// <summary>
    /// Resolves slots in order 1 to 5 through GameData.Instance, so GetInstance must have run
    /// first. An id that no group list holds is skipped, and GetHorseById also stamps the grupo of
    /// each horse it finds.
    /// </summary>
    public virtual UnityScript.Lang.Array GetHorses()
    {
        UnityScript.Lang.Array retorno = new UnityScript.Lang.Array();
        HorseData horse = null;

        if ( idCavalo1 > 0 )
        {
            horse = GameData.Instance.GetHorseById(idCavalo1);
            if ( horse != null ) retorno.push(horse);
        }
        if ( idCavalo2 > 0 )
        {
            horse = GameData.Instance.GetHorseById(idCavalo2);
            if ( horse != null ) retorno.push(horse);
        }
        if ( idCavalo3 > 0 )
        {
            horse = GameData.Instance.GetHorseById(idCavalo3);
            if ( horse != null ) retorno.push(horse);
        }
        if ( idCavalo4 > 0 )
        {
            horse = GameData.Instance.GetHorseById(idCavalo4);
            if ( horse != null ) retorno.push(horse);
        }
        if ( idCavalo5 > 0 )
        {
            horse = GameData.Instance.GetHorseById(idCavalo5);
            if ( horse != null ) retorno.push(horse);
        }

        return retorno;
    }

    /// <summary>
    /// Fills only the first empty slot; with all five taken, nothing changes and no cash is taken.
    /// For example, with slots 5, 0, 12, 0, 0 and 1000 cash, BuyHorse(30, 800) sets idCavalo2 to 30
    /// and cash to 200.
    /// </summary>
    public virtual void BuyHorse(int aId, float aPreco)
    {
        bool aColocou = false;
        if ( idCavalo1 == 0 ) 
        { 
          idCavalo1 = aId;
          aColocou = true;
        }
        else if ( idCavalo2 == 0 ) 
        {  
           idCavalo2 = aId;
            aColocou = true;
        }
        else if ( idCavalo3 == 0 ) 
        {  
            idCavalo3 = aId;
            aColocou = true;
        }
        else if ( idCavalo4 == 0 ) 
        { 
            idCavalo4 = aId;
            aColocou = true;
        }
        else if ( idCavalo5 == 0 ) 
        { 
            idCavalo5 = aId;
            aColocou = true;
        }

        if ( aColocou )
            this.cash -= aPreco;
    }

    /// <summary>
    /// Clears only the first slot holding the horse's id, then adds GetValorVenda to cash; a horse
    /// in no slot earns nothing.
    /// </summary>
    public virtual void SellHorse(HorseData aCavalo)
    {
        bool aRemovido = false;
        if ( idCavalo1 == aCavalo.id ) 
        { 
          idCavalo1 = 0;
          aRemovido = true;
        }
        else if ( idCavalo2 == aCavalo.id ) 
        {  
           idCavalo2 = 0;
           aRemovido = true;
        }
        else if ( idCavalo3 == aCavalo.id ) 
        {  
            idCavalo3 = 0;
            aRemovido = true;
        }
        else if ( idCavalo4 == aCavalo.id ) 
        { 
            idCavalo4 = 0;
            aRemovido = true;
        }
        else if ( idCavalo5 == aCavalo.id ) 
        { 
            idCavalo5 = 0;
            aRemovido = true;
        }
        if ( aRemovido )     
            this.cash += aCavalo.GetValorVenda();
    }

};


[Serializable]
public class UserData
{
    public PlayerData playerData;
    public UnityScript.Lang.Array cavalosG1Pts;
    public UnityScript.Lang.Array cavalosG2Pts;
    public UnityScript.Lang.Array cavalosG3Pts;

    /// <summary>
    /// Only playerData is created here; the three Pts arrays start out null.
    /// </summary>
    public UserData ()
    {
        playerData = new PlayerData();
    }
    
};

/// <summary>
/// Display strings that CreateHorses copies into HorseData.raca.
/// </summary>
[Serializable]
public class ERaca 
{
    [System.NonSerialized] public static string QUARTER = "Quarter";
    [System.NonSerialized] public static string THOROUGHBRED = "Thoroughbred";
    [System.NonSerialized] public static string ANGLO = "Anglo Arabian";
}
