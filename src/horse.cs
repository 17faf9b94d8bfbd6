/*
 * Runs the player's horse during a race: it sets up the touch-button areas, loads and tunes the
 * horse, moves and steers it each frame, and draws the race HUD. Awake lays out the button
 * rectangles. The Start coroutine pulls the player's horse from GameData, applies textures and
 * stat bonuses, then counts down 3-2-1 and sets the event state to 1. LateUpdate waits for a state
 * other than 0, then turns push and stamina into speed, applies the turn rate vdt, and watches the
 * finish line to count laps through CompletaVolta. OnGUI reads the buttons or touches that change
 * push and vdt, and shows the standings, timers and end-of-race buttons, including the
 * attribute-point dialog.
 */
using UnityEngine;
using System.Collections;
using System;

[System.SerializableAttribute()]
public class horse : MonoBehaviour {

    /// <summary>
    /// Only applied while drawing the standings boxes; the rest of the HUD uses whatever skin is
    /// current.
    /// </summary>
    public GUISkin customSkin;
    public GUIStyle elementtransp;
    public Texture btnTexture1;
    public Texture btnTexture2;
    public Texture btnTexture3;
    public Texture btnTexture4;
    /// <summary>
    /// Turn rate, passed to RotateAround each frame as degrees times deltaTime; positive turns
    /// right, negative left, clamped to plus or minus 50 and pulled back toward zero when no input
    /// adds to it.
    /// </summary>
    public float vdt;
    public float vdtAcc;
    /// <summary>
    /// When this is 1 on a multitouch device, the accelerometer sets vdt directly and the
    /// left/right buttons are neither drawn nor read.
    /// </summary>
    public int usaACC;
    public float speed;
    /// <summary>
    /// Lower and upper clamps for staminaCorrent; staminaMax also scales the speed formula and the
    /// stamina bar.
    /// </summary>
    public float staminaMin = 0.2f;
    public float staminaMax = 1f;
    public float staminaCorrent = 1f;
    public float vital = 0.8f;
    /// <summary>
    /// Push threshold: above it stamina drains, below it stamina recovers; it also sets the
    /// coaching icon bands in OnGUI.
    /// </summary>
    public float resistencia = 70;
    public float pushMax = 100;
    /// <summary>
    /// Rider effort, changed by the up/down buttons at 25 per second and by wall collisions, and
    /// kept between 0 and pushMax in LateUpdate; Start sets it to 25 for a player horse.
    /// </summary>
    public float push;
    private bool iniciado;
    private bool corridaIniciada;
    /// <summary>
    /// The player's HorseData from the selected event; it stays null when the event has no player
    /// horse, and in that case the horse is never marked as started.
    /// </summary>
    private HorseData cavalo;
    private Vector3 direction;
    public int colliderNextId;
    public int colliderLeft;
    public int contagem;
    public int colision2Inc;
    public int colisao2Contador;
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
    public int mostrouGo;
    public Rect rectPushUp;
    public Rect rectPushDown;
    public Rect rectLeft;
    public Rect rectRight;
    /// <summary>
    /// Picks the special coaching icon in OnGUI; it is set only by SetTrechoFinal, and only on the
    /// last lap.
    /// </summary>
    public bool trechoFinal;
    public float timeInicio;
    public Transform chegadaGameObject;
    /// <summary>
    /// Set once the horse is well behind and to the side of the finish marker, so a later crossing
    /// counts as a lap; this stops the horse from scoring laps by sitting on the line.
    /// </summary>
    public bool passouControle;

    private bool attSelecionado;
    /// <summary>
    /// Marks that the player's race is over, which turns on the attribute dialog and the Menu
    /// button once the event state reaches 3.
    /// </summary>
    private bool fim;
    public GUIStyle estiloText;
    
    void  Awake (){
        useGUILayout = false;

        // Screen.width and Screen.height are ints, so dividing by 10 truncates before the float
        // multiply: at 800x480 this rect starts at x 80*8.5=680, y 48*5.2=249.6 and is 80*1.4=112
        // pixels square. Both sides use the width, so the buttons stay square.
        rectPushUp = new Rect(Screen.width/10*8.5f,Screen.height/10*5.2f,Screen.width/10*1.4f,Screen.width/10*1.4f);
        rectPushDown = new Rect(Screen.width/10*0.1f,Screen.height/10*5.2f,Screen.width/10*1.4f,Screen.width/10*1.4f);

        // The steering buttons sit in the bottom corners, each a fifth of the screen width on a
        // side; OnGUI tests touches against these same rects.
        rectLeft = new Rect(Screen.width/10*0,Screen.height/10*7,Screen.width/10*2,Screen.width/10*2);
        rectRight = new Rect(Screen.width/10*8,Screen.height/10*7,Screen.width/10*2,Screen.width/10*2);
        trechoFinal = false;
        attSelecionado = false;
        fim = false;

        SetShader();
    }

    /// <summary>
    /// Runs as a coroutine, so the countdown below spreads over three seconds while LateUpdate and
    /// OnGUI keep running and show the countdown state.
    /// </summary>
    public IEnumerator Start () {
        usaACC = GameData.Instance.userData.playerData.usaAcceleromter;
        vital = GameData.Instance.vitalidadeBase;
        resistencia = GameData.Instance.resistenciaBase;
        pushMax = GameData.Instance.pushMaxBase;
        mostrouGo = 0;
        colision2Inc=-1;
        colisao2Contador = 1;
        passouControle = false;

        //dessincroniza as animacoes dos cavalos
        foreach( AnimationState a in animation) { a.speed = 1; animation.CrossFade("idle"); }

        // With no player horse, the model is moved 2000 units up out of view and iniciado stays
        // false, so LateUpdate only plays idle and the race logic never runs for it.
        if (GameData.Instance.eventoSel.cavaloPlayer == null){
            Vector3 posicaoFora = transform.position;
            posicaoFora.y = 2000;
            transform.position = posicaoFora;
        } else {
            cavalo = GameData.Instance.eventoSel.cavaloPlayer;
            //troca textura do cavalo
            Texture2D textura = (Texture2D) Resources.Load("Textures/Cavalos/"+cavalo.textura, typeof(Texture2D));
            // Horses whose paiId is 0 get the loaded texture on the body material directly; any
            // other value hands the texturing to GameUtil.SetTextureToHorse2, and the texture
            // loaded just above goes unused in that case.
            if (cavalo.paiId == 0)
            {
                transform.FindChild("Cylinder_001").renderer.material.mainTexture = textura;
            }
            else
            {
                GameUtil.SetTextureToHorse2(transform,cavalo);
            }
            

            //se tiver 2 materiais troca textura da jokey
            if ((transform.FindChild("Cylinder_001").renderer.materials.Length > 1)) {
                // A second material on the body mesh is treated as the jockey, and it gets the
                // texture matching the player's uniform number, e.g. uniform 3 loads
                // Textures/Jokeys/jk03.
                int numTexture = GameData.Instance.userData.playerData.uniforme;
                Texture2D textura2 = (Texture2D) Resources.Load("Textures/Jokeys/jk0" + numTexture, typeof(Texture2D));
                transform.FindChild("Cylinder_001").renderer.materials[1].mainTexture = textura2;
            }

            //att vitalidade do cavalo
            vital = GameUtil.GetValorFromPercent(vital, 100 + cavalo.vitalidade + cavalo.vitalidadePlus);
            // Each base stat from GameData is passed to GetValorFromPercent along with 100 plus
            // the horse's own points and its earned bonus points, which DistribuiAtt raises after
            // races.
            resistencia = GameUtil.GetValorFromPercent(resistencia, 100 + cavalo.resistencia + cavalo.resistenciaPlus);
            pushMax = GameUtil.GetValorFromPercent(pushMax, 100 + cavalo.push + cavalo.pushPlus);

            float porcentagemRandom;
            // Each stat then gets its own random percentage, drawn independently between -7 and 5;
            // the helper's result for that percentage is added back to the stat, so two races with
            // the same horse differ slightly.
            porcentagemRandom = UnityEngine.Random.Range(-7f, 5f);
            vital = vital + GameUtil.GetValorFromPercent(vital, porcentagemRandom);

            porcentagemRandom = UnityEngine.Random.Range(-7f, 5f);
            resistencia = resistencia + GameUtil.GetValorFromPercent(resistencia, porcentagemRandom);

            porcentagemRandom = UnityEngine.Random.Range(-7f, 5f);
            pushMax = pushMax + GameUtil.GetValorFromPercent(pushMax, porcentagemRandom);


            colliderNextId = 2;
            colliderLeft = 2;
            cavalo.currentLap = 1;
            cavalo.BestSeconds = 999;
            cavalo.currentSeconds = 0;
            cavalo.raceSeconds = 0;
            // A starting push of 25 already gives a speed of 39.5 at full stamina, so the horse
            // moves off in the run animation as soon as the race starts.
            push = 25;
            iniciado = true;
        }


        // The countdown only runs while the event is still in state 0; setting the state to 1 at
        // the end is what LateUpdate waits for before it moves the horse.
        if (GameData.Instance.eventoSel.estado == 0)
        {

            contagem = 3;
            yield return new WaitForSeconds(1);
            transform.FindChild("ContSoundPIN").audio.Play();
            contagem = 2;
            yield return new WaitForSeconds(1);
            transform.FindChild("ContSoundPIN").audio.Play();
            contagem = 1;
            yield return new WaitForSeconds(1);
            transform.FindChild("ContSoundPIN").audio.Play();
            contagem = 0;
            GameData.Instance.eventoSel.estado = 1;
        }
        yield break;
    }
    
    public void   LateUpdate (){
        //TIRA LIXO DA MEMORIA A CADA 30 FRAMES
        if ((Time.frameCount % 30) == 0) System.GC.Collect();

        // An unstarted horse only idles; everything after this, including movement and lap
        // counting, needs cavalo to be set.
        if (  !iniciado ){
            foreach( AnimationState a in animation) {a.speed = 1; animation.CrossFade("idle");}
        } else {
            foreach (AnimationState a in animation) {
                // Speed is only updated further down, so this choice uses last frame's value. At
                // speed 3 or less the horse idles, up to 30 it trots at normal speed, and above 30
                // it runs with the clip sped up by speed/30*0.7, e.g. 39.5 gives about 0.92.
                if (speed > 3){
                    if (speed <= 30)
                    {
                        a.speed = 1;
                        animation.CrossFade("trot");
                        if (transform.FindChild("GalopeGameObject").audio.isPlaying) transform.FindChild("GalopeGameObject").audio.Stop();
                        if (!transform.FindChild("TroteGameObject").audio.isPlaying) transform.FindChild("TroteGameObject").audio.Play();
                    }
                    else
                    {
                        mostrouGo = 1;
                        // mostrouGo stays at 1 from here on, which hides the Go texture in OnGUI
                        // for good once the horse first runs.
                        a.speed = speed / 30 * 0.7f;
                        animation.CrossFade("run");
                        if (!transform.FindChild("GalopeGameObject").audio.isPlaying) transform.FindChild("GalopeGameObject").audio.Play();
                        if (transform.FindChild("TroteGameObject").audio.isPlaying) transform.FindChild("TroteGameObject").audio.Stop();
                    }
                }else{
                    a.speed = 1;
                    animation.CrossFade("idle");
                    if (transform.FindChild("GalopeGameObject").audio.isPlaying) transform.FindChild("GalopeGameObject").audio.Stop();
                    if (transform.FindChild("TroteGameObject").audio.isPlaying) transform.FindChild("TroteGameObject").audio.Stop();
                }
            }
            
            // The first frame after the countdown saves the start time in both cavalo.startTimer
            // and timeInicio, so the race clock and the first lap time begin together.
            if ( GameData.Instance.eventoSel.estado != 0 ){
                if ( !corridaIniciada ){
                    corridaIniciada = true;
                    cavalo.startTimer = Time.time;

                    //inicio da volta
                    timeInicio = cavalo.startTimer;

                    //som do locutor quando começa a corrida
                    transform.FindChild("ContSoundPAN").audio.Play();
                }
                
                // get input
                
                if (Input.multiTouchEnabled && usaACC == 1) {
                    // Accelerometer steering overwrites vdt every frame, e.g. a y reading of 0.5
                    // gives a turn rate of 30; this replaces any button turning.
                    vdtAcc = 60 * Input.acceleration.y;
                    vdt = vdtAcc;
                }
                // speed
                speed = (push * 0.6f) * (staminaMax / 10) * 15 + (push * 0.4f) * (staminaCorrent / 10) *15 + 2;
        
                // move forward
                direction = transform.forward * Time.deltaTime * speed;        
                // The speed just computed puts 60% of push against staminaMax and 40% against
                // current stamina: at push 25 with full stamina that is 15*0.1*15 + 10*0.1*15 + 2
                // = 39.5, and at push 0 it is 2, which leaves the horse idle. Rotation uses vdt
                // before the clamp further down, so an accelerometer value past 50 turns the horse
                // at that full rate for this frame.
                transform.RotateAround (transform.position, Vector3.up, vdt * Time.deltaTime);
                transform.Translate(direction, Space.World);
                
                // Steering decays toward zero at 20 per second from either side and stops at
                // exactly 0 instead of overshooting.
                if ( !(vdt >= 0) ){
                    vdt = vdt + 20 * Time.deltaTime;
                    if ( !(vdt <= 0) ) vdt = 0;
                }
                
                if ( !(vdt <= 0) ){
                    vdt = vdt - 20 * Time.deltaTime;
                    if ( !(vdt >= 0) ) vdt = 0;
                }
                
                float variacaoStamina = 0;
                float fatorStamina = 0;
                
                // At or above resistencia, stamina drains by (push - resistencia) * (1 - vital) *
                // 0.002 per second and push eases off by 1 per second: push 100, resistencia 70
                // and vital 0.8 give 30*0.2*0.002 = 0.012 per second.
                if ( !(push < resistencia) ) {
                    fatorStamina = 1 - vital;
                    variacaoStamina = ((push - resistencia) * fatorStamina) * 0.002f;
                    staminaCorrent -= variacaoStamina * Time.deltaTime;
                    push -= 1 * Time.deltaTime;
                }
                
                // Below resistencia, stamina recovers by (resistencia - push) * vital * 0.002 per
                // second: push 50 against 70 with vital 0.8 gives 0.032 per second.
                if ( !(push >= resistencia) ){
                    fatorStamina = vital;
                    variacaoStamina = ((resistencia - push) * fatorStamina) * 0.002f;
                    staminaCorrent += variacaoStamina * Time.deltaTime;
                }
                
                // The clamps come after the input and stamina changes, so values from OnGUI and
                // collisions, such as push taken below 0 by OnCollisionStay, are corrected here
                // once per frame.
                if ( !(vdt < 50) ) vdt = 50;
                if ( !(vdt > -50) ) vdt = -50;
                if ( !(push < pushMax) ) push = pushMax;
                if ( !(push > 0) ) push = 0;
                if ( !(staminaCorrent <= staminaMax) ) staminaCorrent = staminaMax;
                if ( !(staminaCorrent >= staminaMin) ) staminaCorrent = staminaMin;

                if (passouControle)
                {
                    // A lap counts when the horse is at or past the marker's z and beyond its x.
                    // The else here belongs to the inner if, so moving past z while still at or
                    // before x disarms the check without scoring.
                    if (!(transform.position.z < chegadaGameObject.position.z))
                        if (!(transform.position.x <= chegadaGameObject.position.x))
                        {
                            passouControle = false;
                            // On the final lap fim is set before CompletaVolta runs, so the
                            // end-of-race dialog can appear even if CompletaVolta returns early
                            // because the event state is already 3.
                            if (cavalo.currentLap >= GameData.Instance.eventoSel.voltas)
                                    fim = true;
                            CompletaVolta();
                        }
                        else
                        {
                            if (!(transform.position.z <= chegadaGameObject.position.z)) passouControle = false;
                        }
                }
                else
                {
                    // The check arms only after the horse is more than 100 units below the
                    // marker's z and 300 below its x, so a lap needs a trip around the course
                    // before the next crossing.
                    if (!(transform.position.z >= (chegadaGameObject.position.z - 100)))
                        if (!(transform.position.x >= (chegadaGameObject.position.x-300)))
                        {
                            passouControle = true;
                        }
                }



            }
        }
    }
    
    public void   OnGUI (){
        // During the countdown the control buttons are drawn, but their results are ignored, so
        // nothing the player presses has any effect yet.
        if (GameData.Instance.eventoSel.estado == 0)
        {
            if (contagem == 3) GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.4f, Screen.width * 0.4f, Screen.height * 0.2f), textureContagem3);
            else if (contagem == 2) GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.4f, Screen.width * 0.4f, Screen.height * 0.2f), textureContagem2);
            else if (contagem == 1) GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.4f, Screen.width * 0.4f, Screen.height * 0.2f), textureContagem1);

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
            // The Go image shows only after the countdown, until the horse first exceeds speed 30,
            // which sets mostrouGo in LateUpdate.
            if (! (speed > 30))
                if (mostrouGo == 0) GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.2f), textureContagem0);

            // Without multitouch, holding a RepeatButton changes push by 25 per second or steers.
            // With multitouch, the buttons are only drawn, and each touch below is tested against
            // the same rects instead, so two fingers can press two buttons at once.
            if (!Input.multiTouchEnabled)
            {
                if (GUI.RepeatButton(rectPushUp, btnTexture1, elementtransp)) push += 25 * Time.deltaTime;
                if (GUI.RepeatButton(rectPushDown, btnTexture2, elementtransp)) push -= 25 * Time.deltaTime;
                if (GUI.RepeatButton(rectLeft, btnTexture3, elementtransp)) TurnLeft();
                if (GUI.RepeatButton(rectRight, btnTexture4, elementtransp)) TurnRight();
            }
            else
            {
                //botoes da tela
                GUI.RepeatButton(rectPushUp, btnTexture1, elementtransp);
                GUI.RepeatButton(rectPushDown, btnTexture2, elementtransp);

                if (usaACC == 0)
                {
                    GUI.RepeatButton(rectLeft, btnTexture3, elementtransp);
                    GUI.RepeatButton(rectRight, btnTexture4, elementtransp);
                }

                //inputs multitouch
                //inverte posicao y dos touches, pois tem inversao na posicao vertical entre telas do GUI e telas do dispositivo.
                foreach (Touch touch in Input.touches)
                {
                    // A touch counts if either its raw position or its y-flipped position lies in
                    // a rect, e.g. on a 480-high screen a touch at y 100 is also tested at 380.
                    Vector2 buttonPosTouchCorrect = new Vector2(touch.position.x, Screen.height - touch.position.y);

                    //detecta se a posicao verdadeira e inversa de algum touch esta em cima de algum botao
                    if (rectPushUp.Contains(touch.position) || rectPushUp.Contains(buttonPosTouchCorrect)) push += 25 * Time.deltaTime;
                    if (rectPushDown.Contains(touch.position) || rectPushDown.Contains (buttonPosTouchCorrect)) push -= 25 * Time.deltaTime;

                    if (usaACC == 0)
                    {
                        if (rectLeft.Contains(touch.position) || rectLeft.Contains(buttonPosTouchCorrect)) TurnLeft();
                        if (rectRight.Contains(touch.position) || rectRight.Contains(buttonPosTouchCorrect)) TurnRight();
                    }
                }
            }
        
            // barra1 do push
            float barra1Width = Screen.width / 10 * 3.5f;
            // Each bar keeps its left 30% for the label and fills the remaining 70% in proportion
            // to its value.
            float barra1Height = Screen.height / 10 * 0.5f;
            float barra1Value;

            GUI.BeginGroup(new Rect(Screen.width / 10 * 6.4f, Screen.height / 10 * 0.1f, barra1Width, barra1Height));
            GUI.Box(new Rect(0, 0, barra1Width / 10 * 10, barra1Height), "");
            GUI.Label(new Rect(0, 0, barra1Width / 10 * 3, barra1Height), "Stamina:");
        
            barra1Value = barra1Width / 10 * 7;
            GUI.Box(new Rect(barra1Width / 10 * 3, 0, barra1Value, barra1Height), "");
            // The fill is staminaCorrent/staminaMax of the bar, so with the default clamps it
            // never drops below 20%.
            GUI.Box(new Rect(barra1Width / 10 * 3, 0, staminaCorrent / staminaMax * barra1Value, barra1Height), "", estiloBarra1);
            GUI.EndGroup();

            GUI.BeginGroup(new Rect(Screen.width / 10 * 6.4f, Screen.height / 10 * 0.7f, barra1Width, barra1Height));
            GUI.Box(new Rect(0, 0, barra1Width / 10 * 10, barra1Height), "");
            GUI.Label(new Rect(0, 0, barra1Width / 10 * 3, barra1Height), "Speed:");

            barra1Value = barra1Width / 10 * 7;
            GUI.Box(new Rect(barra1Width / 10 * 3, 0, barra1Value, barra1Height), "");
            // Speed is shown against a scale of 150; push 100 with full stamina gives 152, which
            // fills slightly past the bar's end.
            GUI.Box(new Rect(barra1Width / 10 * 3, 0, speed / 150 * barra1Value, barra1Height), "", estiloBarra1);
            GUI.EndGroup();



            float y;
            HorseData horsetemp;
            int numTemp;
        
            // Once any horse has finished, the finishing order replaces the lap ranking, with the
            // player's horse, matched by id, shown in green.
            if (GameData.Instance.eventoSel.ordemChegada.length > 0)
            {
                GUI.skin = customSkin;
                GUI.Box(new Rect(Screen.width / 10 * 0f, Screen.height / 10 * 0.1f, Screen.width / 10 * 2.3f, Screen.height / 10 * 0.7f), "Final");

                GUI.BeginGroup(new Rect(Screen.width / 10 * 0f, Screen.height / 10 * 0.1f, Screen.width / 10 * 2.3f, Screen.height / 10 * 6.3f));

                GUI.contentColor = Color.yellow;
                float tempColor = 0.3f;
                Color tempbgColor = GUI.backgroundColor;
                tempbgColor.a = tempColor;
                GUI.backgroundColor = tempbgColor;
                GUI.Box(new Rect(0, 0, Screen.width / 10 * 2.5f, Screen.height / 10 * 5.3f), "");
                for (int i = 0; i < GameData.Instance.eventoSel.ordemChegada.length; i++) {
            
                    // The items are cast with as, so anything that is not a HorseData comes out
                    // null.
                    horsetemp = GameData.Instance.eventoSel.ordemChegada[i] as HorseData;

                    if (horsetemp.id == GameData.Instance.eventoSel.cavaloPlayer.id)
                        GUI.contentColor = Color.green;
                    else
                        GUI.contentColor = Color.white;

                    numTemp = i + 1;

                    // Rows step down 6% of the screen height from a 7% offset inside the group,
                    // e.g. the third row (i = 2) sits at 0.19 of the height.
                    y = (i * 0.6f +0.7f);
                    GUI.Label(new Rect(Screen.width / 10 * 0, Screen.height / 10 * y, Screen.width / 10 * 4, Screen.height / 10 * 0.6f), String.Empty + numTemp + ": " + horsetemp.nome);
                }

                GUI.EndGroup();

                // State 3 shows the end-of-event buttons. For event type 0, a finished player gets
                // the attribute dialog and a Menu button that loads the results scene, and anyone
                // else gets a Leave button with no charge; other event types get a Results button.
                if (GameData.Instance.eventoSel.estado == 3)
                {

                    float alpha = 0.9f;
                    Color tempbgColor2 = GUI.backgroundColor;
                    tempbgColor2.a = alpha;
                    GUI.backgroundColor = tempbgColor2;

                    if (GameData.Instance.eventoSel.tipo == 0)
                    {
                        if(fim)
                        {
                        DistribuiAtt();
                        if (GUI.Button(new Rect(Screen.width / 10 * 3.5f, Screen.height-50, Screen.width / 10 * 3, 40), "Menu")) Application.LoadLevel("Scene_Results");
                        }
                        else
                        {
                            if (GUI.Button(new Rect(Screen.width/10*2.4f,Screen.height/10*0.1f,Screen.width/10*1.5f,Screen.height/10*0.8f), "Leave"))
                            {
                                Application.LoadLevel("Scene_Menu");
                            }
                        }
                    }
                    else
                    {
                        if (GUI.Button(new Rect(Screen.width / 10 * 3.5f, Screen.height / 10 * 7.5f, Screen.width / 10 * 3, Screen.height / 10 * 1.5f), "Results"))Application.LoadLevel("Scene_Results");
                    }
                         }
            }
            else
            {
                //rankeia pela volta


                GUI.skin = customSkin;
                // The header reads the event's lap counter, not the player horse's own currentLap.
                GUI.Box(new Rect(Screen.width / 10 * 0f, Screen.height / 10 * 0.1f, Screen.width / 10 * 2.4f, Screen.height / 10 * 0.7f), "Lap :"+GameData.Instance.eventoSel.voltaCorrente+"/"+GameData.Instance.eventoSel.voltas);


                                GUI.BeginGroup(new Rect(Screen.width / 10 * 0f, Screen.height / 10 * 0.1f, Screen.width / 10 * 2.4f, Screen.height / 10 * 6.2f));

                GUI.contentColor = Color.yellow;
                float tempColor = 0.3f;
                Color tempbgColor = GUI.backgroundColor;
                tempbgColor.a = tempColor;
                GUI.backgroundColor = tempbgColor;
                GUI.Box(new Rect(0, 0, Screen.width / 10 * 2.4f, Screen.height / 10 * 5.2f), "");
                // The loop runs over ordemVolta with the same row layout and highlighting as the
                // finish list.
                for (int i = 0; i < GameData.Instance.eventoSel.ordemVolta.length; i++)
                {

                    horsetemp = GameData.Instance.eventoSel.ordemVolta[i] as HorseData;

                    if (horsetemp.id == GameData.Instance.eventoSel.cavaloPlayer.id)
                        GUI.contentColor = Color.green;
                    else
                        GUI.contentColor = Color.white;

                    numTemp = i + 1;

                    y = (i * 0.6f + 0.7f);
                    GUI.Label(new Rect(Screen.width / 10 * 0, Screen.height / 10 * y, Screen.width / 10 * 4, Screen.height / 10 * 0.6f), String.Empty + numTemp + ": " + horsetemp.nome);
                }

                GUI.EndGroup();


            }
        
            // Leaving before the event reaches state 3 charges the event's custo against the
            // player's cash and saves before the menu loads.
            if ( GameData.Instance.eventoSel.estado != 3 ){
                //botao para sair
                float alpha = 0.9f;
                Color tempbgColor2 = GUI.backgroundColor;
                tempbgColor2.a = alpha;
                GUI.backgroundColor = tempbgColor2;
        
                if (GUI.Button(new Rect(Screen.width / 10 * 2.4f, Screen.height / 10 * 0.1f, Screen.width / 10 * 1.5f, Screen.height / 10 * 0.8f), "Leave"))
                {
                    GameData.Instance.userData.playerData.cash = GameData.Instance.userData.playerData.cash - GameData.Instance.eventoSel.custo;
                    GameData.Instance.SaveData();
                    Application.LoadLevel("Scene_Menu");
                }
            }
            
            GUI.contentColor = Color.white;

            // The side icon coaches push against resistencia: on the final lap it is textureTipK;
            // otherwise, with resistencia 70, push up to 66.5 shows textureTip3, up to 80.5 shows
            // textureTip2, and anything higher shows textureTip1.
            if (trechoFinal) GUI.Button(new Rect(Screen.width / 10 * 9, Screen.height / 10 * 2, (Screen.width / 10 * 1), (Screen.width / 10 * 2)), textureTipK, elementtransp);
            else if (! (push > resistencia - (resistencia*0.05f)))  GUI.Button(new Rect(Screen.width / 10 * 9, Screen.height / 10 * 2, (Screen.width / 10 * 1), (Screen.width / 10 * 2)), textureTip3, elementtransp);
            else if (! (push > resistencia + (resistencia*0.15f)))  GUI.Button(new Rect(Screen.width / 10 * 9, Screen.height / 10 * 2, (Screen.width / 10 * 1), (Screen.width / 10 * 2)), textureTip2, elementtransp);
            else GUI.Button(new Rect(Screen.width / 10 * 9, Screen.height / 10 * 2, (Screen.width / 10 * 1), (Screen.width / 10 * 2)), textureTip1, elementtransp);

            //tempo
            
            // With no player horse there is no time to show.
            if (cavalo == null) return;
            // While laps remain, the clock shows time since the race started, since timeInicio is
            // set only once. After the last lap it shows the stored raceSeconds total.
            if (cavalo.currentLap <= GameData.Instance.eventoSel.voltas){
                float tempoMostrar = Time.time - timeInicio;
                GUI.BeginGroup(new Rect(Screen.width / 10 * 4.1f, Screen.height / 10 * 0.1f, Screen.width / 10 * 2.8f, Screen.height / 10 * 0.6f));
                GUI.contentColor = Color.black;
                GUI.Label(new Rect(0, 0, Screen.width / 10 * 2.8f, Screen.height / 10 * 0.6f), GameUtil.secondsToTime(tempoMostrar));
                GUI.EndGroup();
            }else{
                GUI.BeginGroup(new Rect(Screen.width / 10 * 4.1f, Screen.height / 10 * 0.1f, Screen.width / 10 * 2.8f, Screen.height / 10 * 0.6f));
                GUI.contentColor = Color.black;
                GUI.Label(new Rect(0, 0, Screen.width / 10 * 2.8f, Screen.height / 10 * 0.6f), GameUtil.secondsToTime(cavalo.raceSeconds));
                GUI.EndGroup();
            }
        }
    }
    
    public virtual void  TurnLeft (){
        // Turning against the current direction builds up at 60 per second, and turning further
        // the same way at 30. LateUpdate's 20 per second decay offsets part of this each frame.
        if (!(vdt > 0)) vdt = vdt - 30 * Time.deltaTime;
        else vdt = vdt - 60 * Time.deltaTime;
    }
    
    public virtual void  TurnRight (){
        // Mirrors TurnLeft: 30 per second while already turning right or straight, and 60 per
        // second when reversing out of a left turn.
        if (!(vdt < 0)) vdt = vdt + 30 * Time.deltaTime;
        else vdt = vdt + 60 * Time.deltaTime;
    }
    
    public virtual void  CompletaVolta (){
        // Once the event is in state 3, further crossings no longer change laps or times.
        if (GameData.Instance.eventoSel.estado == 3) return;
        // A lap's time runs from the previous startTimer to now and adds into raceSeconds;
        // startTimer is reset so the next lap times from this crossing.
        if ( cavalo.currentLap <= GameData.Instance.eventoSel.voltas){
            cavalo.LastSeconds = Time.time - cavalo.startTimer;
            cavalo.startTimer = Time.time;
            cavalo.raceSeconds = cavalo.raceSeconds + cavalo.LastSeconds ;
        }
        cavalo.currentLap = cavalo.currentLap + 1;
        // Passing the lap count reports the finish to the event through CavaloEnd; any earlier lap
        // goes through CavaloCompletaVolta instead. E.g. with 3 laps, finishing lap 3 makes
        // currentLap 4 and ends the race.
        if ( cavalo.currentLap > GameData.Instance.eventoSel.voltas ){
            GameData.Instance.eventoSel.CavaloEnd(cavalo);
            fim = true;
        } else {
            GameData.Instance.eventoSel.CavaloCompletaVolta (cavalo);
        }
    }
    
    public virtual void OnCollisionEnter( Collision colisao  ){
        if (colisao.gameObject.name == "NurbsCircle_001" || colisao.gameObject.name == "NurbsCircle_002" || colisao.gameObject.name == "NurbsCircle_005" || colisao.gameObject.name == "wall_traning"){
            // Hitting any of the named walls costs 50 push at once, floored at 0 right here.
            push -= 50;

            if ( !(push >= 0) ) push = 0;
        }
    }
    
    public virtual void OnCollisionStay( Collision colisao  ){
        // Staying against the first two of the walls named above keeps draining 50 push per
        // second; this line does not clamp, so LateUpdate brings push back to 0 if it goes
        // negative.
        if (colisao.gameObject.name == "NurbsCircle_001" || colisao.gameObject.name == "NurbsCircle_002")
        push -= 50 * Time.deltaTime;
    }
    
    public virtual void  SetTrechoFinal (){
        // This changes only when currentLap equals the lap count, so a call on any earlier lap
        // does nothing.
        if (cavalo.currentLap == GameData.Instance.eventoSel.voltas)
        {
            trechoFinal = true;
        }
    }

    void DistribuiAtt()
    {
        int width = 310;
        int height = 160+36;
        // The three GameUtil values decide whether the dialog shows at all (total points below the
        // overall cap) and which attribute buttons appear (each bonus below the per-attribute
        // cap).
        int maxPointsMaxAtt = GameUtil.GetMaxAtt(cavalo);
        int maxPointsIndAtt = GameUtil.GetMaxAttIndividual(cavalo);
        int pointsAtt = GameUtil.GetAttTotal(cavalo);

        // attSelecionado is set by any choice and reset only in Awake, so one point can be chosen
        // per race; each choice changes cavalo and saves through SavePlayerPrefs at once.
        if(pointsAtt < maxPointsMaxAtt && !attSelecionado)
        {
            GUI.BeginGroup(new Rect((Screen.width - width) / 2 +10, (Screen.height - height) / 2, width, height));
            GUI.contentColor = Color.white;
            GUI.Box(new Rect(0, 0, width, height), "");
            GUI.Label(new Rect(0, 0, width, 30), "+1 Point. Select the attribute", estiloText);
            if (cavalo.pushPlus < maxPointsIndAtt)
            {
                if (GUI.Button(new Rect(0, 32, 110, 32), "Push"))
                {
                    cavalo.pushPlus += 1;
                    attSelecionado = true;
                    GameData.Instance.SavePlayerPrefs();
                }
                GUI.Label(new Rect(111, 32, 190, 32), "Improve max speed.", estiloText);
            }
            if (cavalo.vitalidadePlus < maxPointsIndAtt)
            {
                if (GUI.Button(new Rect(0, 66, 110, 32), "Vitality"))
                {
                    cavalo.vitalidadePlus += 1;
                    attSelecionado = true;
                    GameData.Instance.SavePlayerPrefs();
                }
                GUI.Label(new Rect(111, 66, 190, 56), "Improve Stamina recovery.", estiloText);
            }
            if (cavalo.resistenciaPlus < maxPointsIndAtt)
            {
                if (GUI.Button(new Rect(0, 114, 110, 32), "Resistance"))
                {
                    cavalo.resistenciaPlus += 1;
                    attSelecionado = true;
                    GameData.Instance.SavePlayerPrefs();
                }
                GUI.Label(new Rect(111, 114, 190, 64), "Improve point of stamina decay", estiloText);
            }

            GUI.EndGroup();
        }
    }

    public virtual void  SetShader (){
        //deixa as jokeis todas coloridas pois estava muito dark
        int usaShader = 1;
        if (PlayerPrefs.HasKey("usashader"))
            usaShader = PlayerPrefs.GetInt("usashader");
        // The setting defaults to 1 when the key is absent; only an explicit 0 switches the body
        // material to the self-illuminated shader.
        if (usaShader == 0)
            transform.FindChild("Cylinder_001").renderer.material.shader = Shader.Find("Self-Illumin/Diffuse");
        // The jockey material gets the self-illuminated shader whenever it exists, whatever the
        // saved setting says.
        if (transform.FindChild("Cylinder_001").renderer.materials.Length > 1)
            transform.FindChild("Cylinder_001").renderer.materials[1].shader = Shader.Find("Self-Illumin/Diffuse");
    }
}
