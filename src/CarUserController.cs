/*
 * Drives a car built on wheel colliders from on-screen button flags and a steering axis, and
 * scores a driving test with penalty points. Update is the hub: it sets engine-sound pitch from
 * the last RPM, derives a new RPM from rigidbody speed, shifts gears, runs the torque, brake,
 * steer and light helpers, then reads the speedometer needle's angle for the speed and seatbelt
 * penalties. Trigger callbacks add points for leaving a "Brake" zone without a signal or entering
 * a red "Semafor", and "Green" or qualifying "Terrain" triggers pay money into PlayerPrefs by
 * points band. Public button handlers only flip the flags that Update reads, and the static
 * points, won and moneyInCurrentGame fields carry the result across the scene load in Wait2Sec.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class CarUserController : MonoBehaviour {
    public float maxSteerAngle = 45f;
    public float turnSpeed = 5f;
    private float maxSchimbator = 23;
    private float minSchimbator = -23;

    public WheelCollider wheelFL;
    public WheelCollider wheelFR;
    public WheelCollider wheelRL;
    public WheelCollider wheelRR;

    public float currentSpeed;
    public float currentRPM;

    public float MaxRPM = 3900;

    /// <summary>
    /// CurrentGear indexes this array. The ratio multiplies the computed RPM and divides motor
    /// torque, so a lower index gives more RPM but less torque at the same speed.
    /// </summary>
    public float[] gearRatios = new float[] {3.83f, 2.2f, 1.4f, 1.0f, 0.81f };

    /// <summary>
    /// Must stay between 0 and gearRatios.Length - 1. Update keeps it there when shifting, but a
    /// starting value outside that range makes the array reads throw.
    /// </summary>
    public int CurrentGear = 0;
    public float RangeDivider = 4;
    /// <summary>
    /// Compared against the speedometer needle's z rotation in degrees, not against a speed. Any
    /// angle below it counts as a speed violation.
    /// </summary>
    private float SpeedLimit = 153;

    public float maxMotorTorque;
    public float maxBreakTorque;
    public float maxSpeed;
    public bool isBreaking;
    public bool isAccelerating;

    public float Horiz;
    private bool DriveMode = true;
    /// <summary>
    /// The gap between ShiftUp and ShiftDown stops a shift from bouncing straight back. At 1600 RPM
    /// in gear 0 (3.83) the car moves to gear 1 (2.2), and the next frame gives 1600 * 2.2 / 3.83 ≈
    /// 919 RPM, which is still above 700.
    /// </summary>
    float ShiftUp = 1500;
    float ShiftDown = 700;



    public float[] PitchingTable = new float[] { 0.12f, 0.12f, 0.12f, 0.12f, 0.11f, 0.1f, 0.09f, 0.08f, 0.06f, 0.06f, 0.06f, 0.06f, 0.06f, 0.06f, 0.06f, 0.06f };
    [Header("Accesories")]
    public GameObject frontLights;
    public bool Centura;
    public GameObject CenturaObj;
    public GameObject Schimbator;
    public bool SteeringOnLeft = false;
    public bool SteeringOnRight = false;
    public GameObject firstCamera;
    public GameObject secondCamera;

    [Header("Arrows")]
    public GameObject leftGob;
    public GameObject rightGob;
    public GameObject upGob;

    [Header("Lights")]
    public Renderer semnalStanga;
    public Renderer semnalDreapta;
    public Renderer BrakeLights;
    public Material BrakeLightsON;
    public Material BrakeLightsOFF;
    public Material semnalMaterialON;
    public Material semnalMaterialOFF;
    public bool rightSignal;
    public bool leftSignal;
    public bool avariiSignal;


    public Text pointsText;
    public GameObject signalAdvertisment;
    public GameObject speedAdvertisment;
    public GameObject seatBeltAdvertisment;
    public GameObject redLightAdvertisment;
    /// <summary>
    /// speedIndex, seatbeltindex and redLightIndex only ever go from 0 to 1 in this class, so each
    /// of those penalties is scored at most once per component lifetime. passedOnGreen and
    /// greenLightWindow hold only 0 or 1.
    /// </summary>
    int hazardIndex;
    int speedIndex = 0;
    int passedOnGreen = 0;
    int greenLightWindow = 0;
    AudioSource audio;
    int seatbeltindex = 0;
    int redLightIndex = 0;
    [Header("CheckList")]
    public bool signal;
    public bool speedLimit;
    public bool redLight;
    /// <summary>
    /// Static, so the score outlives the scene load in Wait2Sec. Nothing in this class resets it.
    /// </summary>
    public static int points = 0;

    public List<AudioSource> carSounds;

    /// <summary>
    /// Holds the payout of the last finish, or 0 after a loss.
    /// </summary>
    public static int moneyInCurrentGame = 0;

    private float timerForGreenLight;
    private bool isReversing;
    Scene scene;
    public static int CarInUse;
    Rigidbody rb;
    int soundRPM;
    [Header("SFX")]
    public AudioClip relanti;
    public AudioClip turatie;
    int lastGear = -1; // Folosit pentru pitching/brr brr
    public static bool won;


    void Start() {
        rb = GetComponent<Rigidbody>();
        audio = GetComponent<AudioSource>();
        scene = SceneManager.GetActiveScene(); // Intializez scena curenta
        GameManager.currentLevel = scene.name; // Levelul curent e numele scenei curente
        // This pitch holds until an RPM band in Update first matches.
        audio.pitch = 0.15f;
    }

    void Update () {
        if (isAccelerating) { // Sound for gearing
            // The bands are open intervals. An exact boundary such as 150, or any value up to 100
            // or from 1500 up, matches no band and keeps the previous pitch. For example, 620 RPM
            // gives a pitch of 0.7.
            if (currentRPM > 100 && currentRPM < 150) {
                audio.pitch = 0.2f;
            }
            if (currentRPM > 150 && currentRPM < 200) {
                audio.pitch = 0.25f;
            }
            if (currentRPM > 200 && currentRPM < 250) {
                audio.pitch = 0.3f;
            }
            if (currentRPM > 250 && currentRPM < 300) {
                audio.pitch = 0.35f;
            }
            if (currentRPM > 300 && currentRPM < 350) {
                audio.pitch = 0.4f;
            }
            if (currentRPM > 350 && currentRPM < 400) {
                audio.pitch = 0.45f;
            }
            if (currentRPM > 400 && currentRPM < 450) {
                audio.pitch = 0.5f;
            }
            if (currentRPM > 450 && currentRPM < 500) {
                audio.pitch = 0.55f;
            }
            if (currentRPM > 500 && currentRPM < 600) {
                audio.pitch = 0.6f;
            }
            if (currentRPM > 600 && currentRPM < 700) {
                audio.pitch = 0.7f;
            }
            if (currentRPM > 700 && currentRPM < 800) {
                audio.pitch = 0.8f;
            }
            if (currentRPM > 800 && currentRPM < 900) {
                audio.pitch = 0.9f;
            }
            if (currentRPM > 900 && currentRPM < 1000) {
                audio.pitch = 1.05f;
            }
            if (currentRPM > 1000 && currentRPM < 1100) {
                audio.pitch = 1.1f;
            }
            if (currentRPM > 1100 && currentRPM < 1200) {
                audio.pitch = 1.15f;
            }
            if (currentRPM > 1200 && currentRPM < 1300) {
                audio.pitch = 1.2f;
            }
            if (currentRPM > 1300 && currentRPM < 1400) {
                audio.pitch = 1.25f;
            }
            if (currentRPM > 1400 && currentRPM < 1500) {
                audio.pitch = 1.3f;
            }
            // This runs after the bands, so it overrides them for one accelerating frame after any
            // gear change, up or down. Setting lastGear to CurrentGear - 1 makes the test pass
            // again until the next shift.
            if (CurrentGear - lastGear != 1) { // Daca nu suntem exact o treapta mai sus
                audio.pitch = 1f; // Reset pitch
                lastGear = CurrentGear - 1; // Change last gear  
            }
        } else { // Deceleration sound
            // These bands are listed out of order but do not overlap. At 500, 800, 1100, below 300
            // or from 1500 up, the pitch is left as it was.
            if (currentRPM > 500 && currentRPM < 800) {
                audio.pitch = 0.5f;
            }
            if (currentRPM > 300 && currentRPM < 500) {
                audio.pitch = 0.3f;
            }
            if (currentRPM > 800 && currentRPM < 1100) {
                audio.pitch = 0.7f;
            }
            if (currentRPM > 1100 && currentRPM < 1500) {
                audio.pitch = 0.9f;
            }
        }

        // The pitch code above reads last frame's value. Speed times 60 over the wheel
        // circumference gives wheel revolutions per minute, which is then scaled by 6 and the gear
        // ratio. At 10 m/s with radius 0.35: 600 / 2.199 ≈ 272.8, times 6 ≈ 1637, times 3.83 ≈
        // 6270.
        currentRPM = (rb.velocity.magnitude * 60 / (wheelFL.radius * 2 * Mathf.PI)) * 6* gearRatios[CurrentGear];
        if (currentRPM > ShiftUp) { // Shifting up
            // At most one gear per frame. From 6270 RPM in gear 0 it climbs on later frames
            // through about 3601, 2292 and 1637 RPM to gear 4 at about 1326, where the top-gear
            // check stops it.
            if (CurrentGear != gearRatios.Length-1)
                CurrentGear++;
        }
        soundRPM = (int)Mathf.Round (currentRPM * 2.38095238f);
        // Uses the same RPM as the upshift test. Since 1500 > 700, both shifts can never happen in
        // one frame.
        if (currentRPM < ShiftDown) { // Shifting down
            if (CurrentGear != 0)
                CurrentGear--;
        }
        // passedOnGreen opens a window of about 3 s during which a red trigger adds no penalty.
        // timerForGreenLight is cleared by each green light passed, and in ShowPannelRedLight.
        if (passedOnGreen == 1 && timerForGreenLight <= 3) {
            // OnTriggerEnter reads greenLightWindow to skip the red-light penalty.
            timerForGreenLight += Time.deltaTime;
            greenLightWindow = 1;
        } else {
            greenLightWindow = 0;
            passedOnGreen = 0;
        }

        CarAcceleration();
        CarBreak();
        CarSteer();
        // The hazard method runs after the two indicator methods, so when it is on it overrides
        // both lights in the same frame.
        CarLightsSignalLEFT();
        CarLightsSignalRIGHT();
        AvariiSIGNAL();
        AnalogSpeedConverter.ShowSpeed(rb.velocity.magnitude * 3, 0, 100);
        pointsText.text = "P: " + points;
        // Compares the needle's rotation, not rb.velocity. The first frame it falls below
        // SpeedLimit adds 10 points and shows the panel. speedIndex then stays 1, so this never
        // repeats.
        if (AnalogSpeedConverter.thisSpeedo.gameObject.GetComponent<RectTransform>().localEulerAngles.z < SpeedLimit && speedIndex == 0) {
            speedLimit = true;
            StartCoroutine(ShowPannelSpeed());
            speedIndex++;
            points += 10;
        }
        // If the belt is on when the needle passes 215, seatbeltindex stays 0 and the check
        // repeats every frame. Unbuckling later while past that angle still adds the 9 points.
        if (AnalogSpeedConverter.thisSpeedo.gameObject.GetComponent<RectTransform>().localEulerAngles.z < 215 && seatbeltindex == 0) {
            if (Centura == false) {
                StartCoroutine(ShowPannelSeatBelt());
                seatbeltindex++;
                points += 9;
            }
        }
        // 21 is the loss threshold, so a single red-light penalty (21) ends the run on its own. In
        // the "FreeRide" scene the run never ends this way.
        if (points >= 21 && scene.name != "FreeRide")
        {
            won = false;
            moneyInCurrentGame = 0;
            StartCoroutine(Wait2Sec());
            // Incarcata scena de retry
        }

        // Horiz is this frame's steer angle in degrees, set by CarSteer above. Passing -5 arms the
        // auto-cancel, and returning to -1.5 or above clears both indicators. For example, -8 arms
        // it and -1.2 cancels.
        if (Horiz < -5) {
            SteeringOnLeft = true;
        }

        if (Horiz >= -1.5f) {
            if (SteeringOnLeft == true) {
                rightSignal = false;
                leftSignal = false;
                SteeringOnLeft = false;
            }
        }

        // Mirrors the left case: above 5 arms the cancel, and 1.5 or below clears both indicators.
        if (Horiz > 5) {
            SteeringOnRight = true;
        }

        if (Horiz <= 1.5f) {
            if (SteeringOnRight == true) {
                rightSignal = false;
                leftSignal = false;
                SteeringOnRight = false;
            }
        }
    }

    /// <summary>
    /// The material is reassigned every frame. PingPong(Time.time * 4, 4) sweeps the emission from
    /// 0 to 4 and back over a 2-second period; minValue only sets the span.
    /// </summary>
    private void CarLightsSignalLEFT() {
        if (leftSignal) {
            semnalStanga.material = semnalMaterialON; 
            float minValue = -3f;
            float maxValue = 1f;
            float emissionLight = Mathf.PingPong(Time.time * 4f, maxValue - minValue);
            semnalStanga.material.SetColor("_EmissionColor", Color.white * emissionLight);
        } else {
            semnalStanga.material= semnalMaterialOFF; 
        }
    }

    private void CarLightsSignalRIGHT() {
        if (rightSignal) {
            semnalDreapta.material = semnalMaterialON;
            float minValue = -3f;
            float maxValue = 1f;
            float emissionLight = Mathf.PingPong(Time.time * 4f, maxValue - minValue);
            semnalDreapta.material.SetColor("_EmissionColor", Color.white * emissionLight);
        } else {
            semnalDreapta.material = semnalMaterialOFF;
        }
    }

    /// <summary>
    /// PingPong(Time.time * 3, 2) sweeps 0 to 2 and back over about 1.33 seconds, driving both
    /// lamps with one value. It does not touch leftSignal or rightSignal, so when the hazards are
    /// off those flags alone decide the lamps.
    /// </summary>
    private void AvariiSIGNAL() {
        if (avariiSignal)
        {
            semnalStanga.material = semnalMaterialON;
            float minValue = -1f;
            float maxValue = 1f;
            float emissionLight = Mathf.PingPong(Time.time * 3f, maxValue - minValue);
            semnalStanga.material.SetColor("_EmissionColor", Color.white * emissionLight);
            semnalDreapta.material = semnalMaterialON;
            semnalDreapta.material.SetColor("_EmissionColor", Color.white * emissionLight);
        }
    }

    private void CarSteer() {
        // Scales the axis by 40 to get degrees, so an axis value of 0.5 steers both front wheels
        // to 20 degrees.
        Horiz = SimpleInput.GetAxis("Horizontal") * 40;
       
        wheelFL.steerAngle = Horiz;
        wheelFR.steerAngle = Horiz;
    }

    private void CarAcceleration() {
        // currentSpeed is wheel rpm turned into km/h (circumference × rpm × 60 / 1000), and it is
        // updated only while driving forward. With maxMotorTorque 500, gear 0 gets about 130.5 per
        // wheel and gear 4 about 617.
        if (isAccelerating && !isReversing && DriveMode)
        {
            currentSpeed = 2 * Mathf.PI * wheelFL.radius * wheelFL.rpm * 60 / 1000;
            // Only the front wheels drive, each with maxMotorTorque divided by the gear ratio.
            wheelFL.motorTorque = maxMotorTorque / gearRatios[CurrentGear];
            wheelFR.motorTorque = maxMotorTorque / gearRatios[CurrentGear];
        }
        else if(!isAccelerating){
            wheelFL.motorTorque = 0;
            wheelFR.motorTorque = 0;
        }

        // With DriveMode off, the accelerator applies a fixed -200 torque whatever the gear.
        // DriveModee switches this mode.
        if (isAccelerating && !isReversing && !DriveMode)
        {
            currentSpeed = 2 * Mathf.PI * wheelFL.radius * wheelFL.rpm * 60 / 1000;
            wheelFL.motorTorque = -200;
            wheelFR.motorTorque = -200;
        }
        else if(!isAccelerating)
        {
            wheelFL.motorTorque = 0;
            wheelFR.motorTorque = 0;
        }
    }


    /// <summary>
    /// The same torque goes to all four wheels, and the brake-light material follows the flag.
    /// Wait2Sec and ShowPannelRedLight also set isBreaking, and BrakeUp clears it.
    /// </summary>
    private void CarBreak()
    {
        if(isBreaking)
        {
            BrakeLights.material = BrakeLightsON;
            wheelRL.brakeTorque = maxBreakTorque;
            wheelRR.brakeTorque = maxBreakTorque;
            wheelFR.brakeTorque = maxBreakTorque;
            wheelFL.brakeTorque = maxBreakTorque;
        }
        else
        {
            BrakeLights.material = BrakeLightsOFF;
            wheelRL.brakeTorque = 0;
            wheelRR.brakeTorque = 0;
            wheelFR.brakeTorque = 0;
            wheelFL.brakeTorque = 0;
        }
    }
    /// <summary>
    /// Applies a fixed -200 torque when the reverse flag is held without the accelerator, and zero
    /// otherwise.
    /// </summary>
    private void CarReverse()
    {
        if (isReversing && !isAccelerating)
        {
            wheelFL.motorTorque = -200;
            wheelFR.motorTorque = -200;
        }
        else
        {
            wheelFL.motorTorque = 0;
            wheelFR.motorTorque = 0;
        }
    }

    /// <summary>
    /// Mirrors the mode into the "Drivemode" Animator bool on Schimbator, which needs an Animator
    /// component.
    /// </summary>
    public void DriveModee() {
        if (DriveMode == true) {
            DriveMode = false;
            Schimbator.GetComponent<Animator>().SetBool("Drivemode", false);
        } else {
            DriveMode = true;
            Schimbator.GetComponent<Animator>().SetBool("Drivemode", true);
        }
    }

    /// <summary>
    /// Update's seatbelt check reads Centura.
    /// </summary>
    public void centuraa() {
        if (Centura == true) {
            Centura = false;
            CenturaObj.SetActive(false);
        } else {
            Centura = true;
            CenturaObj.SetActive(true);
        }
    }

    /// <summary>
    /// Runs every physics step inside a "Brake" zone. It shows the arrows the zone's LeftRight
    /// flags ask for and sets signal, which OnTriggerExit consumes.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        
        if (other.gameObject.tag == "Brake") {
           
            if (other.gameObject.GetComponent<LeftRight>().left == true)
            {
                
               
                leftGob.SetActive(true);
                
            }

            if (other.gameObject.GetComponent<LeftRight>().right == true) {
               
                rightGob.SetActive(true);
            
            }

            if (other.gameObject.GetComponent<LeftRight>().up == true) {
             
                upGob.SetActive(true);
                
            }

           

            // Either indicator counts, whatever direction the zone shows.
            if (leftSignal == true || rightSignal == true){
                signal = true;
            }

            // Zones with "up", or with no direction at all, never need an indicator.
            if (other.gameObject.GetComponent<LeftRight>().up == true) {
                signal = true;
            }

            if (other.gameObject.GetComponent<LeftRight>().up == false && other.gameObject.GetComponent<LeftRight>().left == false && other.gameObject.GetComponent<LeftRight>().right == false) {
                signal = true;
            }

            
        }
       
    }

    /// <summary>
    /// Loads RetryScene after both a win and a loss, with won telling them apart. The brake flag
    /// holds the car still for the 2-second wait.
    /// </summary>
    IEnumerator Wait2Sec()
    {
        isBreaking = true;
        yield return new WaitForSeconds(2f);

        Destroy(GameManager.instance);
        SceneManager.LoadScene("RetryScene");
    }

    /// <summary>
    /// If signal was never set during the stay, leaving adds 3 points. For example, a left-only
    /// zone crossed with no indicator scores 3. Otherwise signal is reset so the next zone starts
    /// clear.
    /// </summary>
    private void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "Brake") {
            leftGob.SetActive(false);
            rightGob.SetActive(false);
            upGob.SetActive(false);
            if (!signal) {
                StartCoroutine(ShowPannel());
                points += 3;
            } else {
                signal = false;
            }
           
            
        }
    }

    private void OnTriggerEnter(Collider other) {
        // redLight is set on entering any traffic light, whatever its colour.
        if (other.gameObject.tag == "Semafor") {
            redLight = true;
            // A green light opens the roughly 3-second window that Update counts down.
            if (other.gameObject.GetComponent<SemaforScript> ().Verde == true) {
                passedOnGreen = 1;
                timerForGreenLight = 0;
            }
            // The penalty applies only once per run, only with the window closed, and never in
            // "FreeRide". Entering a red trigger within 3 seconds of a green one adds nothing.
            if (redLightIndex == 0) {
                if (other.gameObject.GetComponent<SemaforScript>().Rosu) {
                    if (greenLightWindow == 0) {
                        if (scene.name != "FreeRide")
                        {
                            StartCoroutine(ShowPannelRedLight());
                            redLightIndex++;
                            points += 21;
                        }
                    }
                }
            }
        }

        if (other.GetComponent<Collider>().tag == "Green") {
            // levelReached and the map counters advance on a level's first Green finish only, so
            // replaying a passed level unlocks nothing more.
            if (PlayerPrefs.GetInt(GameManager.currentLevel + "Passed") == 0) {
                PlayerPrefs.SetInt(GameManager.currentLevel + "Passed", 1);
                PlayerPrefs.SetInt("levelReached", PlayerPrefs.GetInt("levelReached") + 1);
                if (GameManager.currentLevel == "Level1" || GameManager.currentLevel == "Level2" || GameManager.currentLevel == "Level3" || GameManager.currentLevel == "Level4" || GameManager.currentLevel == "Level5" || GameManager.currentLevel == "Level6") {
                    // A missing map key counts as 2, so the first finish on a map stores 3.
                    PlayerPrefs.SetInt("map1",PlayerPrefs.GetInt("map1", 2) + 1);
                }
                if (GameManager.currentLevel == "Level7" || GameManager.currentLevel == "Level8" || GameManager.currentLevel == "Level9" || GameManager.currentLevel == "Level10" || GameManager.currentLevel == "Level11" || GameManager.currentLevel == "Level12") {
                    PlayerPrefs.SetInt("map2", PlayerPrefs.GetInt("map2", 2) + 1);
                }
                if (GameManager.currentLevel == "Level13" || GameManager.currentLevel == "Level14" || GameManager.currentLevel == "Level15") {
                    PlayerPrefs.SetInt("map3", PlayerPrefs.GetInt("map3", 2) + 1);
                }
            }
            // The ifs run in sequence but the bands don't overlap, so exactly one pays for 0–20
            // points. For example, 10 (speed) + 3 (signal) = 13 pays 1000, and 10 + 9 = 19 pays
            // 500.
            if (points == 0){
                 PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") + 2000);
                moneyInCurrentGame = 2000;
            }if (points <= 5 && points >= 1) {
                  PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") + 1500);
                moneyInCurrentGame = 1500;
            }if (points <= 13 && points >= 6) {
                 PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") + 1000);
                moneyInCurrentGame = 1000;
            }if (points <= 19 && points >= 14) {
                  PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") + 500);
                moneyInCurrentGame = 500;
            }if (points == 20) {
                  PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") + 300);
                moneyInCurrentGame = 300;
            }

            won = true;

            StartCoroutine(Wait2Sec());

        }
        // Only levels 13–15 finish on "Terrain". This path pays the same bands plus 0 for 21 or
        // more, but it doesn't touch the Passed, levelReached or map keys.
        if (other.GetComponent<Collider>().tag == "Terrain")
        {
            if (GameManager.currentLevel == "Level13" || GameManager.currentLevel == "Level14" || GameManager.currentLevel == "Level15")
            {
                if (points == 0)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 2000);
                    moneyInCurrentGame = 2000;
                }
                if (points <= 5 && points >= 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 1500);
                    moneyInCurrentGame = 1500;
                }
                if (points <= 13 && points >= 6)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 1000);
                    moneyInCurrentGame = 1000;
                }
                if (points <= 19 && points >= 14)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 500);
                    moneyInCurrentGame = 500;
                }
                if (points == 20)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 300);
                    moneyInCurrentGame = 300;
                }
                if (points >= 21)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money"));
                    moneyInCurrentGame = 0;
                }

                won = true;

                StartCoroutine(Wait2Sec());
            }
            }
        }

        /// <summary>
        /// Shows the missed-signal panel for 2 seconds.
        /// </summary>
        IEnumerator ShowPannel()
    {

        signalAdvertisment.SetActive(true);
        yield return new WaitForSeconds(2f);
        signalAdvertisment.SetActive(false);
    }

    /// <summary>
    /// Also engages the brakes and clears passedOnGreen and its timer, so no green window survives
    /// the penalty.
    /// </summary>
    IEnumerator ShowPannelRedLight()
    {

        redLightAdvertisment.SetActive(true);
        isBreaking = true;
        passedOnGreen = 0;
        timerForGreenLight = 0;
        yield return new WaitForSeconds(2f);

    }

    IEnumerator ShowPannelSeatBelt()
    {
        seatBeltAdvertisment.SetActive(true);
        yield return new WaitForSeconds(2f);
        seatBeltAdvertisment.SetActive(false);
    }

    IEnumerator ShowPannelSpeed()
    {
        speedAdvertisment.SetActive(true);
        yield return new WaitForSeconds(2f);
        speedAdvertisment.SetActive(false);
    }


    // Schimbare camere cu buton

    public void secondCameraDown()
    {
        // The two buttons keep exactly one of the cameras active.
        firstCamera.SetActive(false);
        secondCamera.SetActive(true);
    }
    public void secondCameraUp()
    {
        firstCamera.SetActive(true);
        secondCamera.SetActive(false);

    }

    /// <summary>
    /// Leaves the static points, won and moneyInCurrentGame values unchanged.
    /// </summary>
    public void PauseButton() {
        Destroy(GameManager.instance);
        SceneManager.LoadScene("MainMenuSCENE");
    }

    /// <summary>
    /// Uses activeInHierarchy, so when a parent is inactive this always activates frontLights.
    /// </summary>
    public void FrontLights() {
        if (!frontLights.activeInHierarchy) {
            frontLights.SetActive(true);
        } else {
            frontLights.SetActive(false);
        }

    }

    /// <summary>
    /// Each Down/Up pair sets and clears one flag that the Update helpers read every frame.
    /// </summary>
    public void AccelDown()
    {
        isAccelerating = true;
    }

    public void AccelUp()
    {
        isAccelerating = false;
    }

    public void BrakeDown()
    {
        isBreaking = true;
    }
    public void BrakeUp()
    {
        isBreaking = false;
    }

    public void ReverseDown()
    {
        isReversing = true;
    }
    public void ReverseUp()
    {
        isReversing = false;
    }

    /// <summary>
    /// The two indicators are exclusive. Update's steering return clears both.
    /// </summary>
    public void SemnalStangaa() {
        leftSignal = true;
        rightSignal = false;
    }
    public void SemnalDreaptaa() {
        leftSignal = false;
        rightSignal = true;
    }

    /// <summary>
    /// hazardIndex alternates between 0 and 1, so each call toggles the hazards.
    /// </summary>
    public void Avarii() {
        if (hazardIndex == 0) {
            avariiSignal = true;
            hazardIndex++;
        } else {
            avariiSignal = false;
            hazardIndex = 0;
        }
    }
}
