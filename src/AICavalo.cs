/*
 * Drives one race horse. At Start it reads the horse assigned to its index from the selected
 * event, skins it, and scales its base stats by that horse's attributes plus a small random
 * spread; a slot with no assigned horse is parked far above the track. Each LateUpdate, once the
 * event's state leaves 0, it steers toward a jittered waypoint and keeps push oscillating around
 * the stamina balance point. It derives speed from push and stamina and moves the horse forward. A
 * two-phase check against the finish transform calls CompletaVolta, which reports laps and the
 * finish to the shared event data.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class AICavalo : MonoBehaviour
{
	public int index;
	public Texture btnTexture;
	public float vdt;
	public float speed;
	/// <summary>
	/// Child transforms of waypointContainer, indexed by currentWaypoint; GetWaypoints must fill it
	/// before GetWayPointRandomPosition reads from it, as Start does.
	/// </summary>
	private Array waypoints;
	private int  currentWaypoint;
	public GameObject  waypointContainer;
	private Vector3 direction;
	private Vector3 targetPoint;
	public float staminaMin;
	public float staminaMax;
	public float staminaCorrent;
	public float vital;
	public float resistencia;
	public float pushMax;
	public float push;
	private float RotationValue;
	private int volta;
	/// <summary>
	/// Lateral offset added to every waypoint target so each horse keeps its own lane. It is set
	/// from the starting position at the first waypoint of the first lap, then drifts randomly
	/// within -40..10.
	/// </summary>
	private float randWay;
	private bool iniciado;
	private bool corridaIniciada;
	private HorseData cavalo;
	/// <summary>
	/// Becomes 3 once this horse has finished, after which CompletaVolta ignores further crossings.
	/// </summary>
	private int estado;
	private bool emiteOn;	
	public Transform chegadaGameObject;
	/// <summary>
	/// Armed once the horse has passed the far side of the finish check, so that the next crossing
	/// back counts as a lap.
	/// </summary>
	public bool passouControle;
	public bool recuperando;

		
	/// <summary>
	/// Defaults only: Start overwrites vital, resistencia and pushMax from GameData.
	/// </summary>
	public	AICavalo () {
		staminaMin  = 0.2f;
		  staminaMax  = 1.0f;
		 staminaCorrent = 1;
		  vital = 0.8f;
		  resistencia = 70 ;
		 pushMax = 100;
		 volta = 1;
	}
	
	public void Awake ()
	{
		if( transform.FindChild("Particle System") != null){
		
		    transform.FindChild("Particle System").particleEmitter.emit = false;
		}
		emiteOn = false;
		SetShader ();
	}
	
	public void Start ()
	{
		vital = GameData.Instance.vitalidadeBase;
		resistencia = GameData.Instance.resistenciaBase;
		pushMax =  GameData.Instance.pushMaxBase ;
		
		passouControle = false;
		recuperando = false;
		
		// randoming animation
		foreach (AnimationState am in animation)
		{
			am.speed = Random.Range(0.2f, 1.3f);
			animation.CrossFade("idle");
		}
		
		// colocando dados no cavalo
		if(index > GameData.Instance.eventoSel.cavalos.length - 1)
		{
			// No horse for this slot, so it is moved 2000 units up and out of view. iniciado stays
			// false, and LateUpdate keeps it there.
			Vector3 posicaoFora = transform.position;
			posicaoFora.y = 2000;
			transform.position = posicaoFora;
		}else{
			cavalo = GameData.Instance.eventoSel.cavalos[index] as HorseData;
			Texture2D  textura =    (Texture2D) Resources.Load("Textures/Cavalos/"+ cavalo.textura, typeof(Texture2D));
			// A horse with paiId 0 gets a single texture on the body mesh; any other horse is
			// textured through GameUtil.SetTextureToHorse2.
			if(cavalo.paiId == 0) {
				transform.FindChild("Cylinder_001").renderer.material.mainTexture = textura;
					
			}else
			{
				GameUtil.SetTextureToHorse2(transform, cavalo);
			}
			
			// A second material slot holds the jockey uniform, chosen by the event's uniform
			// number at this index.
			if(transform.FindChild("Cylinder_001").renderer.materials.Length > 1){
				int uniformeNum = System.Convert.ToInt32(GameData.Instance.eventoSel.uniformes[index]);
				Texture2D  textura2 =    (Texture2D) Resources.Load("Textures/Jokeys/jk0"+ uniformeNum, typeof(Texture2D));
				transform.FindChild("Cylinder_001").renderer.materials[1].mainTexture = textura2;
			}
			
			
			// Each stat is passed to GameUtil.GetValorFromPercent with 100 plus the horse's
			// attribute and its bonus, e.g. vitalidade 10 and vitalidadePlus 5 give 115.
			vital = GameUtil.GetValorFromPercent(vital, 100+cavalo.vitalidade+cavalo.vitalidadePlus);
			resistencia = GameUtil.GetValorFromPercent(resistencia, 100+cavalo.resistencia+cavalo.resistenciaPlus);
			pushMax     = GameUtil.GetValorFromPercent(pushMax, 100+cavalo.push+cavalo.pushPlus);
			
			// Integer Random.Range excludes its upper bound, so vital gets an offset drawn from
			// -6..6 while the other two stats get -6..5.
			int rd = Random.Range(-6,7);
			vital += GameUtil.GetValorFromPercent(vital, rd);
			 rd = Random.Range(-6,6);
			resistencia += GameUtil.GetValorFromPercent(resistencia, rd);
			rd = Random.Range(-6,6);
			pushMax += GameUtil.GetValorFromPercent(pushMax, rd);
			
			cavalo.currentLap = 1;
			cavalo.BestSeconds = 999;
			cavalo.currentSeconds = 0;
			cavalo.raceSeconds = 0;
			
			estado = 0;
			
			// Every horse starts at push 28. It then rises at 25 per second until it reaches the
			// recovery threshold.
			push = 28;
			iniciado = true;
		}
		
		

		randWay = 0;
		GetWaypoints ();			
		GetWayPointRandomPosition ();
			
		// Rotation is set only by NavigateTowardsWaypoint, so physics must not turn the body.
		if (rigidbody)
		    rigidbody.freezeRotation = true;
	}

	
	public void LateUpdate ()
	{
		if(!iniciado){
			Vector3 posicaoFora = transform.position;
			posicaoFora.y = 2000;
			transform.position = posicaoFora;
		}else
		{
			// animacao de corrida
			foreach (AnimationState am in animation)
			{	
				// Below speed 1 the horse idles at a random playback rate. Otherwise the run clip
				// plays at a rate proportional to speed (speed 30 gives 0.8) and the audio source
				// is started if it is silent.
				if( speed <= 1){
				am.speed = Random.Range(0.2f, 1.3f);
				animation.CrossFade("idle");
				}else
				{
				am.speed = speed / 30 * 0.8f;
				animation.CrossFade("run");
				
				 
					if(!audio.isPlaying )
					audio.Play();
				
				}
			}
			
			// verificando se pode correr
			if(GameData.Instance.eventoSel.estado == 0) return;
			// Lap timing starts on the first frame the event leaves state 0, not at Start.
			if(!corridaIniciada){
				corridaIniciada = true;
				cavalo.startTimer = Time.time;
				
			}
			// In event state 3 push is capped at 25, slowing the horse.
			if(GameData.Instance.eventoSel.estado == 3) pushMax = 25;
			
			//definindo o steering do cavalo
			NavigateTowardsWaypoint ();
			
			int inicioSprint = 999;
			
			// On the final lap the sprint begins 7 to 12 waypoints before the end of the list, and
			// this is drawn again every frame. On other laps, 999 keeps the sprint off for any
			// route shorter than that.
			if(cavalo.currentLap == GameData.Instance.eventoSel.voltas) inicioSprint = waypoints.length - Random.Range(7, 13);
			
			// During the sprint push climbs 25 per second until pushMax caps it.
			if(currentWaypoint > inicioSprint){
				

				push += 25 * Time.deltaTime;
				
			}else
			{
				// This gives hysteresis. While recovering, push falls until it drops below 99% of
				// resistencia; otherwise it rises until it reaches 105%. With resistencia 70, push
				// climbs to 73.5, falls below 69.3, then climbs again.
				float valor;
				if(recuperando)
				{
					valor = resistencia - resistencia * 0.01f;
				}else{
					valor = resistencia + resistencia * 0.05f;
				}
				
				
				if(push >= valor ){
				push -= 4 * Time.deltaTime; 
				recuperando = true;}
				else
				{
				push += 25 * Time.deltaTime; 
				recuperando = false;
				
				}
				
			}
			
			if (push >pushMax ) push = pushMax;
			
			// Speed mixes 60% of push weighted by staminaMax with 40% weighted by current stamina,
			// plus a random 2 or 3. With push 70 and both stamina values at 1: 63 + 42 + 2 = 107.
			speed = (push*0.60f) * (staminaMax/10)*15 + (push*0.40f)*(staminaCorrent/10)*15 + Random.Range(2,4);
			
			

			// The horse moves only along its facing direction, so steering alone shapes the path.
			direction = transform.forward * Time.deltaTime*speed;
			
			transform.Translate (direction, Space.World); 
			
			// calculando stamina
			float diff = 0;
			float valorAux =0;
			
				// At or above resistencia, stamina drains in proportion to the excess times 1 -
				// vital, and push also eases by 2 per second. Below resistencia, stamina refills
				// in proportion to the deficit times vital. For push 80, resistencia 70 and vital
				// 0.8 the drain is 10 * 0.2 * 0.002 = 0.004 per second.
				if (push >=  resistencia) 
				{
					valorAux = 1.0f - vital;
					diff = (push - resistencia) *  valorAux * 0.002f;
					
					staminaCorrent  -= diff * Time.deltaTime;
					push -= 2* Time.deltaTime;
				}
							
			
	
			if (push <  resistencia) 
			{
				valorAux =  vital;
				diff = (resistencia - push)* valorAux  *  0.002f;
				staminaCorrent +=diff* Time.deltaTime;
			}
			
				// Stamina is held within staminaMin..staminaMax, 0.2..1 by default.
				if (staminaCorrent > staminaMax) staminaCorrent = staminaMax;
				if (staminaCorrent < staminaMin) staminaCorrent = staminaMin;
				
		// circulo aux
		
		if(!emiteOn){
			// Awake turned the emitter off; it is switched on once, on the first running frame.
			if( transform.FindChild("Particle System") != null){
				transform.FindChild("Particle System").particleEmitter.emit = true;
				emiteOn = true;}
		}
			
			
			
			// verificando se pegou a volta
			if(passouControle){
				if(transform.position.z <= chegadaGameObject.position.z ){
					if(transform.position.x <= chegadaGameObject.position.x ){
					
						passouControle= false;
						CompletaVolta();
					}}
			}else
			{
			    if(transform.position.z >= chegadaGameObject.position.z){
			        if(transform.position.x >= chegadaGameObject.position.x-100){
			            passouControle= true;
			        }
			    }
			}
			

		}
	}


	public void  GetWaypoints ()
	{
		// GetComponentsInChildren also returns the container's own transform, which is skipped
		// below. The remaining transforms come in hierarchy order, so child order defines the
		// route.
		Component[] possibleWaypoints = waypointContainer.GetComponentsInChildren (typeof(Transform));
		waypoints = new Array();
			foreach (Transform waypoint in possibleWaypoints)
			{
				if (waypoint != waypointContainer.transform)
				{

					// Assigning at index length appends to the UnityScript Array.
					waypoints[waypoints.length] = waypoint ;
				}
		}
	}
	
	
	public void  GetWayPointRandomPosition (){
		// The target is the current waypoint shifted by randWay. At the first waypoint of the
		// first lap, randWay is taken from the horse's offset to that waypoint on one axis, so the
		// horse holds its starting lane.
		Transform thisWaypoint = waypoints[currentWaypoint] as Transform;
		targetPoint  = new Vector3(thisWaypoint.position.x, thisWaypoint.position.y,thisWaypoint.position.z);
		
		if (transform.rotation.y >= -45 && transform.rotation.y < 45 ){
			if(volta == 1 && currentWaypoint == 0){
				randWay = transform.position.x - targetPoint.x  ;
				targetPoint.x = targetPoint.x + randWay;
			}
			else{
					targetPoint.x = targetPoint.x + randWay;
			}
		}else{
			if(volta == 1 && currentWaypoint == 0){
				randWay = transform.position.z - targetPoint.z ;
				targetPoint.z = targetPoint.z + randWay;
			}
			else{
				targetPoint.x = targetPoint.x + randWay;
			}
		}
		
		
		// Random.Range(1,10) gives 1..9, so the drift applies 7 times in 9, with a step of -6..1.
		if(Random.Range(1,10) > 2){
			randWay += Random.Range(-6, 2);
			if(randWay  > 10 ) randWay = 10;
			if(randWay  < -40 ) randWay = -40;
		}
	}
	
	public void  NavigateTowardsWaypoint ()
	{
		// turn towards target
		Quaternion newRot = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
		// Each frame the Slerp turns deltaTime*vdt of the way toward the target, so a higher vdt
		// turns harder.
		transform.rotation = Quaternion.Slerp (transform.rotation, newRot,  Time.deltaTime*vdt);
		
		
		// checando progresso
		float distance = Vector3.Distance (targetPoint, transform.position);
		
		// Within 20 units the target advances. Past the last waypoint it wraps to 0 and increments
		// volta, which is separate from the lap count kept in HorseData.
		if (distance <20.0f) {
			currentWaypoint++;
			if (currentWaypoint >= waypoints.length) {
			currentWaypoint = 0;
			volta++;
		}
			GetWayPointRandomPosition ();
		}
	}
	public void CompletaVolta(){
	
	if(estado == 3) return;
	
	// The lap time is measured from startTimer, which then restarts; raceSeconds sums the lap
	// times.
	if(cavalo.currentLap <= GameData.Instance.eventoSel.voltas){
		cavalo.LastSeconds =Time.time - cavalo.startTimer;
		cavalo.startTimer = Time.time;
		cavalo.raceSeconds += cavalo.LastSeconds;
	}
		cavalo.currentLap ++;
		// When currentLap passes the event's voltas, the horse is marked finished and reported
		// through CavaloEnd; otherwise the lap is reported for the lap order.
		if(cavalo.currentLap > GameData.Instance.eventoSel.voltas){
				estado = 3;
				GameData.Instance.eventoSel.CavaloEnd(cavalo) ;
		}else{
		GameData.Instance.eventoSel.CavaloCompletaVolta(cavalo) ;
		}

	}
	
	public void SetShader (){
		// The default of 1 keeps the material's own shader. A saved usashader of 0 switches the
		// body and uniform materials to Self-Illumin/Diffuse.
		int usaShader = 1 ;
	 
		if (PlayerPrefs.HasKey ("usashader")) 
			usaShader = PlayerPrefs.GetInt ("usashader");
		

		if (usaShader == 0) {
			transform.FindChild ("Cylinder_001").renderer.material.shader = Shader.Find ("Self-Illumin/Diffuse");
			if (transform.FindChild ("Cylinder_001").renderer.materials.Length > 1) {
				transform.FindChild ("Cylinder_001").renderer.materials [1].shader = Shader.Find ("Self-Illumin/Diffuse");
			}
		}
	}
	public void Main() {}
}
