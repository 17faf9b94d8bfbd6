/*
 * Runs one horse in a networked race: it turns player input into a push value and a turn rate,
 * moves the transform, and draws the race HUD. Awake counts connected players and points the
 * camera at the local horse. The Start coroutine loads and randomizes the horse's stats, then runs
 * a 3-2-1 countdown once at least two players are connected and the shared estado is 0, and
 * finally sets estado to 1. Update and OnGUI do race work only for the instance whose networkView
 * is the owner's. Stamina drains while push is at or above resistencia and recovers below it, and
 * speed is computed from push and stamina.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class horseNet : MonoBehaviour {

    public GUISkin customSkin;
    public GUIStyle elementtransp;
    public Texture btnTexture1;
    public Texture btnTexture2;
    public Texture btnTexture3;
    public Texture btnTexture4;

    /// <summary>
    /// Turn rate in degrees per second for RotateAround; TurnLeft/TurnRight change it, Update eases
    /// it toward zero at 20 per second and clamps it to ±50.
    /// </summary>
    private float vdt;
    /// <summary>
    /// Accelerometer turn rate, 60 times acceleration.y; it overwrites vdt every frame when
    /// accelerometer steering is on.
    /// </summary>
    private float vdtAcc;
    /// <summary>
    /// 1 means accelerometer steering, which hides and ignores the left/right buttons; 0 means
    /// button steering. Loaded from player data in Start.
    /// </summary>
    private int usaACC = 0;
    /// <summary>
    /// Owner: world units per second, computed in Update. It also picks the animation: up to 3
    /// idle, up to 30 trot, above that run.
    /// </summary>
    private float speed;
    private float staminaMin = 0.2F;
    private float staminaMax = 1.0F;
    /// <summary>
    /// Kept within [staminaMin, staminaMax] by Update after each drain or recovery step.
    /// </summary>
    public float staminaCorrent = 1.0F;

    /// <summary>
    /// Weights drain by (1 - vital) and recovery by vital; with 0.8, drain is scaled by 0.2 and
    /// recovery by 0.8.
    /// </summary>
    private float vital = 0.8F;
    /// <summary>
    /// Push threshold that separates stamina drain from recovery; it also sets the bands that
    /// choose OnGUI's tip texture.
    /// </summary>
    private float resistencia = 70.0F;
    private float pushMax = 100.0F;

    /// <summary>
    /// Rider effort, changed at 25 per second by input and kept within [0, pushMax] by Update;
    /// Start sets it to 25.
    /// </summary>
    private float push = 0.0F;
    /// <summary>
    /// Set only when Start finds horse data; while false, Update only plays idle.
    /// </summary>
    private bool iniciado = false;
    /// <summary>
    /// One-shot flag, so the race timer and start sound fire on the first Update after estado
    /// leaves 0.
    /// </summary>
    private bool corridaIniciada = false;
    private HorseData cavalo = null;
    private Vector3 direction;

    public int colliderNextId;
    public int colliderLeft;

    /// <summary>
    /// Countdown digit (3, 2, 1, 0) written by Start and read by OnGUI to pick the countdown
    /// texture.
    /// </summary>
    public int contagem = 0;
    public int colision2Inc = 0;
    public int colisao2Contador = 0;

    public GUIStyle estiloBarra1;
    public GUIStyle estiloBarra2;
    public GUIStyle estiloBarra3;

    public Texture2D textureContagem0;
    public Texture2D textureContagem1;
    public Texture2D textureContagem2;
    public Texture2D textureContagem3;

    public Texture2D textureTip1;
    public Texture2D textureTip2;
    public Texture2D textureTip3;
    public Texture2D textureTipK;

    /// <summary>
    /// Becomes 1 the first time speed exceeds 30; after that OnGUI never shows textureContagem0
    /// again.
    /// </summary>
    public int mostrouGo = 0;

    /// <summary>
    /// Touch and button areas, computed once in Awake from the screen size at that moment.
    /// </summary>
    private Rect rectPushUp;
    private Rect rectPushDown;
    private Rect rectLeft;
    private Rect rectRight;

    /// <summary>
    /// When true, OnGUI shows textureTipK instead of the push-band tips.
    /// </summary>
    private bool trechoFinal = false;
    public float timeInicio = 0.0f;

    bool passouControle = false;

    private bool attSelecionado = false;
    private bool fim = false;

    public GUIStyle estiloText;

    private Vector3 lastPos;
    private float timeSendSpeed;

    public void Awake()
    {
        // Shared counter; each Start compares it against 2 to decide whether to run the countdown.
        GameNetwork.GetInstance().playersConectados = GameNetwork.GetInstance().playersConectados + 1;
        Debug.Log(" playersConectados:" + GameNetwork.GetInstance().playersConectados);

        // OnGUI uses only fixed-rect GUI calls, so the layout pass is turned off.
        useGUILayout = false;

        // Screen.width / 10 is integer division: at 1000x600 the push-up area starts at (850, 312)
        // and is 140x140. Width and height both use the screen width, so the areas stay square.
        rectPushUp = new Rect((Screen.width / 10) * 8.5F, (Screen.height / 10) * 5.2F, (Screen.width / 10) * 1.4F, (Screen.width / 10) * 1.4F);
        rectPushDown = new Rect((Screen.width / 10) * 0.1F, (Screen.height / 10) * 5.2F, (Screen.width / 10) * 1.4F, (Screen.width / 10) * 1.4F);

        rectLeft = new Rect(Screen.width / 10 * 0, Screen.height / 10 * 7, Screen.width / 10 * 2, Screen.width / 10 * 2);
        rectRight = new Rect(Screen.width / 10 * 8, Screen.height / 10 * 7, Screen.width / 10 * 2, Screen.width / 10 * 2);

        trechoFinal = false;

        attSelecionado = false;

        fim = false;

        // Only the owning instance attaches the camera; if "Main Camera" isn't found, this step is
        // skipped.
        if (networkView.isMine)
        {
            GameObject gameObjectCamera;
            SmoothFollow smoothFollow;

            gameObjectCamera = GameObject.Find("Main Camera");

            if (gameObjectCamera != null)
            {
                smoothFollow = (SmoothFollow)(gameObjectCamera.transform.GetComponent(typeof(SmoothFollow)));
                smoothFollow.target = this.transform.FindChild("GameObjectTarget");
            }
        }

        if (!networkView.isMine)
            lastPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);


        timeSendSpeed = Time.time;

    }

	public IEnumerator Start(){

        usaACC = GameData.Instance.userData.playerData.usaAcceleromter;

        vital = GameData.Instance.vitalidadeBase;
        resistencia = GameData.Instance.resistenciaBase;
        pushMax = GameData.Instance.pushMaxBase;
        mostrouGo = 0;

        colision2Inc = -1;
        colisao2Contador = 1;

        passouControle = false;

        // Keeps every animation state at normal speed and idle until the race logic takes over.
        foreach (AnimationState state in animation)
        {
            state.speed = 1.0F;
            animation.CrossFade("idle");
        }

        // Without horse data the horse is moved to y=2000, out of view, and iniciado stays false.
        if (GameNetwork.GetInstance().cavaloPlayer == null)
        {
            Vector3 posicaoFora = transform.position;
            posicaoFora.y = 2000;
            transform.position = posicaoFora;

        }
        else
        {
            cavalo = GameNetwork.GetInstance().cavaloPlayer;
            Texture2D textura = (Texture2D)Resources.Load("Textures/Cavalos/" + cavalo.textura, typeof(Texture2D));

            // Horses with paiId 0 get one texture on the body mesh; all others go through
            // GameUtil.SetTextureToHorse2.
            if (cavalo.paiId == 0)
                transform.FindChild("Cylinder_001").renderer.material.mainTexture = textura;
            else
                GameUtil.SetTextureToHorse2(this.transform, cavalo);

            // A second material slot, if present, gets the jockey texture picked by the player's
            // uniform id.
            if (transform.FindChild("Cylinder_001").renderer.materials.Length > 1)
            {
                int id = GameData.Instance.userData.playerData.uniforme;
                textura = (Texture2D)Resources.Load("Textures/Jokeys/jk0" + id, typeof(Texture2D));
                transform.FindChild("Cylinder_001").renderer.materials[1].mainTexture = textura;
            }

                // Each base stat is passed to GetValorFromPercent with 100 plus the horse's stat
                // and its bonus as the percent argument.
                vital = GameUtil.GetValorFromPercent(vital, 100.0f + cavalo.vitalidade + cavalo.vitalidadePlus);
                resistencia = GameUtil.GetValorFromPercent(resistencia, 100.0f + cavalo.resistencia + cavalo.resistenciaPlus);
                pushMax = GameUtil.GetValorFromPercent(pushMax, 100.0f + cavalo.push + cavalo.pushPlus);

            float porcentagemRandom;
            // Each stat gets its own random percent between -7 and 5, added on top of the value
            // above.
            porcentagemRandom = Random.Range(-7.0F, 5.0F);
            vital = vital + GameUtil.GetValorFromPercent(vital, porcentagemRandom);

            porcentagemRandom = Random.Range(-7.0F, 5.0F);
            resistencia = resistencia + GameUtil.GetValorFromPercent(resistencia, porcentagemRandom);

            porcentagemRandom = Random.Range(-7.0F, 5.0F);
            pushMax = pushMax + GameUtil.GetValorFromPercent(pushMax, porcentagemRandom);

            // Resets lap and timing fields for a new race; BestSeconds 999 acts as the starting
            // best time.
            colliderNextId = 2;
            colliderLeft = 2;
            cavalo.currentLap = 1;
            cavalo.BestSeconds = 999;
            cavalo.currentSeconds = 0;
            cavalo.raceSeconds = 0;

            push = 25.0F;

            iniciado = true;
        }

        // The countdown runs only when at least two players are connected and estado is still 0.
        // Each step waits one second and plays the PIN sound. Setting estado to 1 at the end
        // releases the race logic in Update and OnGUI.
        if (GameNetwork.GetInstance().playersConectados >= 2)
        {
            if (GameNetwork.GetInstance().estado == 0)
            {
                contagem = 3;
                yield return new WaitForSeconds(1.0F);
                this.transform.FindChild("ContSoundPIN").audio.Play();
                contagem = 2;
                yield return new WaitForSeconds(1.0F);
                this.transform.FindChild("ContSoundPIN").audio.Play();
                contagem = 1;
                yield return new WaitForSeconds(1.0F);
                this.transform.FindChild("ContSoundPIN").audio.Play();
                contagem = 0;
                GameNetwork.GetInstance().estado = 1;
            }

            yield return null;
        }
	}

	public void Update () {

        // Keyboard input runs before the iniciado and estado checks, so push and vdt already
        // change during the countdown; they are clamped only once the race starts.
        if(networkView.isMine){
            float vertical = Input.GetAxis("Vertical"); 

            if(vertical > 0){
                push = push + (25 * Time.deltaTime);
            }else if(vertical < 0){
                push = push - (25 * Time.deltaTime);
            }

            float horizontal = Input.GetAxis("Horizontal"); 
                
            if(horizontal > 0){
                TurnRight();
            }else if(horizontal < 0){
                TurnLeft();
            }
	    }

        // Forces a garbage collection every 30 frames.
        if (Time.frameCount % 30 == 0)
        {
            System.GC.Collect();
        }

        if (!iniciado)
        {
            foreach (AnimationState state in animation)
            {
                state.speed = 1.0F;
                animation.CrossFade("idle");
            }

            return;
        }
        else
        {
            foreach (AnimationState state in animation)
            {
                if (speed <= 3)
                {
                    state.speed = 1.0F;
                    animation.CrossFade("idle");
                    if (transform.FindChild("GalopeGameObject").audio.isPlaying)
                        transform.FindChild("GalopeGameObject").audio.Stop();
                    if (transform.FindChild("TroteGameObject").audio.isPlaying)
                        transform.FindChild("TroteGameObject").audio.Stop();
                }
                else if (speed > 3 && speed <= 30)
                {
                    state.speed = 1.0F;
                    animation.CrossFade("trot");
                    if (transform.FindChild("GalopeGameObject").audio.isPlaying)
                        transform.FindChild("GalopeGameObject").audio.Stop();
                    if (!transform.FindChild("TroteGameObject").audio.isPlaying)
                        transform.FindChild("TroteGameObject").audio.Play();
                }
                else
                {
                    mostrouGo = 1;
                    // Run playback scales with speed: speed 60 gives 60/30*0.7 = 1.4.
                    state.speed = speed / 30.0f * 0.7f;
                    animation.CrossFade("run");
                    if (!transform.FindChild("GalopeGameObject").audio.isPlaying)
                        transform.FindChild("GalopeGameObject").audio.Play();
                    if (transform.FindChild("TroteGameObject").audio.isPlaying)
                        transform.FindChild("TroteGameObject").audio.Stop();
                }
            }

            // Remote copies skip the simulation and are held at speed 60, so from the next frame
            // on they play run at 1.4.
            if (!networkView.isMine)
            {
                speed = 60;
                return;
            }

            // Holds the owner still until the countdown sets estado to 1.
            if (GameNetwork.GetInstance().estado == 0)
                return;

            // On the first race frame, the start time is stored on the horse data and in
            // timeInicio, and the PAN sound plays.
            if (!corridaIniciada)
            {
                corridaIniciada = true;
                cavalo.startTimer = Time.time;
                timeInicio = cavalo.startTimer;
                transform.FindChild("ContSoundPAN").audio.Play();
            }

            // On multitouch devices with accelerometer steering, vdt is replaced every frame, so
            // the decay below has no lasting effect there.
            if (Input.multiTouchEnabled)
            {
                if (usaACC == 1)
                {
                    vdtAcc = 60 * Input.acceleration.y;

                    vdt = vdtAcc;
                }
            }

            // With staminaMax 1 this works out to push*0.9 + push*0.6*stamina + 2. Push 25 at full
            // stamina gives 22.5+15+2 = 39.5; at minimum stamina 0.2 it gives 22.5+3+2 = 27.5.
            speed = (push * 0.6F) * (staminaMax / 10) * 15 + (push * 0.4F) * (staminaCorrent / 10) * 15 + 2;

            // The direction is taken before the rotation below, so this frame's movement uses the
            // heading from before the turn.
            direction = transform.forward * Time.deltaTime * speed;

            transform.RotateAround(transform.position, Vector3.up, vdt * Time.deltaTime);
            transform.Translate(direction, Space.World);

            // Eases vdt toward zero at 20 degrees per second and stops at zero instead of passing
            // it.
            if (vdt < 0)
            {
                vdt = vdt + (20 * Time.deltaTime);

                if (vdt >= 0)
                {
                    vdt = 0;
                }
            }

            if (vdt > 0)
            {
                vdt = vdt - (20 * Time.deltaTime);

                if (vdt <= 0)
                {
                    vdt = 0;
                }
            }

            float variacaoStamina = 0;
            float fatorStamina = 0;

            // Drain example: push 100, resistencia 70, vital 0.8 gives 30*0.2*0.002 = 0.012
            // stamina per second, and push itself falls by 1 per second.
            if (push >= resistencia)
            {
                fatorStamina = 1 - vital;
                variacaoStamina = (push - resistencia) * fatorStamina * 0.002f;
                staminaCorrent = staminaCorrent - (variacaoStamina * Time.deltaTime);

                push = push - (1 * Time.deltaTime);
            }

            // This is a separate check, made after the push decay above, so a frame that drops
            // push below resistencia also recovers stamina. Example: push 40 gives 30*0.8*0.002 =
            // 0.048 per second.
            if (push < resistencia)
            {
                fatorStamina = vital;
                variacaoStamina = (resistencia - push) * fatorStamina * 0.002f;
                staminaCorrent = staminaCorrent + (variacaoStamina * Time.deltaTime);
            }

            // Clamps are applied after all updates, so values stay in range for the next frame and
            // for OnGUI.
            if (vdt >= 50)
                vdt = 50;
            if (vdt <= -50)
                vdt = -50;

            if (push >= pushMax)
                push = pushMax;
            if (push <= 0)
                push = 0;

            if (staminaCorrent > staminaMax)
                staminaCorrent = staminaMax;
            if (staminaCorrent < staminaMin)
                staminaCorrent = staminaMin;

        }

	}

	public void OnGUI () {

        // Only the owner draws the HUD and handles on-screen input.
        if (!GetComponent<NetworkView>().isMine)
            return;

        // During the countdown the buttons are drawn, but their results are ignored, so they don't
        // change push.
        if (GameNetwork.GetInstance().estado == 0){
            if(contagem == 3)
                GUI.DrawTexture(new Rect(Screen.width * 0.3F, Screen.height * 0.4F, Screen.width * 0.4F, Screen.height * 0.2F), textureContagem3);
            else if(contagem == 2)
                GUI.DrawTexture(new Rect(Screen.width * 0.3F, Screen.height * 0.4F, Screen.width * 0.4F, Screen.height * 0.2F), textureContagem2);
            else if (contagem == 1)
                GUI.DrawTexture(new Rect(Screen.width * 0.3F, Screen.height * 0.4F, Screen.width * 0.4F, Screen.height * 0.2F), textureContagem1);

            GUI.RepeatButton(rectPushUp, btnTexture1, elementtransp);

            GUI.RepeatButton(rectPushDown, btnTexture2, elementtransp);

            if (usaACC == 0)
            {
                GUI.RepeatButton(rectLeft, btnTexture3, elementtransp);

                GUI.RepeatButton(rectRight, btnTexture4, elementtransp);
            }
        }
        else
        {

            // Shows the GO texture until the horse first passes speed 30.
            if (speed <= 30 && mostrouGo == 0)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.4F, Screen.height * 0.4F, Screen.width * 0.2F, Screen.height * 0.2F), textureContagem0);
            }

            // Without multitouch, RepeatButton returns true while it is held.
            if (!Input.multiTouchEnabled)
            {

                if (GUI.RepeatButton(rectPushUp, btnTexture1, elementtransp))
                {
                    push = push + (25 * Time.deltaTime);
                }

                if (GUI.RepeatButton(rectPushDown, btnTexture2, elementtransp))
                {
                    push = push - (25 * Time.deltaTime);
                }

                if (GUI.RepeatButton(rectLeft, btnTexture3, elementtransp))
                {
                    TurnLeft();
                }

                if (GUI.RepeatButton(rectRight, btnTexture4, elementtransp))
                {
                    TurnRight();
                }

            }
            else
            {
                GUI.RepeatButton(rectPushUp, btnTexture1, elementtransp);
                GUI.RepeatButton(rectPushDown, btnTexture2, elementtransp);

                if (usaACC == 0)
                {
                    GUI.RepeatButton(rectLeft, btnTexture3, elementtransp);
                    GUI.RepeatButton(rectRight, btnTexture4, elementtransp);
                }

                Vector2 converteTouchs;

                // Touch positions have their origin at the bottom left, while GUI rects have it at
                // the top left, so each rect is tested against both the raw and the flipped point.
                // Each touch adds its own effect, so two fingers on one area double the rate.
                foreach (Touch touch in Input.touches)
                {

                    converteTouchs = new Vector2(touch.position.x, Screen.height - touch.position.y);

                    if (rectPushUp.Contains(touch.position) || rectPushUp.Contains(converteTouchs))
                    {
                        push = push + (25 * Time.deltaTime);
                    }

                    if (rectPushDown.Contains(touch.position) || rectPushDown.Contains(converteTouchs))
                    {
                        push = push - (25 * Time.deltaTime);
                    }

                    if (usaACC == 0)
                    {
                        if (rectLeft.Contains(touch.position) || rectLeft.Contains(converteTouchs))
                        {
                            TurnLeft();
                        }

                        if (rectRight.Contains(touch.position) || rectRight.Contains(converteTouchs))
                        {
                            TurnRight();
                        }
                    }

                }
            }

            float bw = (Screen.width / 10) * 3.5F;
            float bh = (Screen.height / 10) * 0.5F;
            float w = 0;

            GUI.BeginGroup(new Rect((Screen.width / 10) * 6.4F, (Screen.height / 10) * 0.1F, bw, bh));

            GUI.Box(new Rect(0, 0, bw / 10 * 10, bh), "");
            GUI.Label(new Rect(0, 0, bw / 10 * 3, bh), "Stamina:");

            w = (bw / 10) * 7;

            GUI.Box(new Rect(bw / 10 * 3, 0, w, bh), "");
            // Fill width is the stamina fraction of the bar; staminaCorrent 0.5 fills half of w.
            GUI.Box(new Rect(bw / 10 * 3, 0, (staminaCorrent / staminaMax) * w, bh), "", estiloBarra1);

            GUI.EndGroup();

            GUI.BeginGroup(new Rect((Screen.width / 10) * 6.4F, (Screen.height / 10) * 0.7F, bw, bh));

            GUI.Box(new Rect(0, 0, bw / 10 * 10, bh), "");
            GUI.Label(new Rect(0, 0, bw / 10 * 3, bh), "Speed:");

            w = (bw / 10) * 7;

            GUI.Box(new Rect(bw / 10 * 3, 0, w, bh), "");
            // Fill is speed/150 of the bar: 39.5 fills about 26%, and speeds above 150 run past
            // the bar.
            GUI.Box(new Rect(bw / 10 * 3, 0, (speed / 150) * w, bh), "", estiloBarra1);

            GUI.EndGroup();

            {
                Color nextColor;
                nextColor = GUI.backgroundColor ;

                nextColor.a = 0.9f;
                GUI.backgroundColor = nextColor;

                // Leave disconnects, if connected, with a 200 ms timeout and then loads the menu
                // scene.
                if (GUI.Button(new Rect((Screen.width / 10) * 2.4F, (Screen.height / 10) * 2.1F, (Screen.width / 10) * 1.5F, (Screen.height / 10) * 0.8F), "Leave"))
                {
                    if (Network.peerType != NetworkPeerType.Disconnected)
                        Network.Disconnect(200);

                    Application.LoadLevel("Scene_Menu");                    
                }

                GUI.contentColor = Color.white;
            }

            if (trechoFinal)
            {
                GUI.Button(new Rect((Screen.width/10 * 9), (Screen.height/10 * 2), (Screen.width/10 * 1) , (Screen.width/10 * 2)), textureTipK, elementtransp);
            }
            else
            {

                // With resistencia 70: push up to 66.5 shows textureTip3, up to 80.5 shows
                // textureTip2, and anything above shows textureTip1.
                if (push <= (resistencia - (resistencia * 0.05f)))
                {
                    GUI.Button(new Rect((Screen.width / 10 * 9), (Screen.height / 10 * 2), (Screen.width / 10 * 1), (Screen.width / 10 * 2)), textureTip3, elementtransp);
                }
                else if (push <= (resistencia + (resistencia * 0.15f)))
                {
                    GUI.Button(new Rect((Screen.width / 10 * 9), (Screen.height / 10 * 2), (Screen.width / 10 * 1), (Screen.width / 10 * 2)), textureTip2, elementtransp);
                }
                else
                {
                    GUI.Button(new Rect((Screen.width / 10 * 9), (Screen.height / 10 * 2), (Screen.width / 10 * 1), (Screen.width / 10 * 2)), textureTip1, elementtransp);
                }

            }
        }
	}

    public void TurnLeft() {
        // Turning further left adds 30 per second; turning against a right turn adds 60 per
        // second, so counter-steering cancels faster.
        if (vdt <= 0){
            vdt = vdt - (30 * Time.deltaTime);
        }else{
            vdt = vdt - (60 * Time.deltaTime);
        }

        return;
    }

    public void TurnRight() {
        // Mirrors TurnLeft: 30 per second in the same direction, 60 per second when reversing a
        // left turn.
        if (vdt >= 0){
            vdt = vdt + (30 * Time.deltaTime);
        }else{
            vdt = vdt + (60 * Time.deltaTime);
        }

        return;
    }

    public void OnCollisionEnter(Collision colisao) {
        if (!GetComponent<NetworkView>().isMine)
            return;

        // Hitting one of the named walls takes 50 off push at once, with a floor of 0; the owner
        // is the only instance affected.
        if (colisao.gameObject.name == "NurbsCircle_001" || colisao.gameObject.name == "NurbsCircle_002" || colisao.gameObject.name == "NurbsCircle_005" || colisao.gameObject.name == "wall_traning") {
            push = push - 50;
            if(push <= 0)
                push = 0;            
            
            return;
        }

        return;   
    }

	public void OnCollisionStay(Collision colisao){
        if (!GetComponent<NetworkView>().isMine)
            return;

		// While touching the first two walls, push keeps falling at 50 per second; Update's clamp
		// keeps it from going below 0.
		if(colisao.gameObject.name == "NurbsCircle_001" || colisao.gameObject.name == "NurbsCircle_002"){
			push = push - (50 * Time.deltaTime); 
			return;
		}
		
		return;
	}

    [RPC]
    public void ApplySpeed(float aSpeed)
    {
        if (!networkView.isMine)
            speed = aSpeed;
    }

}
