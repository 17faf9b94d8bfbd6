/*
 * Runs one horse through a show-jumping event, steered by the player or by a computer rider that
 * follows waypoints. Each frame, Update eases the computer's push toward pushTarget, turns push
 * into speed, steers by the rate vdt and moves the horse. It also refills stamina, advances any
 * jump through UpdateJump and AdjustYJump, and lets controleProva close a finished run. OnGUI
 * draws the controls and the stamina and speed bars, plus menus that start a run through
 * SetupHorse or SetupHorseAI or simulate runs through Simulate. Progress is shared through
 * GameData.Instance.eventoSel.estado: 0 waits for a run to be picked, 1 is a player run, 2 a
 * computer run and 3 the finished event.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class HorseJump : MonoBehaviour
{
	/// <summary>
	/// Used only as a switch: OnGUI and JumpGUI draw nothing while it is unassigned.
	/// </summary>
	public Texture btnTexture;

	public Texture2D btnTextureJump;

	public GUIStyle elementtransp;

	public Texture2D btnTexture1;

	public Texture2D btnTexture2;

	public Texture btnTexture3;

	public Texture btnTexture4;

	public GUIStyle estiloBarra1;

	public GUIStyle estiloBarra2;

	public GUIStyle estiloBarra3;

	public GUIStyle estiloText;

	/// <summary>
	/// Turn rate in degrees per second around the up axis. Because it is static, every instance
	/// shares it. Update clamps it to ±50 and pulls it back toward zero at 20 per second.
	/// </summary>
	[NonSerialized]
	public static float vdt;

	/// <summary>
	/// Set once the post-event attribute point is spent, which hides the DistribuiAtt panel.
	/// </summary>
	private bool attSelecionado;

	/// <summary>
	/// Set when the last entrant finishes. In tipo 0 events it shows the attribute panel and the
	/// Menu button.
	/// </summary>
	private bool fim;

	/// <summary>
	/// The five button rectangles are built in Awake from the screen size. They serve both as mouse
	/// buttons and as touch hit areas.
	/// </summary>
	private Rect rectPushUp;

	private Rect rectPushDown;

	private Rect rectLeft;

	private Rect rectRight;

	private Rect rectJump;

	/// <summary>
	/// Forward speed in units per second: push × 1.5 on the ground, or a fixed jump speed while
	/// salto is 1.
	/// </summary>
	private float speed;

	/// <summary>
	/// Stamina stays between staminaMin (0.2) and staminaMax (1). The stamina bar maps this range
	/// to its full width.
	/// </summary>
	private float staminaMin = 0.2f;

	private float staminaMax = 1f;

	private float staminaCorrent = 1f;

	/// <summary>
	/// vital, resistencia and impulsao are overwritten at Start and at each run setup from GameData
	/// bases and the horse's attributes.
	/// </summary>
	private float vital = 0.8f;

	private float resistencia = 70f;

	/// <summary>
	/// Requested pace. After Update's clamps it is either 0 or between pushMin (18) and pushMaximo
	/// (42).
	/// </summary>
	private float push;

	/// <summary>
	/// The horse's jumping attribute. It raises jump height in Jump and the computer's pace in
	/// SetRndPush.
	/// </summary>
	private float impulsao;

	private float vdtAcc;

	/// <summary>
	/// 1 means touch devices steer by accelerometer tilt; 0 shows left and right touch buttons
	/// instead. Start sets it to 1.
	/// </summary>
	private int usaACC;

	private HorseData cavalo;

	private Vector3 direction;

	/// <summary>
	/// 1 while a jump is under way, 0 otherwise. It blocks pace changes, manual turning and gait
	/// animations.
	/// </summary>
	private float salto;

	private float timeStamp;

	private float timeStamp2;

	private bool buttonFlag;

	private Transform armature;

	private float armatureY;

	private float maxY;

	private float maxYTimeChange;

	private Transform sdw;

	private float sdwY;

	/// <summary>
	/// Lowest nonzero pace. Any push between 0 and 18 is raised to 18.
	/// </summary>
	private float pushMin = 18f;

	/// <summary>
	/// Fixed speed for the later part of the jump clip; pushMinOnJump (22) is the speed just after
	/// take-off.
	/// </summary>
	private float pushMaxJump = 32f;

	private float pushMinOnJump = 22f;

	/// <summary>
	/// A jump can start only at push 20 or above.
	/// </summary>
	private float pushMinForJump = 20f;

	/// <summary>
	/// Computer pace after a fault, the low end of its random pace, and the player's starting pace.
	/// </summary>
	private float pushMinAI = 30f;

	public float pushMaximo = 42f;

	public bool perdeVelocidadeNoSalto = true;

	/// <summary>
	/// Camera follower that AdjustYJump lowers and pulls back during a jump. camheight and camDist
	/// hold the values restored when the jump ends.
	/// </summary>
	protected SmoothFollow smoothFollowCam;

	protected float camheight;

	protected float camDist;

	/// <summary>
	/// Ground height of the horse. Update never lets the horse sit below it.
	/// </summary>
	private float yOriginal;

	/// <summary>
	/// Two jump colliders whose height, tilt and forward offset follow samples from hcd while the
	/// jump clip plays.
	/// </summary>
	private Transform coliderSalto;

	private Transform coliderSaltoT;

	/// <summary>
	/// Vertical gap between the horse and each collider at Start. UpdateJump keeps that gap as the
	/// horse rises.
	/// </summary>
	private float coliderSaltoRelativeY;

	private float coliderSaltoRelativeYT;

	/// <summary>
	/// Peak height added to yOriginal at the apex; Jump computes it anew for every jump.
	/// </summary>
	private float saltoAltura = 4.4f;

	public float animacaoTime;

	public float blocoYPlus;

	public float blocoZPlus;

	public float blocoInclinacao;

	public float blocoYPlus_T;

	public float blocoZPlus_T;

	public float blocoInclinacao_T;

	/// <summary>
	/// Lookup of collider pose by the jump clip's normalized time.
	/// </summary>
	private HorseCldControl hcd;

	/// <summary>
	/// Fraction of the jump clip at which the horse reaches peak height.
	/// </summary>
	private float normalizedApice = 0.61f;

	private float normalizedFim = 0.81f;

	private float speedJump;

	/// <summary>
	/// lastZ holds the previous sampled collider z; deslZ is this frame's change, applied as a
	/// forward move.
	/// </summary>
	private float lastZ;

	private float deslZ;

	private float lastZT;

	private float deslZT;

	private Transform GalopeGameObject;

	private Transform TroteGameObject;

	private Transform AplausosObject;

	private Transform AplausosObject2;

	/// <summary>
	/// Start pose, restored at the start of every run.
	/// </summary>
	private Vector3 posOriginal;

	private Quaternion rotOriginal;

	private Camera camPrincipal;

	private Camera camAI;

	private GameObject waypointContainer;

	/// <summary>
	/// Ordered route for auto-steering. It holds every child transform of the "Waypoints" object
	/// except the container itself.
	/// </summary>
	private Array waypoints;

	private Vector3 targetPoint;

	private int currentWaypoint;

	/// <summary>
	/// Time.time at which the computer rider jumps. It is set 10000 s ahead when no jump is
	/// pending.
	/// </summary>
	private float timeToJump;

	/// <summary>
	/// Rest local positions of the colliders, restored when a jump ends.
	/// </summary>
	private Vector3 localBlocoPos;

	private Vector3 localBlocoPosT;

	private float alturaBase = 0.5f;

	private float impulsaoBase = 75f;

	private float impulsaoFator = 0.08f;

	/// <summary>
	/// Stamina cost per jump is staminaPerdaFator / resistencia; recovery is divided by
	/// staminaRecuperaFator × push.
	/// </summary>
	private float staminaPerdaFator = 5f;

	private float staminaRecuperaFator = 60f;

	/// <summary>
	/// Random part of the jump height, then reused for the random part of the stamina cost.
	/// </summary>
	private float sorte;

	private float saltoVariavel;

	/// <summary>
	/// Pace the computer rider eases push toward.
	/// </summary>
	private float pushTarget;

	/// <summary>
	/// Time after which a finished run hands over to the next entrant or ends the event.
	/// </summary>
	private float timeToNextHorse = 9999f;

	private bool AIisPlaying;

	/// <summary>
	/// Set when the waypoint that scheduled the jump is marked duplo; it adds 0.3 to the computer's
	/// jump height.
	/// </summary>
	private bool nextIsDuplo;

	/// <summary>
	/// Fault count already answered by the computer slowing down, so each new fault triggers only
	/// one slowdown.
	/// </summary>
	private int lastnumFaults;

	public GUISkin customSkin;

	public GUISkin customSkin24;

	public GUISkin customSkin32;

	/// <summary>
	/// True while the Play / Only watch choice is shown in tipo 1 events.
	/// </summary>
	private bool submenuPlayer;

	/// <summary>
	/// When true, the horse steers itself by waypoints and manual turning is ignored.
	/// </summary>
	private bool autoDirection;

	public virtual void Awake()
	{
		useGUILayout = false;
		// Screen.width / 10 is integer division before the float factor. At width 1024 that is 102
		// × 7.9 = 805.8. Button sizes use the width twice so the buttons stay square.
		rectJump = new Rect(Screen.width / 10 * 7.9f, Screen.height / 10 * 6f, Screen.width / 10 * 2, Screen.width / 10 * 2);
		rectPushUp = new Rect(Screen.width / 10 * 0.1f, Screen.height / 10 * 4.5f, Screen.width / 10 * 1.4f, Screen.width / 10 * 1.4f);
		rectPushDown = new Rect(Screen.width / 10 * 0.1f, Screen.height / 10 * 7f, Screen.width / 10 * 1.4f, Screen.width / 10 * 1.4f);
		rectLeft = new Rect(Screen.width / 10 * 7.9f, Screen.height / 10 * 3f, Screen.width / 10 * 2, Screen.width / 10 * 2);
		rectRight = new Rect(Screen.width / 10 * 7.9f, Screen.height / 10 * 5f, Screen.width / 10 * 2, Screen.width / 10 * 2);
		attSelecionado = false;
		fim = false;
		camPrincipal = Camera.mainCamera;
		// camAI stays null if there is no "lateralcam" object; the setup methods check for that
		// before switching cameras.
		GameObject camObject = GameObject.Find("lateralcam");
		if (camObject != null)
		{
			Transform camTransform = camObject.transform;
			if (camTransform != null)
			{
				camAI = camTransform.camera;
			}
		}
		// GetWaypoints reads this object's children, so the scene needs an object named
		// "Waypoints".
		waypointContainer = GameObject.Find("Waypoints");
		GetWaypoints();
		SetShader();
	}

	public virtual void Start()
	{
		GalopeGameObject = base.transform.FindChild("GalopeGameObject");
		TroteGameObject = base.transform.FindChild("TroteGameObject");
		GameObject applause = GameObject.Find("ApplauseOBJ");
		if (applause != null)
		{
			AplausosObject = applause.transform;
		}
		applause = GameObject.Find("ApplauseOBJ2");
		if (applause != null)
		{
			AplausosObject2 = applause.transform;
		}
		// Turns on accelerometer steering for touch devices.
		usaACC = 1;
		vital = GameData.Instance.vitalidadeBase;
		resistencia = GameData.Instance.resistenciaBase;
		impulsao = GameData.Instance.pushMaxBase;
		yOriginal = base.transform.position.y;
		coliderSalto = base.transform.FindChild("ColiderSalto");
		// Recorded before any jump moves the collider, so UpdateJump can restore it afterwards.
		localBlocoPos = coliderSalto.localPosition;
		armature = base.transform.FindChild("Armature");
		armatureY = armature.position.y;
		sdw = base.transform.FindChild("SDW");
		sdwY = sdw.transform.position.y;
		base.animation.CrossFade("idle");
		if (saltoAltura == 0f)
		{
			saltoAltura = 5.5f;
		}
		blocoInclinacao = 45f;
		if (Camera.mainCamera != null)
		{
			GameObject mainCamera = GameObject.Find("Main Camera");
			smoothFollowCam = (SmoothFollow)mainCamera.GetComponent(typeof(SmoothFollow));
			camheight = smoothFollowCam.height;
			camDist = smoothFollowCam.distance;
		}
		yOriginal = base.transform.position.y;
		coliderSalto = base.transform.FindChild("ColiderSalto");
		coliderSaltoT = base.transform.FindChild("ColiderSaltoT");
		localBlocoPosT = coliderSaltoT.localPosition;
		// ClampForever keeps the clip playing at its last frame with normalizedTime growing past
		// 1. UpdateJump relies on that to detect the end of a jump.
		base.animation["jump"].speed = base.animation["jump"].speed * 1.1f;
		base.animation["jump"].wrapMode = WrapMode.ClampForever;
		// Offsets are taken at rest, before any jump.
		coliderSaltoRelativeY = base.transform.position.y - coliderSalto.position.y;
		coliderSaltoRelativeYT = base.transform.position.y - coliderSaltoT.position.y;
		hcd = new HorseCldControl();
		hcd.createData();
		// Reset pose used by both setup methods.
		posOriginal = base.transform.position;
		rotOriginal = base.transform.rotation;
		// Shows the player's horse and uniform before any run is chosen.
		SetTexturePlayer();
		SetShadowMode();
	}

	private void SetShadowMode()
	{
		if (sdw != null)
		{
			sdw.renderer.enabled = true;
		}
	}

	public virtual void GetWaypoints()
	{
		// GetComponentsInChildren also returns the container's own transform, which the loop
		// skips.
		Array possibleWaypoints = new Array(this.waypointContainer.GetComponentsInChildren(typeof(Transform)));
		waypoints = new Array();
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(possibleWaypoints);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			Transform waypoint = ((current as Transform) ?? ((Transform)RuntimeServices.Coerce(current, typeof(Transform))));
			if (waypoint != this.waypointContainer.transform)
			{
				// Assigning at index length appends to the growing Array.
				waypoints[waypoints.length] = waypoint;
				UnityRuntimeServices.Update(enumerator, waypoint);
			}
		}
	}

	public virtual void GetWayPointPosition()
	{
		// currentWaypoint must be a valid index; NavigateTowardsWaypoint wraps it to 0 at the end
		// of the list.
		Transform thisWaypoint = waypoints[currentWaypoint] as Transform;
		targetPoint = new Vector3(thisWaypoint.position.x, thisWaypoint.position.y, thisWaypoint.position.z);
	}

	public virtual void NavigateTowardsWaypoint()
	{
		Quaternion newRot = Quaternion.LookRotation(targetPoint - base.transform.position, Vector3.up);
		float distance = Vector3.Distance(targetPoint, base.transform.position);
		// The horse turns only while farther than 34 units, so the last stretch toward a waypoint
		// is straight.
		if (!(distance <= 34f))
		{
			base.transform.rotation = Quaternion.Slerp(base.transform.rotation, newRot, Time.deltaTime * 2f);
		}
		// Within 30 units the waypoint counts as reached, and the next one is targeted.
		if (distance < 30f)
		{
			Transform waypoint = waypoints[currentWaypoint] as Transform;
			if (waypoint != null)
			{
				WayPointComp wayPointComp = waypoint.GetComponent(typeof(WayPointComp)) as WayPointComp;
				if (wayPointComp != null && wayPointComp.enabled && wayPointComp.salto)
				{
					// Delay falls with pace. For distance 30 and push 30 it is 5 to about 5.77,
					// divided by 30, so about 0.17 to 0.19 s.
					float jumpDelay = UnityEngine.Random.Range(distance / 6f, distance / 5.2f) / push;
					timeToJump = Time.time + jumpDelay;
					nextIsDuplo = wayPointComp.duplo;
				}
			}
			currentWaypoint++;
			// After the last waypoint the route restarts and pushTarget 0 brings the computer
			// horse to a stop.
			if (currentWaypoint >= waypoints.length)
			{
				currentWaypoint = 0;
				pushTarget = 0f;
			}
			GetWayPointPosition();
		}
	}

	public virtual void Update()
	{
		if (Time.frameCount % 30 == 0)
		{
			GC.Collect();
		}
		// Before any entrant has finished, nothing moves while the menu waits for a choice.
		if (GameData.Instance.eventoSel.estado == 0 && GameData.Instance.eventoSel.cavalosEnd < 1)
		{
			return;
		}
		if (AIisPlaying)
		{
			// Closes a deltaTime share of the gap each frame. With push 30, target 40 and dt 0.02,
			// push becomes 30.2.
			push += (pushTarget - push) * Time.deltaTime;
		}
		// Leaves 0 alone and raises values between 0 and 18 to pushMin.
		if (!(push <= 0f) && !(push >= pushMin))
		{
			push = pushMin;
		}
		// With push 30 the speed is 45, above 30, so the gallop animation plays.
		speed = push * 1.5f;
		if (salto == 1f)
		{
			// During a jump, speed ignores push: pushMinOnJump (22) on take-off, then pushMaxJump (32)
			// after 32% of the clip.
			speedJump = pushMinOnJump;
			if (!(base.animation["jump"].normalizedTime <= 0.32f))
			{
				speedJump = pushMaxJump;
			}
			speed = speedJump;
		}
		else if (Input.multiTouchEnabled && usaACC == 1)
		{
			// Tilt sets the turn rate directly. acceleration.y of −0.5 gives −30 degrees per
			// second.
			vdtAcc = 60f * Input.acceleration.y;
			vdt = vdtAcc;
		}
		// onLimite is set elsewhere; here it stops the horse and is cleared so it acts once.
		if (cavalo != null && cavalo.onLimite)
		{
			push = 0f;
			speed = 0f;
			cavalo.onLimite = false;
		}
		direction = base.transform.forward * Time.deltaTime * speed;
		// No manual turning during a computer run (estado 2) or while auto-steering.
		if (GameData.Instance.eventoSel.estado != 2 && !autoDirection)
		{
			base.transform.RotateAround(base.transform.position, Vector3.up, vdt * Time.deltaTime);
		}
		if (AIisPlaying)
		{
			NavigateTowardsWaypoint();
			// Once a new fault is at least 0.2 s old, the computer slows to pushMinAI and
			// remembers the count.
			if (cavalo.faults != lastnumFaults && !(Time.time <= cavalo.timeLastFault + 0.2f))
			{
				pushTarget = pushMinAI;
				lastnumFaults = cavalo.faults;
			}
			// At pushMinAI, once stamina is above 0.75, a new random pace is chosen.
			if (push == pushMinAI && !(staminaCorrent <= 0.75f))
			{
				SetRndPush();
			}
		}
		else if (autoDirection)
		{
			NavigateTowardsWaypoint();
		}
		base.transform.Translate(direction, Space.World);
		// The run timer starts on the first frame the horse moves.
		if (cavalo != null && !cavalo.initEvent && !(speed <= 0f))
		{
			cavalo.initEvent = true;
			cavalo.startTimer = Time.time;
		}
		// vdt moves toward zero at 20 per second and stops at zero rather than crossing it. With
		// dt 0.02, −10 becomes −9.6.
		if (!(vdt >= 0f))
		{
			vdt += 20f * Time.deltaTime;
			if (!(vdt <= 0f))
			{
				vdt = 0f;
			}
		}
		if (!(vdt <= 0f))
		{
			vdt -= 20f * Time.deltaTime;
			if (!(vdt >= 0f))
			{
				vdt = 0f;
			}
		}
		// Recovery falls as pace rises. With vital 0.8, push 30 and dt 0.02 it adds 4 / 1800 ×
		// 0.12 ≈ 0.00027.
		staminaCorrent += vital * 5f / (staminaRecuperaFator * push) * (Time.deltaTime * 6f);
		if (!(vdt < 50f))
		{
			vdt = 50f;
		}
		if (!(vdt > -50f))
		{
			vdt = -50f;
		}
		if (!(push <= pushMaximo))
		{
			push = pushMaximo;
		}
		if (!(push > 0f))
		{
			push = 0f;
		}
		if (!(staminaCorrent <= staminaMax))
		{
			staminaCorrent = staminaMax;
		}
		if (!(staminaCorrent >= staminaMin))
		{
			staminaCorrent = staminaMin;
		}
		// Runs after the clamps, so jump logic sees bounded push and stamina.
		UpdateJump();
		// Gait follows speed: 0 idles, up to 30 trots, above 30 runs. At speed 45 the run clip
		// plays at 45 / 30 × 0.9 = 1.35.
		if (salto == 0f)
		{
			if (speed == 0f)
			{
				base.animation["idle"].speed = 1f;
				base.animation.CrossFade("idle");
				StopSound(GalopeGameObject);
				StopSound(TroteGameObject);
			}
			else if (!(speed > 30f) && salto == 0f)
			{
				base.animation["trot"].speed = 1f;
				base.animation.CrossFade("trot");
				StopSound(GalopeGameObject);
				PlaySound(TroteGameObject);
			}
			else if (!(speed <= 30f) && salto == 0f)
			{
				base.animation["run"].speed = speed / 30f * 0.9f;
				base.animation.CrossFade("run", 0.2f);
				StopSound(TroteGameObject);
				PlaySound(GalopeGameObject);
			}
		}
		else
		{
			StopSound(GalopeGameObject);
			StopSound(TroteGameObject);
		}
		controleProva(false);
		// Keeps the horse from ending a frame below its ground height.
		if (!(base.transform.position.y >= yOriginal))
		{
			Vector3 position = base.transform.position;
			position.y = yOriginal;
			base.transform.position = position;
		}
	}

	private void controleProva(bool aSimulacao)
	{
		if (cavalo == null)
		{
			return;
		}
		if (!cavalo.initEvent)
		{
			return;
		}
		if (GameData.Instance.eventoSel.estado == 0)
		{
			return;
		}
		if (GameData.Instance.eventoSel.estado == 3)
		{
			return;
		}
		// A run is over once the horse's obstacle count matches the event's total.
		if (cavalo.obstaculos == GameData.Instance.eventoSel.numObstaculos)
		{
			if (!cavalo.completeEvent)
			{
				if (!aSimulacao)
				{
					// Fewer than 2 faults plays the first applause, otherwise the second.
					if (cavalo.faults < 2)
					{
						PlaySound(AplausosObject);
					}
					else
					{
						PlaySound(AplausosObject2);
					}
				}
				cavalo.completeEvent = true;
				// cavalosEnd counts finished entrants; the check below compares it with
				// participantes.
				GameData.Instance.eventoSel.cavalosEnd = GameData.Instance.eventoSel.cavalosEnd + 1;
				if (aSimulacao)
				{
					// A time already past lets the hand-over below run in this same call for a
					// simulated run.
					timeToNextHorse = Time.time - 1f;
				}
				else
				{
					timeToNextHorse = Time.time + 2.5f;
				}
				if (AIisPlaying)
				{
					pushTarget = pushMin;
				}
				submenuPlayer = false;
				autoDirection = false;
				if (GameData.Instance.eventoSel.tipo == 0)
				{
					push = 0f;
				}
			}
			// After the delay, the event ends if every participant has finished; otherwise it
			// returns to estado 0 for the next pick.
			if (!(Time.time <= timeToNextHorse))
			{
				if (GameData.Instance.eventoSel.cavalosEnd == GameData.Instance.eventoSel.participantes)
				{
					GameData.Instance.eventoSel.estado = 3;
					GameData.Instance.eventoSel.EndJump();
					fim = true;
				}
				else
				{
					GameData.Instance.eventoSel.estado = 0;
				}
				base.animation.CrossFade("idle");
			}
		}
		else
		{
			// Elapsed run time, updated each frame until the run is complete.
			cavalo.totalSeconds = Time.time - cavalo.startTimer;
		}
	}

	public virtual void OnGUI()
	{
		if (!(btnTexture != null))
		{
			return;
		}
		// Picks the skin sized for the device's screen density.
		if (GameData.Instance.isIpad3)
		{
			GUI.skin = customSkin32;
		}
		else if (GameData.Instance.isRetina)
		{
			GUI.skin = customSkin24;
		}
		else
		{
			GUI.skin = customSkin;
		}
		ButtonsGUI();
		MenuGUI();
		MarcadoresGUI();
	}

	private void ButtonsGUI()
	{
		// No rider input during a computer run.
		if (GameData.Instance.eventoSel.estado == 2)
		{
			return;
		}
		float axis;
		if (!Input.multiTouchEnabled)
		{
			// RepeatButton reports true on every frame it is held, so holding it retries the jump
			// each frame until a jump's conditions are met.
			if (GUI.RepeatButton(rectJump, btnTextureJump, elementtransp) && GameData.Instance.eventoSel.estado == 1 && salto == 0f && !(push < pushMinForJump))
			{
				Jump(false);
			}
			if (GUI.RepeatButton(rectPushUp, btnTexture1, elementtransp) && salto == 0f)
			{
				// Pace rises 10 per second while held; one second raises push from 30 to 40.
				push += 10f * Time.deltaTime;
			}
			if (GUI.RepeatButton(rectPushDown, btnTexture2, elementtransp) && salto == 0f)
			{
				push -= 10f * Time.deltaTime;
				// Slowing below pushMin stops the horse completely.
				if (!(push >= pushMin))
				{
					push = 0f;
				}
			}
			axis = Input.GetAxis("Horizontal");
			if (!(axis <= 0f))
			{
				TurnRight(35f);
			}
			else if (!(axis >= 0f))
			{
				TurnLeft(35f);
			}
			axis = Input.GetAxis("Vertical");
			if (!(axis <= 0f))
			{
				if (salto == 0f)
				{
					push += 10f * Time.deltaTime;
				}
			}
			else if (!(axis >= 0f) && salto == 0f)
			{
				push -= 10f * Time.deltaTime;
				if (!(push >= pushMin))
				{
					push = 0f;
				}
			}
			if (Input.GetButtonDown("Jump") && GameData.Instance.eventoSel.estado == 1 && salto == 0f && !(push < pushMinForJump))
			{
				Jump(false);
			}
		}
		else
		{
			GUI.DrawTexture(rectJump, btnTextureJump, ScaleMode.StretchToFill, true);
			GUI.DrawTexture(rectPushUp, btnTexture1, ScaleMode.StretchToFill, true);
			GUI.DrawTexture(rectPushDown, btnTexture2, ScaleMode.StretchToFill, true);
			if (usaACC == 0)
			{
				GUI.RepeatButton(rectLeft, btnTexture3, elementtransp);
				GUI.RepeatButton(rectRight, btnTexture4, elementtransp);
			}
			Vector2 flippedTouch;
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				// Touch positions use a bottom-left origin while GUI rectangles use top-left, so
				// both forms are tested. At height 768, touch y 100 also tests y 668.
				flippedTouch = new Vector2(touches[i].position.x, Screen.height - touches[i].position.y);
				if ((rectJump.Contains(touches[i].position) || rectJump.Contains(flippedTouch)) && GameData.Instance.eventoSel.estado == 1 && salto == 0f && !(push < pushMinForJump))
				{
					Jump(false);
				}
				if (rectPushUp.Contains(touches[i].position) || rectPushUp.Contains(flippedTouch))
				{
					push += 10f * Time.deltaTime;
				}
				if (rectPushDown.Contains(touches[i].position) || rectPushDown.Contains(flippedTouch))
				{
					push -= 10f * Time.deltaTime;
				}
				if (usaACC == 0)
				{
					if (rectLeft.Contains(touches[i].position) || rectLeft.Contains(flippedTouch))
					{
						TurnLeft(70f);
					}
					if (rectRight.Contains(touches[i].position) || rectRight.Contains(flippedTouch))
					{
						TurnRight(70f);
					}
				}
			}
		}
	}

	private void TurnLeft(float aFator)
	{
		// Ignored while auto-steering or in the air. The added rate fades in Update once input
		// stops.
		if (!autoDirection && salto == 0f)
		{
			vdt -= aFator * Time.deltaTime;
		}
	}

	private void TurnRight(float aFator)
	{
		if (!autoDirection && salto == 0f)
		{
			vdt += aFator * Time.deltaTime;
		}
	}

	public virtual void UpdateJump()
	{
		Vector3 desl;
		Quaternion rotation;
		// Colliders are dropped to y 0 and then raised by the horse's offset below. Outside a jump
		// this returns them to their rest height.
		Vector3 position = coliderSalto.position;
		position.y = 0f;
		coliderSalto.position = position;
		position = coliderSaltoT.position;
		position.y = 0f;
		coliderSaltoT.position = position;
		if (base.animation.IsPlaying("jump"))
		{
			// normalizedTime reaches 1 only at the clip's end, because the clip is set to
			// ClampForever.
			if (!(base.animation["jump"].normalizedTime >= 1f))
			{
				// If no sample is returned, deslZ and deslZT keep the previous frame's values and
				// are applied again.
				CldData cldData = hcd.getCldData(base.animation["jump"].normalizedTime);
				if (cldData != null)
				{
					position = coliderSalto.position;
					position.y = cldData.y;
					coliderSalto.position = position;
					rotation = coliderSalto.rotation;
					rotation.eulerAngles = new Vector3(cldData.xRot, coliderSalto.rotation.eulerAngles.y, coliderSalto.rotation.eulerAngles.z);
					coliderSalto.rotation = rotation;
					position = coliderSaltoT.position;
					position.y = cldData.y_t;
					coliderSaltoT.position = position;
					rotation = coliderSaltoT.rotation;
					rotation.eulerAngles = new Vector3(cldData.xRot_t, coliderSaltoT.rotation.eulerAngles.y, coliderSaltoT.rotation.eulerAngles.z);
					coliderSaltoT.rotation = rotation;
					// Samples give absolute z along the jump; the difference from the last sample
					// is the forward step for this frame.
					deslZ = cldData.z - lastZ;
					lastZ = cldData.z;
					deslZT = cldData.z_t - lastZT;
					lastZT = cldData.z_t;
				}
				AdjustYJump();
				desl = base.transform.forward * deslZ;
				coliderSalto.transform.Translate(desl, Space.World);
				desl = base.transform.forward * deslZT;
				coliderSaltoT.transform.Translate(desl, Space.World);
			}
			else
			{
				// Jump end: restores ground height, camera, collider tilt and rest positions, and
				// clears z tracking for the next jump.
				salto = 0f;
				cavalo.saltoEstado = 0;
				position = base.transform.position;
				position.y = yOriginal;
				base.transform.position = position;
				smoothFollowCam.height = camheight;
				smoothFollowCam.distance = camDist;
				rotation = coliderSalto.rotation;
				rotation.eulerAngles = new Vector3(0f, coliderSalto.rotation.eulerAngles.y, coliderSalto.rotation.eulerAngles.z);
				coliderSalto.rotation = rotation;
				rotation = coliderSaltoT.rotation;
				rotation.eulerAngles = new Vector3(0f, coliderSaltoT.rotation.eulerAngles.y, coliderSaltoT.rotation.eulerAngles.z);
				coliderSaltoT.rotation = rotation;
				coliderSalto.localPosition = localBlocoPos;
				coliderSaltoT.localPosition = localBlocoPosT;
				lastZ = 0f;
				lastZT = 0f;
			}
		}
		// Collider y becomes horse y minus its rest gap plus the sampled height, which is 0
		// outside a jump.
		float ydiff = base.transform.position.y - coliderSaltoRelativeY;
		position = coliderSalto.position;
		position.y = ydiff + coliderSalto.position.y;
		coliderSalto.position = position;
		ydiff = base.transform.position.y - coliderSaltoRelativeYT;
		position = coliderSaltoT.position;
		position.y = ydiff + coliderSaltoT.position.y;
		coliderSaltoT.position = position;
		// In a computer run, the jump fires once the time scheduled by NavigateTowardsWaypoint
		// arrives.
		if (GameData.Instance.eventoSel.estado == 2 && !(Time.time < timeToJump))
		{
			Jump(true);
		}
	}

	private void AdjustYJump()
	{
		float percent = 0;
		float antesSalto = 0;
		float atualSalto = 0;
		float percentSalto = 0;
		float saltoFim = 0;
		float camDistSalto = 4f;
		// The shadow stays at ground height while the horse rises.
		Vector3 position = sdw.transform.position;
		position.y = sdwY;
		sdw.transform.position = position;
		if (!(base.animation["jump"].normalizedTime > normalizedApice))
		{
			// Rising phase. At t 0.305 and saltoAltura 4, percent is 0.5 and the horse is 2 above
			// ground. The camera follows by lowering its height by the same amount and pulling
			// back 4 × t.
			percent = base.animation["jump"].normalizedTime / normalizedApice;
			position = base.transform.position;
			position.y = yOriginal + percent * saltoAltura;
			base.transform.position = position;
			smoothFollowCam.height = camheight - percent * saltoAltura;
			smoothFollowCam.distance = camDist + camDistSalto * base.animation["jump"].normalizedTime;
			return;
		}
		antesSalto = 1f - normalizedApice;
		atualSalto = base.animation["jump"].normalizedTime - normalizedApice;
		// Falling phase. At t 0.805, percentSalto is (0.805 − 0.61) / 0.39 = 0.5, so the horse is
		// at half the peak height and the camera closes in as t nears 1.
		percentSalto = atualSalto / antesSalto;
		saltoFim = saltoAltura - percentSalto * saltoAltura;
		position = base.transform.position;
		position.y = yOriginal + saltoFim;
		base.transform.position = position;
		smoothFollowCam.height = camheight - saltoFim;
		smoothFollowCam.distance = camDist + camDistSalto * (1f - base.animation["jump"].normalizedTime);
	}

	private void MarcadoresGUI()
	{
		float barraWidth = Screen.width / 10 * 3.5f;
		float barraHeight = Screen.height / 10 * 0.7f;
		float barraValue = 0;
		GUI.BeginGroup(new Rect(Screen.width / 10 * 6.4f, Screen.height / 10 * 0.1f, barraWidth, barraHeight));
		GUI.Box(new Rect(0, 0, barraWidth / 10f * 10f, barraHeight), string.Empty);
		GUI.Label(new Rect(0, 0, barraWidth / 10f * 4f, barraHeight), "Stamina");
		barraValue = barraWidth / 10f * 6f;
		GUI.Box(new Rect(barraWidth / 10f * 4f, 0, barraValue, barraHeight), string.Empty);
		float staminaFaixa = staminaMax - staminaMin;
		float staminaAtual = staminaCorrent - staminaMin;
		// The fill covers the stamina range above staminaMin. Stamina 0.6 fills (0.4 / 0.8) = half
		// of the 60% track.
		GUI.Box(new Rect(barraWidth / 10f * 4f, 0, staminaAtual / staminaFaixa * barraValue, barraHeight), string.Empty, estiloBarra1);
		GUI.EndGroup();
		GUI.BeginGroup(new Rect(Screen.width / 10 * 6.4f, Screen.height / 10 * 0.9f, barraWidth, barraHeight));
		GUI.Box(new Rect(0, 0, barraWidth / 10f * 10f, barraHeight), string.Empty);
		GUI.Label(new Rect(0, 0, barraWidth / 10f * 4f, barraHeight), "Speed");
		barraValue = barraWidth / 10f * 6f;
		GUI.Box(new Rect(barraWidth / 10f * 4f, 0, barraValue, barraHeight), string.Empty);
		// Fill is push / pushMaximo; push 21 fills half the track.
		GUI.Box(new Rect(barraWidth / 10f * 4f, 0, push / pushMaximo * barraValue, barraHeight), string.Empty, estiloBarra1);
		GUI.EndGroup();
		if (cavalo != null)
		{
			GUI.contentColor = Color.white;
			GUI.Box(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width / 10 * 2.9f, Screen.height / 10 * 0.7f), cavalo.nome);
			GUI.contentColor = Color.white;
			GUI.Box(new Rect(Screen.width * 0.01f, Screen.height * 0.08f, Screen.width / 10 * 2.9f, Screen.height / 10 * 0.7f), "Time: " + GameUtil.secondsToTime(cavalo.totalSeconds));
			GUI.Box(new Rect(Screen.width * 0.01f, Screen.height * 0.15f, Screen.width / 10 * 2.9f, Screen.height / 10 * 0.7f), "Obstacles:" + cavalo.obstaculos + "/" + GameData.Instance.eventoSel.numObstaculos);
			GUI.Box(new Rect(Screen.width * 0.01f, Screen.height * 0.22f, Screen.width / 10 * 2.9f, Screen.height / 10 * 0.7f), "Faults: " + cavalo.faults);
		}
	}

	/// <summary>
	/// estado 0 offers the next run. For tipo 1 this is the first unfinished entrant in list order,
	/// with terminados counting the finished ones before it. That count selects the uniform in
	/// SetupHorseAI.
	/// </summary>
	private void MenuGUI()
	{
		HorseData horseData = null;
		if (GameData.Instance.eventoSel.estado == 0)
		{
			if (GameData.Instance.eventoSel.tipo == 1)
			{
				int terminados = 0;
				if (submenuPlayer)
				{
					if (GUI.Button(new Rect(Screen.width / 10 * 3.5f, Screen.height / 10 * 6.4f, Screen.width / 10 * 3f, Screen.height / 10 * 1f), "Play"))
					{
						autoDirection = true;
						SetupHorse();
					}
					if (GUI.Button(new Rect(Screen.width / 10 * 3.5f, Screen.height / 10 * 8.8f, Screen.width / 10 * 3f, Screen.height / 10 * 1f), "Only watch."))
					{
						// Runs the player's horse under computer control with uniform index 0.
						// SetTexturePlayer then puts the player's uniform back on.
						SetupHorseAI(GameData.Instance.eventoSel.cavaloPlayer, 0);
						SetTexturePlayer();
					}
				}
				else
				{
					IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(GameData.Instance.eventoSel.cavalos);
					while (enumerator.MoveNext())
					{
						object current = enumerator.Current;
						HorseData entrante = ((current as HorseData) ?? ((HorseData)RuntimeServices.Coerce(current, typeof(HorseData))));
						if (entrante.completeEvent)
						{
							terminados++;
							continue;
						}
						horseData = entrante;
						UnityRuntimeServices.Update(enumerator, entrante);
						break;
					}
					if (horseData != null && GUI.Button(new Rect(Screen.width / 10 * 3.55f, Screen.height / 10 * 6.5f, Screen.width / 10 * 2.9f, Screen.height / 10 * 1f), "Watch " + horseData.nome))
					{
						autoDirection = false;
						SetupHorseAI(horseData, terminados);
					}
					// Once the player's run is done, the remaining entrants can be simulated
					// instead of watched.
					if (GameData.Instance.eventoSel.cavaloPlayer.completeEvent)
					{
						if (GUI.Button(new Rect(Screen.width / 10 * 3.55f, Screen.height / 10 * 7.8f, Screen.width / 10 * 2.9f, Screen.height / 10 * 1f), "Skip to results"))
						{
							SkipToResults();
						}
					}
					else if (GUI.Button(new Rect(Screen.width / 10 * 3.55f, Screen.height / 10 * 7.8f, Screen.width / 10 * 2.9f, Screen.height / 10 * 1f), "Play my Turn"))
					{
						submenuPlayer = true;
					}
				}
			}
			else if (GUI.Button(new Rect(Screen.width / 10 * 3.5f, Screen.height / 10 * 6.4f, Screen.width / 10 * 3f, Screen.height / 10 * 1f), "Play"))
			{
				autoDirection = true;
				SetupHorse();
			}
		}
		// Leaving before the event ends costs the entry fee, which is saved before the menu loads.
		if (GameData.Instance.eventoSel.estado != 3)
		{
			Color backgroundColor = GUI.backgroundColor;
			backgroundColor.a = 0.9f;
			GUI.backgroundColor = backgroundColor;
			if (GUI.Button(new Rect(Screen.width / 10 * 3.6f, Screen.height / 10 * 0.1f, Screen.width / 10 * 1.2f, Screen.height / 10 * 0.8f), "Leave"))
			{
				GameData.Instance.userData.playerData.cash -= GameData.Instance.eventoSel.custo;
				GameData.Instance.SaveData();
				Application.LoadLevel("Scene_Menu");
			}
		}
		if (GameData.Instance.eventoSel.estado == 2)
		{
			Color backgroundColor2 = GUI.backgroundColor;
			backgroundColor2.a = 0.9f;
			GUI.backgroundColor = backgroundColor2;
			// During a computer run, its result is simulated and the run is closed at once.
			if (GUI.Button(new Rect(Screen.width / 10 * 4.9f, Screen.height / 10 * 0.1f, Screen.width / 10 * 1.4f, Screen.height / 10 * 0.8f), "Simulate"))
			{
				SkipHorse();
			}
		}
		if (GameData.Instance.eventoSel.estado == 3)
		{
			Color backgroundColor3 = GUI.backgroundColor;
			backgroundColor3.a = 0.9f;
			GUI.backgroundColor = backgroundColor3;
			if (GameData.Instance.eventoSel.tipo == 0)
			{
				if (fim)
				{
					// Drawn every GUI frame; DistribuiAtt hides itself once the point is spent or
					// the attribute cap is reached.
					DistribuiAtt();
					if (GUI.Button(new Rect(Screen.width / 10 * 3.5f, Screen.height * 0.88f, Screen.width / 10 * 3f, Screen.height / 10 * 1f), "Menu"))
					{
						Application.LoadLevel("Scene_Menu");
					}
				}
				else if (GUI.Button(new Rect(Screen.width / 10 * 3.6f, Screen.height / 10 * 0.1f, Screen.width / 10 * 1.2f, Screen.height / 10 * 0.8f), "Leave"))
				{
					Application.LoadLevel("Scene_Menu");
				}
			}
			else if (GUI.Button(new Rect(Screen.width / 10 * 3.5f, Screen.height / 10 * 7.5f, Screen.width / 10 * 2.8f, Screen.height / 10 * 1.1f), "Results"))
			{
				Application.LoadLevel("Scene_Results");
			}
		}
	}

	public virtual void JumpGUI()
	{
		if (GameData.Instance.eventoSel.estado != 1)
		{
			return;
		}
		// Same jump conditions as the on-screen button in ButtonsGUI, but only in a player run.
		if (btnTexture != null && GUI.Button(new Rect(Screen.width / 10 * 8.5f, Screen.height / 10 * 3.2f, Screen.width / 10, Screen.width / 10), btnTextureJump) && salto == 0f && !(push < pushMinForJump))
		{
			Jump(false);
		}
	}

	private void Jump(bool aAI)
	{
		float bonusImpulsao = 0;
		salto = 1f;
		// Clears any pending computer jump so the take-off is not repeated.
		timeToJump = Time.time + 10000f;
		cavalo.saltoEstado = 1;
		base.animation.CrossFade("jump", 0.2f);
		timeStamp = Time.time;
		buttonFlag = true;
		// Random height bonus: computer −0.2 to 0.6, or 0.3 to 0.7 once the current horse has more
		// than 2 faults. The player always gets 0.65 to 0.9.
		sorte = UnityEngine.Random.Range(-0.2f, 0.6f);
		if (GameData.Instance.eventoSel.cavaloCorrente.faults > 2)
		{
			sorte = UnityEngine.Random.Range(0.3f, 0.7f);
		}
		if (!AIisPlaying)
		{
			sorte = UnityEngine.Random.Range(0.65f, 0.9f);
		}
		// With impulsao 80, menorImpulsao 70 and stamina 0.8, the variable part is 1 × 0.8 = 0.8.
		// With sorte 0.7 the height is 2.3 + 0.8 + 0.7 = 3.8.
		bonusImpulsao = (impulsao - GameData.Instance.menorImpulsao) * 0.1f;
		saltoVariavel = bonusImpulsao * staminaCorrent;
		float saltoBase = 2.3f;
		if (cavalo.grupo == 1)
		{
			saltoBase = 2.9f;
		}
		saltoAltura = saltoBase + saltoVariavel + sorte;
		if (aAI && nextIsDuplo)
		{
			saltoAltura = saltoBase + saltoVariavel + sorte + 0.3f;
		}
		sorte = UnityEngine.Random.Range(0.01f, 0.02f);
		// With resistencia 70 the cost is 5 / 70 + 0.01–0.02, about 0.086. Update clamps the
		// result to staminaMin.
		staminaCorrent -= staminaPerdaFator / resistencia + sorte;
		// The integer Range excludes 100, so a fault-free horse has 5 chances in 99 of a plain
		// base-height jump.
		if (GameData.Instance.eventoSel.cavaloCorrente.faults == 0 && UnityEngine.Random.Range(1, 100) < 6)
		{
			saltoAltura = saltoBase;
		}
	}

	public virtual void SetYMax(int aY)
	{
		// Stores a higher value and its time; an equal value leaves the time untouched.
		if (aY >= maxY)
		{
			if (aY != maxY)
			{
				maxY = aY;
				maxYTimeChange = Time.time;
			}
		}
	}

	public virtual void DebugIfJump(string texto)
	{
		if (base.animation.IsPlaying("jump"))
		{
		}
	}

	private void SetupHorseAI(HorseData aHorse, int aIdx)
	{
		vital = GameData.Instance.vitalidadeBase;
		resistencia = GameData.Instance.resistenciaBase;
		impulsao = GameData.Instance.pushMaxBase;
		cavalo = aHorse;
		AIisPlaying = true;
		lastnumFaults = 0;
		// With a null horse, AIisPlaying is still set but no run is started.
		if (cavalo == null)
		{
			return;
		}
		Texture2D texture2D = (Texture2D)Resources.Load("Textures/Cavalos/" + cavalo.textura, typeof(Texture2D));
		if (cavalo.paiId == 0)
		{
			base.transform.FindChild("Cylinder_001").renderer.material.mainTexture = texture2D;
		}
		else
		{
			GameUtil.SetTextureToHorse2(base.transform, cavalo);
		}
		if (base.transform.FindChild("Cylinder_001").renderer.materials.Length > 1)
		{
			// Uniform index is capped at 4, so the sixth and later entrants reuse uniformes[4].
			if (aIdx > 4)
			{
				aIdx = 4;
			}
			int uniforme = RuntimeServices.UnboxInt32(GameData.Instance.eventoSel.uniformes[aIdx]);
			texture2D = (Texture2D)Resources.Load("Textures/Jokeys/jk0" + uniforme, typeof(Texture2D));
			base.transform.FindChild("Cylinder_001").renderer.materials[1].mainTexture = texture2D;
		}
		// Base values are passed with 100 plus the horse's attribute and bonus. A further call
		// with a random factor in [−1, 2) is then added to each.
		vital = GameUtil.GetValorFromPercent(vital, 100 + cavalo.vitalidade + cavalo.vitalidadePlus);
		resistencia = GameUtil.GetValorFromPercent(resistencia, 100 + cavalo.resistencia + cavalo.resistenciaPlus);
		impulsao = GameUtil.GetValorFromPercent(impulsao, 100 + cavalo.push + cavalo.pushPlus);
		float valorFator = UnityEngine.Random.Range(-1f, 2f);
		vital += GameUtil.GetValorFromPercent(vital, valorFator);
		valorFator = UnityEngine.Random.Range(-1f, 2f);
		resistencia += GameUtil.GetValorFromPercent(resistencia, valorFator);
		valorFator = UnityEngine.Random.Range(-1f, 2f);
		impulsao += GameUtil.GetValorFromPercent(impulsao, valorFator);
		cavalo.initEvent = false;
		cavalo.completeEvent = false;
		cavalo.totalSeconds = 0;
		cavalo.startTimer = 0f;
		cavalo.faults = 0;
		cavalo.obstaculos = 0;
		cavalo.saltoEstado = 0;
		cavalo.timeLastFault = 0;
		GameData.Instance.eventoSel.cavaloCorrente = cavalo;
		// estado 2 marks a computer run: manual input is off, and the Simulate button and
		// scheduled jumps are on.
		GameData.Instance.eventoSel.estado = 2;
		GameData.Instance.eventoSel.cavaloCorrente.obstaculos = 0;
		base.transform.position = posOriginal;
		base.transform.rotation = rotOriginal;
		currentWaypoint = 0;
		GetWayPointPosition();
		// No jump is scheduled until a waypoint marked salto is reached.
		timeToJump = Time.time + 10000f;
		// Watching switches to the lateral camera; SetupHorse switches back.
		if (camAI != null)
		{
			camAI.enabled = true;
		}
		if (camPrincipal != null)
		{
			camPrincipal.enabled = false;
		}
		SetRndPush();
		staminaCorrent = 1f;
	}

	private void SetRndPush()
	{
		// With vital 0.8, resistencia 70 and impulsao 75, the score is 225 / 50 = 4.5. The target
		// becomes 34.5 to 40.2, and Update caps push at pushMaximo.
		float score = vital * 100f + resistencia + impulsao;
		score /= 50f;
		pushTarget = score + UnityEngine.Random.Range(pushMinAI, pushMaximo - pushMaximo * 0.15f);
	}

	private void SetupHorse()
	{
		vital = GameData.Instance.vitalidadeBase;
		resistencia = GameData.Instance.resistenciaBase;
		impulsao = GameData.Instance.pushMaxBase;
		lastnumFaults = 0;
		AIisPlaying = false;
		cavalo = GameData.Instance.eventoSel.cavaloPlayer;
		if (cavalo == null)
		{
			return;
		}
		Texture2D texture2D = (Texture2D)Resources.Load("Textures/Cavalos/" + cavalo.textura, typeof(Texture2D));
		if (cavalo.paiId == 0)
		{
			base.transform.FindChild("Cylinder_001").renderer.material.mainTexture = texture2D;
		}
		else
		{
			GameUtil.SetTextureToHorse2(base.transform, cavalo);
		}
		if (base.transform.FindChild("Cylinder_001").renderer.materials.Length > 1)
		{
			int uniforme = GameData.Instance.userData.playerData.uniforme;
			texture2D = (Texture2D)Resources.Load("Textures/Jokeys/jk0" + uniforme, typeof(Texture2D));
			base.transform.FindChild("Cylinder_001").renderer.materials[1].mainTexture = texture2D;
		}
		vital = GameUtil.GetValorFromPercent(vital, 100 + cavalo.vitalidade + cavalo.vitalidadePlus);
		resistencia = GameUtil.GetValorFromPercent(resistencia, 100 + cavalo.resistencia + cavalo.resistenciaPlus);
		impulsao = GameUtil.GetValorFromPercent(impulsao, 100 + cavalo.push + cavalo.pushPlus);
		// The player's random nudge spans [−2, 2), wider than the computer's.
		float valorFator = UnityEngine.Random.Range(-2f, 2f);
		vital += GameUtil.GetValorFromPercent(vital, valorFator);
		valorFator = UnityEngine.Random.Range(-2f, 2f);
		resistencia += GameUtil.GetValorFromPercent(resistencia, valorFator);
		valorFator = UnityEngine.Random.Range(-2f, 2f);
		impulsao += GameUtil.GetValorFromPercent(impulsao, valorFator);
		cavalo.initEvent = false;
		cavalo.completeEvent = false;
		cavalo.totalSeconds = 0;
		cavalo.startTimer = 0f;
		cavalo.faults = 0;
		cavalo.obstaculos = 0;
		cavalo.saltoEstado = 0;
		cavalo.timeLastFault = 0;
		GameData.Instance.eventoSel.cavaloCorrente = cavalo;
		// estado 1 marks a player run, enabling jump input and manual turning.
		GameData.Instance.eventoSel.estado = 1;
		base.transform.position = posOriginal;
		base.transform.rotation = rotOriginal;
		currentWaypoint = 0;
		GetWayPointPosition();
		if (camAI != null)
		{
			camAI.enabled = false;
		}
		if (camPrincipal != null)
		{
			camPrincipal.enabled = true;
		}
		// The player starts already moving at pushMinAI.
		push = pushMinAI;
		staminaCorrent = 1f;
	}

	private void SetTexturePlayer()
	{
		if (GameData.Instance.eventoSel.cavaloPlayer == null)
		{
			return;
		}
		// Only textures change; no run state is touched.
		Texture2D texture2D = (Texture2D)Resources.Load("Textures/Cavalos/" + GameData.Instance.eventoSel.cavaloPlayer.textura, typeof(Texture2D));
		if (GameData.Instance.eventoSel.cavaloPlayer.paiId == 0)
		{
			base.transform.FindChild("Cylinder_001").renderer.material.mainTexture = texture2D;
		}
		else
		{
			GameUtil.SetTextureToHorse2(base.transform, GameData.Instance.eventoSel.cavaloPlayer);
		}
		if (base.transform.FindChild("Cylinder_001").renderer.materials.Length > 1)
		{
			int uniforme = GameData.Instance.userData.playerData.uniforme;
			texture2D = (Texture2D)Resources.Load("Textures/Jokeys/jk0" + uniforme, typeof(Texture2D));
			base.transform.FindChild("Cylinder_001").renderer.materials[1].mainTexture = texture2D;
		}
	}

	private void SkipHorse()
	{
		// Simulate with true closes the run through controleProva; push and salto are cleared so
		// the horse stops.
		Simulate(cavalo, true);
		push = 0f;
		pushTarget = 0f;
		salto = 0f;
	}

	private void SkipToResults()
	{
		// Every unfinished entrant gets a simulated result and is counted before the event is
		// closed and results load.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(GameData.Instance.eventoSel.cavalos);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			HorseData horseData = ((current as HorseData) ?? ((HorseData)RuntimeServices.Coerce(current, typeof(HorseData))));
			if (!horseData.completeEvent)
			{
				Simulate(horseData, false);
				UnityRuntimeServices.Update(enumerator, horseData);
				horseData.completeEvent = true;
				UnityRuntimeServices.Update(enumerator, horseData);
				GameData.Instance.eventoSel.cavalosEnd = GameData.Instance.eventoSel.cavalosEnd + 1;
			}
		}
		GameData.Instance.eventoSel.estado = 3;
		GameData.Instance.eventoSel.EndJump();
		Application.LoadLevel("Scene_Results");
	}

	private void Simulate(HorseData aHorse, bool controleProva)
	{
		// The score uses the attributes currently held by this component, compared with the same
		// formula on the GameData bases.
		float score = vital * 100f + resistencia + impulsao;
		float baseScore = GameData.Instance.vitalidadeBase * 100f + GameData.Instance.resistenciaBase + GameData.Instance.pushMaxBase;
		float tempo = GameData.Instance.eventoSel.tempoBase;
		// With score 225, between 22.5 and 33.75 s is taken off tempoBase.
		tempo -= UnityEngine.Random.Range(score * 0.1f, score * 0.15f);
		aHorse.totalSeconds = tempo;
		// Up to 4 − faults rolls. Each roll is a fault when the base draw beats the horse draw,
		// and every fault raises score by 10%, making further faults less likely.
		int rolls = 4 - aHorse.faults;
		if (rolls > 0)
		{
			for (int i = 0; i < rolls; i++)
			{
				float baseDraw = UnityEngine.Random.Range(baseScore * 0.65f, baseScore * 1f);
				float horseDraw = UnityEngine.Random.Range(score * 0.82f, score * 1.3f);
				if (!(baseDraw <= horseDraw))
				{
					aHorse.faults = aHorse.faults + 1;
					score *= 1.1f;
				}
			}
			// An entrant from a group above the event's base group takes 3 extra faults.
			if (aHorse.grupo > GameData.Instance.eventoSel.grupoBase)
			{
				aHorse.faults = aHorse.faults + 3;
			}
		}
		// Setting the obstacle count to the total is what lets controleProva treat the run as
		// finished.
		aHorse.obstaculos = GameData.Instance.eventoSel.numObstaculos;
		if (controleProva)
		{
			// The parameter shares the method's name, so this. is needed to call it.
			this.controleProva(true);
		}
	}

	public virtual void SetShader()
	{
		// Defaults to 1 when no "usashader" preference is stored. Only 0 switches the body
		// material, while a second material always gets the self-illuminated shader.
		int usaShader = 1;
		if (PlayerPrefs.HasKey("usashader"))
		{
			usaShader = PlayerPrefs.GetInt("usashader");
		}
		if (usaShader == 0)
		{
			base.transform.FindChild("Cylinder_001").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
		}
		if (base.transform.FindChild("Cylinder_001").renderer.materials.Length > 1)
		{
			base.transform.FindChild("Cylinder_001").renderer.materials[1].shader = Shader.Find("Self-Illumin/Diffuse");
		}
	}

	private void PlaySound(Transform aTrans)
	{
		// Called every frame from Update; checking isPlaying keeps the clip from restarting each
		// frame.
		if (!(aTrans == null) && !aTrans.audio.isPlaying)
		{
			aTrans.audio.Play();
		}
	}

	private void StopSound(Transform aTrans)
	{
		if (!(aTrans == null) && aTrans.audio.isPlaying)
		{
			aTrans.audio.Stop();
		}
	}

	private void DistribuiAtt()
	{
		int width = (int)(Screen.width * 0.52f);
		int height = (int)(Screen.height * 0.4f);
		int maxAtt = GameUtil.GetMaxAtt(cavalo);
		int maxAttIndividual = GameUtil.GetMaxAttIndividual(cavalo);
		int attTotal = GameUtil.GetAttTotal(cavalo);
		// The panel disappears once total attributes reach the cap or a point has been taken.
		if (attTotal >= maxAtt || attSelecionado)
		{
			return;
		}
		GUI.BeginGroup(new Rect((Screen.width - width) / 2 + 10, (Screen.height - height) / 2, width, height));
		GUI.contentColor = Color.white;
		GUI.Box(new Rect(0, 0, width, height), string.Empty);
		// More than 6 faults earns no point.
		if (cavalo.faults > 6)
		{
			GUI.Label(new Rect(0, 0, width, Screen.height * 0.07f), "Complete up to 6 faults to get Pts", estiloText);
		}
		else
		{
			GUI.Label(new Rect(0, 0, width, Screen.height * 0.07f), "+1 Point. Select the attribute", estiloText);
			// Each attribute is offered only below its individual cap; a choice adds 1 and saves.
			if (cavalo.pushPlus < maxAttIndividual && GUI.Button(new Rect(0, Screen.height * 0.07f, Screen.width * 0.2f, Screen.height * 0.07f), "Impulsion"))
			{
				cavalo.pushPlus = cavalo.pushPlus + 1;
				attSelecionado = true;
				GameData.Instance.SavePlayerPrefs();
			}
			if (cavalo.vitalidadePlus < maxAttIndividual)
			{
				if (GUI.Button(new Rect(0, Screen.height * 0.14f, Screen.width * 0.2f, Screen.height * 0.07f), "Vitality"))
				{
					cavalo.vitalidadePlus = cavalo.vitalidadePlus + 1;
					attSelecionado = true;
					GameData.Instance.SavePlayerPrefs();
				}
				GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.14f, Screen.width * 0.32f, Screen.height * 0.07f), "Improve Stamina recovery.", estiloText);
			}
			if (cavalo.resistenciaPlus < maxAttIndividual)
			{
				if (GUI.Button(new Rect(0, Screen.height * 0.21f, Screen.width * 0.2f, Screen.height * 0.07f), "Resistance"))
				{
					cavalo.resistenciaPlus = cavalo.resistenciaPlus + 1;
					attSelecionado = true;
					GameData.Instance.SavePlayerPrefs();
				}
				GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.21f, Screen.width * 0.32f, Screen.height * 0.07f), "Improve decay of stamina", estiloText);
			}
		}
		GUI.EndGroup();
	}
}
