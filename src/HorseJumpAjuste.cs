/*
 * Drives a horse's jump from a button press. OnGUI starts the play-once jump clip. While the clip
 * plays, Update either poses two child colliders from the time-indexed table in HorseCldControl,
 * or, when the table has no entry, moves the horse forward and sets its height in AdjustYJump.
 * Start must run first, since every later frame measures from the heights, depths and offsets it
 * records. When the clip ends the horse drops back to its start height and idle fades in.
 */
using UnityEngine;

public class HorseJumpAjuste : MonoBehaviour {	
	private float 		yOriginal; 
	private Transform 	coliderSalto;
	private Transform	coliderSaltoT;
	private float 		coliderSaltoYOriginal = 0;
	private float 		coliderSaltoZOriginal = 0;
	private float 		coliderSaltoYOriginalT = 0;
	private float 		coliderSaltoZOriginalT = 0;
	private float		coliderSaltoRelativeZ = 0;
	private float		coliderSaltoRelativeY = 0;
	
	private float		coliderSaltoRelativeZT = 0;
	private float		coliderSaltoRelativeYT = 0;

	public 	float		blocoYPlus			= 0;
	public 	float		blocoZPlus			= 0;
	public 	float		blocoInclinacao		= 0;
	public 	float		blocoYPlus_T		= 0;
	public 	float		blocoZPlus_T		= 0;
	public 	float		blocoInclinacao_T	= 0;
	private	float		saltoAltura			= 3.6f;
	public	float		animacaoTime		= 0;
	
	
	private HorseCldControl	hcd; 
	private float 			normalizedApice			= 0.8f;
	
	private float 			lastZ					= 0;
	private float			deslZ					= 0;
	
	/// <summary>
	/// Children named ColiderSalto and ColiderSaltoT must exist, since their positions are read
	/// right after the lookup.
	/// </summary>
	void Start () {	
		yOriginal = transform.position.y;		
		coliderSalto = transform.FindChild("ColiderSalto");
		coliderSaltoT = transform.FindChild("ColiderSaltoT");
		coliderSaltoYOriginal = coliderSalto.position.y;	
		coliderSaltoZOriginal = coliderSalto.position.z;	
		
		coliderSaltoYOriginalT = coliderSaltoT.position.y;	
		coliderSaltoZOriginalT = coliderSaltoT.position.z;	
				
		animation["jump"].speed = animation["jump"].speed * 1;
		// Once stops the clip at its end, so IsPlaying turns false and Update takes the landing
		// branch.
		animation["jump"].wrapMode = WrapMode.Once;
		
		// Offsets are horse minus collider, so subtracting them from a later horse position keeps
		// the same gap. A horse at y 0 with the collider at y 1.5 stores -1.5, and a horse later
		// at y 2 puts the collider at 3.5.
		coliderSaltoRelativeZ = transform.position.z - coliderSalto.position.z;
		coliderSaltoRelativeY = transform.position.y - coliderSalto.position.y;
		
		coliderSaltoRelativeZT = transform.position.z - coliderSaltoT.position.z;
		coliderSaltoRelativeYT = transform.position.y - coliderSaltoT.position.y;
		
		
		hcd = new HorseCldControl();
		hcd.createData();		
	}
	
	void Update () {	
		Vector3 desl = new Vector3();
		
		if(animation.IsPlaying("jump")) {
			// The table is keyed by normalized time, 0 at the clip's start and 1 at its end.
			CldData cldData = hcd.getCldData(animation["jump"].normalizedTime);
			
			if(cldData!=null) {
				// Table values are added to the position captured in Start, not the current one,
				// so they don't pile up frame after frame; of the rotation only the x euler angle
				// is replaced.
				float yDif = coliderSaltoYOriginal + cldData.y;
				
				Vector3 pos = coliderSalto.position;
				pos.y = yDif;
				coliderSalto.position = pos;
				
				float zDif = coliderSaltoZOriginal + cldData.z;
				pos = coliderSalto.position;
				pos.z = zDif;				
				coliderSalto.position = pos;
				
				Vector3 angles = new Vector3(cldData.xRot,coliderSalto.rotation.eulerAngles.y,coliderSalto.rotation.eulerAngles.z);
				Quaternion quat = coliderSalto.rotation;
				quat.eulerAngles = angles;
				coliderSalto.rotation = quat;
				
				//movendo Lateral
				yDif = coliderSaltoYOriginalT + cldData.y_t;				
				pos = coliderSaltoT.position;
				pos.y = yDif;
				coliderSaltoT.position = pos;
				
				zDif = coliderSaltoZOriginalT + cldData.z_t;
				pos = coliderSaltoT.position;
				pos.z = zDif;				
				coliderSaltoT.position = pos;
							
				angles = new Vector3(cldData.xRot_t, coliderSaltoT.rotation.eulerAngles.y, coliderSaltoT.rotation.eulerAngles.z);
				quat = coliderSaltoT.rotation;
				quat.eulerAngles = angles;
				coliderSaltoT.rotation = quat;
				
				// Returning skips both the forward move and the collider follow step at the end of
				// Update for this frame.
				return;
			}
			
			float deslocamento = 26;
			// Forward speed is in units per second, 26 and then 34 after 32 percent of the clip;
			// deltaTime keeps it independent of frame rate.
			if(animation["jump"].normalizedTime > 0.32f) deslocamento = 34;
			
			desl = transform.forward * Time.deltaTime * deslocamento;
			transform.Translate(desl, Space.World);
			
			// deslocando Collider
			desl = transform.forward * deslZ;
			coliderSalto.transform.Translate(desl);
			
						
			AdjustYJump();
		} else {
			Vector3 pos = transform.position;
			pos.y = yOriginal;
			transform.position = pos;
			
			// deslocando Collider			
			desl = transform.forward * (deslZ * -1);
			coliderSalto.transform.Translate(desl);
			
			// Checking idle first makes the crossfade and the x rotation reset happen once after a
			// jump, not every frame.
			if(!animation.IsPlaying("idle")) {
				animation.CrossFade("idle");
				
				Vector3 angles = new Vector3(0,coliderSalto.rotation.eulerAngles.y,coliderSalto.rotation.eulerAngles.z);
				Quaternion quat = coliderSalto.rotation;
				quat.eulerAngles = angles;
				coliderSalto.rotation = quat;
			
				angles = new Vector3(0, coliderSaltoT.rotation.eulerAngles.y, coliderSaltoT.rotation.eulerAngles.z);
				quat = coliderSaltoT.rotation;
				quat.eulerAngles = angles;
				coliderSaltoT.rotation = quat;
			}
		}
		// ajustar colider em Z
		float zDiff = transform.position.z - coliderSaltoRelativeZ;
		float ydiff = transform.position.y - coliderSaltoRelativeY;
		
		Vector3 posColider = coliderSalto.position;
		posColider.y = ydiff;
		coliderSalto.position = posColider;
		
		// ajustar colider em Z T
		zDiff = transform.position.z - coliderSaltoRelativeZT;
		posColider = coliderSaltoT.position;
		posColider.z = zDiff;
		coliderSaltoT.position = posColider;	

		
		ydiff = transform.position.y - coliderSaltoRelativeYT;
		posColider = coliderSaltoT.position;
		posColider.y = ydiff;
		coliderSaltoT.position = posColider;	
		
	}
	
	void OnGUI() {
		// Screen.width/10 is integer division, so a 1024-wide screen gives x 816 and a 102-pixel
		// square. The IsPlaying check keeps a press during a jump from restarting it.
		if (GUI.Button (new Rect (Screen.width/10*8, Screen.height/10*1, Screen.width/10, Screen.width/10), "Salta")) { 
			
			if(!animation.IsPlaying("jump")) {
				animation.CrossFade("jump");
			}
		}
	}
	
	
	/// <summary>
	/// Height rises linearly to saltoAltura at normalizedApice and falls linearly back by the end.
	/// With 0.8 and 3.6, time 0.4 gives percent 0.5 and yOriginal + 1.8. Time 0.9 gives a fall
	/// fraction of 0.1 / 0.2 = 0.5, so the height is again yOriginal + 1.8, reaching yOriginal at
	/// 1.0.
	/// </summary>
	void AdjustYJump()
	{
		float percent = 0;
		
		if(animation["jump"].normalizedTime <= normalizedApice) {
			percent = animation["jump"].normalizedTime / normalizedApice;
			
			float yDif = yOriginal + (percent * saltoAltura);
			Vector3 pos = transform.position;
			pos.y = yDif;
			transform.position = pos;
			
			print(" saltoAltura:" + saltoAltura + " percent * saltoAltura " + (percent * saltoAltura ) + " transform.position.y " + transform.position.y);
		} else {
			float antesSalto = 1 - normalizedApice;
			float atualSalto = animation["jump"].normalizedTime - normalizedApice;
			
			float percentSalto = atualSalto / antesSalto;
			
			float saltoFim = saltoAltura - (percentSalto * saltoAltura);
			
			float yDif = yOriginal + saltoFim;
			Vector3 pos = transform.position;
			pos.y = yDif;
			transform.position = pos;
		}
		
		
	}
}
