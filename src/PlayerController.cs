/*
 * Drives the player's plane during a run. Each frame, Update turns steering input into a target
 * position inside a box around a lane centre, eases the plane toward it, tilts the plane from a
 * measured velocity and adds forward travel to the distance. FixedUpdate burns fuel according to
 * speed, swaps in a spare tank or calls Die, and shifts the whole world back in z once the plane
 * is more than 100 units from the origin. Hits on layer 10 cost a life and start a blinking grace
 * period, or end the run on the last life. Power-ups are spent from GameManager stock and run as
 * timed coroutines that toggle shared flags.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using PathologicalGames;
using System.Collections;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and returned by Instance(), so it holds whichever controller woke last.
    /// </summary>
    public static PlayerController _instance;
    /// <summary>
    /// Steering speed in x and y. Update clamps it to ±50, zeroes the outward part at a lane edge
    /// and lets it decay toward zero while touch is false.
    /// </summary>
    public Vector2 shouldMove = Vector2.zero;
    public GameObject[] propeller;
    public GameObject[] planes;
    /// <summary>
    /// While true, shouldMove keeps its value instead of decaying in Update.
    /// </summary>
    public bool touch;
    public Material water;
    public Material flag;
    /// <summary>
    /// Shader animation phase for the water and flag materials, kept in [0, 2π).
    /// </summary>
    public float time;
    public Transform flashPoint;
    [System.NonSerialized]
    public Vector3 delayPosition = Vector3.zero;
    private float timestamp;
    private Vector2 vel;
    /// <summary>
    /// Target position, rebuilt each Update as middlePosition plus steerOffset and then clamped to
    /// the lane box.
    /// </summary>
    public Vector3 shouldPosition = Vector3.zero;
    [System.NonSerialized]
    public Vector3 startPosition = Vector3.zero;
    /// <summary>
    /// Centre of the lane box, set through SetPlayerPos; its z is used directly as the target z.
    /// </summary>
    public Vector3 middlePosition = Vector3.zero;
    /// <summary>
    /// Running sum of shouldMove steps. Outward steps are zeroed once the target passes an edge, so
    /// this can overshoot the box by at most one step.
    /// </summary>
    public Vector3 steerOffset = Vector3.zero;

    /// <summary>
    /// Half-extents of the lane box. With a centre x of 0 and a width of 4.5, the target x stays in
    /// [-4.5, 4.5].
    /// </summary>
    public float laneDistanceWidth = 4.5f;
    public float laneDistanceHeight = 4.5f;
    private Vector3 lastPos = Vector3.zero;
    private float duration = 0.75f;
    /// <summary>
    /// PLAYING enables speed-up, steering and collision damage. INVISIBLE still steers but ignores
    /// hits. DEAD stops fuel drain and world shifting.
    /// </summary>
    public PlayerState playerState;
    public GameObject character;
    public GameObject explosion;
    public bool isInvincibly = true;
    /// <summary>
    /// Filled in by CalcVelocity as (previous − current) / deltaTime, so it points opposite to the
    /// motion: flying forward along +z gives a negative z.
    /// </summary>
    public Vector3 currVel;
    public Vector3 prevPos;
    public GameObject boost;
    public GameObject tutorial;
    public Trail[] trails;

    public GameObject invisibleObject;
    /// <summary>
    /// Total blink time and the time since the last visibility toggle, both used by Invisibility.
    /// </summary>
    public float invisibleCounter;
    public float invisibleFrameCounter;
    public float magnetCounter;
    public float starCounter;
    public bool doubleCoin;
    public float doubleCounter;
    /// <summary>
    /// Last world-shift offset from FixedUpdate, which SetDelayPosition subtracts to follow a
    /// shift.
    /// </summary>
    public Vector3 lastPutBack = Vector3.zero;

    public bool magnet = false;
    /// <summary>
    /// Start replaces this and the other two maxima with values from per-plane tables.
    /// </summary>
    public float magnetCounterMax = 10f;
    public bool star = false;
    public float starCounterMax = 10f;
    public float doubleCounterMax = 10f;
    public bool shouldMakeFuel;
    public bool fuelTriggered;
    /// <summary>
    /// Keeps the low-fuel warning from repeating until fuel climbs back to 0.3 or more.
    /// </summary>
    public bool fuelMessageTriggered;
    /// <summary>
    /// Only the first TakeOff trigger shows the message and hides the tutorial; later ones still
    /// reset tilt and state.
    /// </summary>
    private bool takeOffTriggered;
    private Vector3 ll;

    public static PlayerController Instance()
    {
        return _instance;
    }

    /// <summary>
    /// Shows only the model at index pNumber. An index outside the array hides all of them.
    /// </summary>
    public void setPlane(int pNumber)
    {
        for (int i = 0; i < planes.Length; i++)
        {
            if (i == pNumber)
            {
                planes[i].SetActive(true);
            }
            else
            {
                planes[i].SetActive(false);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Damage applies only without a star and in PLAYING, so the INVISIBLE phase after a hit
        // gives about one second of immunity.
        if (!star && other.gameObject.layer == 10 && playerState == PlayerState.PLAYING)
        {
            // With 1 life the count drops to 0 and the run ends. With 3 it drops to 2, and the
            // player gets a message, a screen flash and a blink.
            if (GameManager.Instance().currentLifes <= 1)
            {
                GameManager.Instance().currentLifes--;
                Die();
            }
            else
            {
                MessagerManager.Instance().makeMessage(Localization.Get("Crash"), FontColor.RED);

                if(GameManager.Instance().useSound)
                {
                    SoundManager.Instance().PlayAudio("Crash");

                }

                GameManager.Instance().currentLifes--;
                Flash.Instance().FadeOut();
                StartCoroutine(Invisibility());

            }
        }

        // Matched by object name, not by layer.
        if (other.gameObject.name.Equals("TakeOff"))
        {
            if (!takeOffTriggered)
            {
                takeOffTriggered = true;
                shouldMove = Vector2.zero;
                MessagerManager.Instance().makeMessage(Localization.Get("TakeOff"), FontColor.GREEN);
                tutorial.SetActive(false);
            }

            // Stores the current device tilt as the neutral steering reference, with y negated.
            GameManager.Instance().accelStart = new Vector2(Input.acceleration.x, -Input.acceleration.y);
            playerState = PlayerState.PLAYING;
        }
    }

    /// <summary>
    /// Runs before Start, resetting speed and level and seeding all tracked positions from where
    /// the plane was placed.
    /// </summary>
    void Awake()
    {
        _instance = this;
        GameManager.Instance().velocity = 0;
        GameManager.Instance().currentGameLevel = 0;
        shouldPosition = transform.position;
        delayPosition = transform.position;
        startPosition = transform.position;
        setPlane(GameManager.Instance().planeType);

    }

    /// <summary>
    /// Waits frame by frame until the point is more than 3 units behind the plane in z. On any
    /// frame where the gap is over 5, it subtracts lastPutBack to follow a world shift. Example:
    /// plane at z 10, point at z 8. When the plane reaches 11.1, 8 &lt; 8.1, so the loop ends and z
    /// is pinned to 8.1.
    /// </summary>
    IEnumerator SetDelayPosition(Vector3 pPosition)
    {
        while (true)
        {
            if (Mathf.Abs(transform.position.z - pPosition.z) > 5f)
            {
                pPosition -= lastPutBack;
            }
            if (pPosition.z < transform.position.z - 3f) break;
            yield return null;
        }
        pPosition.z = transform.position.z - 3f;
        delayPosition = pPosition;
        yield return null;
    }
    /// <summary>
    /// Resets per-run fuel and distance and starts the velocity sampler. It raises lives to a
    /// minimum for each plane (2, 3 or 4 for types 0, 1 and 2; other types are left alone) and
    /// loads power-up durations indexed by planeType.
    /// </summary>
    void Start()
    {
        GameManager.Instance().alreadyWatchedAds = false;
        AdmobAd.Instance().HideBannerAd();
        lastPos = transform.position;
        if (GameManager.Instance().useSound)
        {
            SoundManager.Instance().PlayAudioLoop("Wind");

        }
        if (GameManager.Instance().useSound)
        {
            SoundManager.Instance().PlayAudioLoop("Propeller");
        }

        GameManager.Instance().fuel = 1;
        GameManager.Instance().currentDistance = 0;
        StartCoroutine(CalcVelocity());
        switch (GameManager.Instance().planeType)
        {
            case 0:
                if (GameManager.Instance().currentLifes < 2)
                {
                    GameManager.Instance().currentLifes = 2;
                }

                break;
            case 1:
                if (GameManager.Instance().currentLifes < 3)
                {
                    GameManager.Instance().currentLifes = 3;
                }
                break;
            case 2:
                if (GameManager.Instance().currentLifes < 4)
                {
                    GameManager.Instance().currentLifes = 4;
                }
                break;
            default:
                break;
        }

        GameManager.Instance().returnedFromGame = true;

        if (GameManager.Instance().useMusic)
        {
            SoundManager.Instance().PlayAudioLoop("Song");
        }

        magnetCounterMax = GameManager.Instance().planeTimeMagnet[GameManager.Instance().planeType];
        doubleCounterMax = GameManager.Instance().planeTimeDouble[GameManager.Instance().planeType];
        starCounterMax = GameManager.Instance().planeTimeStar[GameManager.Instance().planeType];
    }

    /// <summary>
    /// Ends a run: explosion, then the best distance is raised to the floored current distance, the
    /// score is posted if logged in, everything is saved, and the death popup appears one second
    /// later.
    /// </summary>
    public void Die()
    {

        MakeExplosion();
        // Keeps the old best before it may be raised below.
        GameManager.Instance().prevMaxDistance = GameManager.Instance().maxDistance;
        if (Mathf.FloorToInt(GameManager.Instance().currentDistance) > GameManager.Instance().maxDistance)
        {
            GameManager.Instance().maxDistance = Mathf.FloorToInt(GameManager.Instance().currentDistance);
        }

        if (GameManager.Instance().isLoggedIn)
        {
            FacebookSNS.Instance().PostScore(GameManager.Instance().maxDistance);
        }

        SaveChanges();

        // The string must match the Restart method name, because Invoke finds the method by name.
        Invoke("Restart", 1f);


    }

    public void SaveChanges()
    {
        GameManager.Instance().SaveAll();
    }

    /// <summary>
    /// Revives after death: shows the model again, returns to PLAYING, and through makeRescure
    /// gives a full tank, one life and a four-second star.
    /// </summary>
    public void RescueMe()
    {
        invisibleObject.SetActive(true);


        playerState = PlayerState.PLAYING;
        makeRescure();
        explosion.SetActive(false);
    }

    /// <summary>
    /// Sets state to DEAD, places and shows the explosion at the plane, and hides the plane model.
    /// </summary>
    public void MakeExplosion()
    {
        if (GameManager.Instance().useSound)
        {
            SoundManager.Instance().StopAudio("Propeller");

        }
        playerState = PlayerState.DEAD;
        explosion.transform.position = transform.position;
        explosion.SetActive(true);

        if (GameManager.Instance().useSound)
        {
            SoundManager.Instance().PlayAudio("Explosion");

        }
        invisibleObject.SetActive(false);
    }

    public void Restart()
    {
        PopUpManager.Instance().SetPopUp(PopUpManager.PopUpTypes.DEAD);
    }


    /// <summary>
    /// Moves every trail's stored points by the same offset so trails stay continuous across a
    /// world shift.
    /// </summary>
    private void OffsetTrails(Vector3 pOffset)
    {
        for (int i = 0; i < trails.Length; i++)
        {
            trails[i].RepositionPoints(pOffset);
        }
    }

    void FixedUpdate()
    {
        // The check uses the full distance from the origin, but only z is shifted. At (2, 1, 150),
        // everything moves back by (0, 0, 150).
        if (transform.position.magnitude > 100)
        {
            if (playerState != PlayerState.DEAD)
            {
                Vector3 offset = transform.position;
                offset.x = 0;
                offset.y = 0;

                SegmentManager.Instance().MoveEverything(offset);

                shouldPosition -= offset;
                delayPosition -= offset;
                // Moves the body through the rigidbody so physics sees the jump as a teleport.
                rigidbody.position -= offset;
                CameraFollow.Instance().MoveEverything(offset);
                lastPutBack = offset;
                OffsetTrails(-offset);
            }
        }
        if (playerState != PlayerState.DEAD)
        {
            // Drain grows with speed. At velocity 1 a full tank (1.0) lasts about 25 seconds; at
            // velocity 5, about 5 seconds.
            GameManager.Instance().fuel -= Time.deltaTime / 25 * GameManager.Instance().velocity;
            if (GameManager.Instance().fuel <= 0)
            {
                // A spare can silently refills the tank. Without one, the run ends.
                if (GameManager.Instance().currentFuel > 0)
                {
                    GameManager.Instance().fuel = 1;
                    if (GameManager.Instance().useSound)
                    {
                        SoundManager.Instance().PlayAudio("Fuel");
                    }
                    GameManager.Instance().currentFuel--;


                }
                else
                {
                    Die();
                }

            }
        }
        if (GameManager.Instance().fuel < 0.3f && !fuelMessageTriggered)
        {
            fuelMessageTriggered = true;
            // The warning plays only when no spare cans are left.
            if (GameManager.Instance().currentFuel == 0)
            {
                if (GameManager.Instance().useSound)
                {
                    SoundManager.Instance().PlayAudio("FuelEmpty");
                }

                MessagerManager.Instance().makeMessage(Localization.Get("LowFuel"), FontColor.RED);
            }
        }
        if (GameManager.Instance().fuel >= 0.3f)
        {
            fuelMessageTriggered = false;
        }
        // Keeps the boost effect matching the star flag, calling SetActive only when it changes.
        if (star)
        {
            if (!boost.activeSelf)
            {
                boost.SetActive(true);
            }
        }
        else
        {
            if (boost.activeSelf)
            {
                boost.SetActive(false);
            }
        }


    }

    /// <summary>
    /// Manual refuel. It does nothing when no spare cans remain.
    /// </summary>
    public void makeFuel()
    {
        if (GameManager.Instance().currentFuel > 0)
        {
            MessagerManager.Instance().makeMessage(Localization.Get("Refueled"), FontColor.GREEN);
            fuelTriggered = false;
            GameManager.Instance().currentFuel--;
            GameManager.Instance().fuel = 1;
        }
    }

    public void makeMagnet()
    {
        // Ignored while a magnet is running or the stock is empty, so stock is never spent twice
        // for one effect.
        if (!magnet && GameManager.Instance().currentMagnets > 0)
        {
            MessagerManager.Instance().makeMessage(Localization.Get("MagnetActivated"), FontColor.GREEN);
            GameManager.Instance().currentMagnets--;
            StartCoroutine(MagnetCounter());
        }
    }

    /// <summary>
    /// Adds each frame's deltaTime after the end of that frame, then resets the counter so the next
    /// use runs for the full duration.
    /// </summary>
    IEnumerator MagnetCounter()
    {
        magnet = true;
        while (magnetCounter < magnetCounterMax)
        {
            yield return new WaitForEndOfFrame();
            magnetCounter += Time.deltaTime;
        }
        magnet = false;
        magnetCounter = 0;
    }

    public void makeDouble()
    {
        if (!doubleCoin && GameManager.Instance().currentDouble > 0)
        {
            MessagerManager.Instance().makeMessage(Localization.Get("DoublerActivated"), FontColor.GREEN);
            GameManager.Instance().currentDouble--;
            StartCoroutine(DoubleCounter());
        }
    }

    /// <summary>
    /// Same timing scheme as MagnetCounter, using the doubler's own flag and counter.
    /// </summary>
    IEnumerator DoubleCounter()
    {
        doubleCoin = true;
        while (doubleCounter < doubleCounterMax)
        {
            yield return new WaitForEndOfFrame();
            doubleCounter += Time.deltaTime;
        }
        doubleCoin = false;
        doubleCounter = 0;
    }

    public void makeStar()
    {
        // The star check also blocks this during a rescue star.
        if (!star && GameManager.Instance().currentStar > 0)
        {
            MessagerManager.Instance().makeMessage(Localization.Get("Invicible"), FontColor.GREEN);
            GameManager.Instance().currentStar--;
            StartCoroutine(Star());
        }
    }

    /// <summary>
    /// Sets lives to exactly 1, whatever the count was before.
    /// </summary>
    public void makeRescure()
    {
        MessagerManager.Instance().makeMessage(Localization.Get("Rescued"), FontColor.GREEN);
        GameManager.Instance().fuel = 1;
        GameManager.Instance().currentLifes = 1;
        StartCoroutine(StarRescue());
    }

    /// <summary>
    /// Uses the same star flag and starCounter as Star, but always for a fixed four seconds.
    /// </summary>
    IEnumerator StarRescue()
    {
        star = true;
        while (starCounter < 4)
        {
            yield return new WaitForEndOfFrame();
            starCounter += Time.deltaTime;
        }
        star = false;
        starCounter = 0;
    }

    IEnumerator Star()
    {
        star = true;
        while (starCounter < starCounterMax)
        {
            yield return new WaitForEndOfFrame();
            starCounter += Time.deltaTime;
        }
        star = false;
        starCounter = 0;
    }

    /// <summary>
    /// The re-entry guard stops a second hit from starting a second blink. Over one second the
    /// model hides after 0.1 s visible and reappears after 0.05 s hidden. It always ends visible
    /// and in PLAYING.
    /// </summary>
    IEnumerator Invisibility()
    {
        if (playerState != PlayerState.INVISIBLE)
        {
            playerState = PlayerState.INVISIBLE;
            while (invisibleCounter < 1f)
            {
                if (invisibleFrameCounter > 0.1f && invisibleObject.activeSelf)
                {
                    invisibleFrameCounter = 0;
                    invisibleObject.SetActive(false);
                }
                if (invisibleFrameCounter > 0.05f && !invisibleObject.activeSelf)
                {
                    invisibleFrameCounter = 0;
                    invisibleObject.SetActive(true);
                }
                yield return new WaitForEndOfFrame();
                invisibleCounter += Time.deltaTime;
                invisibleFrameCounter += Time.deltaTime;
            }
            invisibleObject.SetActive(true);
            invisibleCounter = 0;
            invisibleFrameCounter = 0;
            playerState = PlayerState.PLAYING;
        }
    }

    /// <summary>
    /// Samples the position before and after the end of each frame. Frames with zero deltaTime are
    /// skipped to avoid dividing by zero.
    /// </summary>
    IEnumerator CalcVelocity()
    {
        while (Application.isPlaying)
        {
            prevPos = transform.position;
            yield return new WaitForEndOfFrame();
            if (Time.deltaTime > 0) currVel = (prevPos - transform.position) / Time.deltaTime;
        }
    }

    public void SetLaneDistance(float pWidth, float pHeight)
    {
        laneDistanceWidth = pWidth;
        laneDistanceHeight = pHeight;
    }


    /// <summary>
    /// Takes a "Flash" from the "Pool_Misc" pool and parents it to the plane at the flash point's
    /// local position.
    /// </summary>
    public void MakeFlash()
    {
        Transform flash = PoolManager.Pools["Pool_Misc"].Spawn("Flash");
        flash.transform.parent = gameObject.transform;
        flash.localPosition = flashPoint.localPosition;
    }

    public void SetPlayerPos(Vector3 pPosition)
    {
        middlePosition = pPosition;
    }

    void Update()
    {
        // Skipped entirely while the game state is PAUSE or DEAD.
        if (GameManager.Instance().gameState != GameManager.GameState.PAUSE && GameManager.Instance().gameState != GameManager.GameState.DEAD)
        {
            if (playerState == PlayerState.PLAYING)
            {
                // Speed eases toward the level speed only while PLAYING.
                GameManager.Instance().velocity = Mathf.Lerp(GameManager.Instance().velocity, GameManager.Instance().levelVelocities, Time.deltaTime * 2);
            }
            time += Time.deltaTime * 3;
            time = time % (Mathf.PI * 2);
            water.SetFloat("_MyTime", time);
            flag.SetFloat("_MyTime", time);

            shouldPosition = new Vector3(steerOffset.x + middlePosition.x, steerOffset.y + middlePosition.y, middlePosition.z);
            shouldMove.x = Mathf.Clamp(shouldMove.x, -50, 50);
            shouldMove.y = Mathf.Clamp(shouldMove.y, -50, 50);
            // Drops the outward part of steering once the target is past an edge, while still
            // allowing movement back inward.
            if (shouldPosition.x < middlePosition.x - laneDistanceWidth && shouldMove.x < 0)
            {
                shouldMove.x = 0;
            }
            if (shouldPosition.x > middlePosition.x + laneDistanceWidth && shouldMove.x > 0)
            {
                shouldMove.x = 0;
            }

            if (shouldPosition.y < middlePosition.y - laneDistanceHeight && shouldMove.y < 0)
            {
                shouldMove.y = 0;
            }
            if (shouldPosition.y > middlePosition.y + laneDistanceHeight && shouldMove.y > 0)
            {
                shouldMove.y = 0;
            }
            if (shouldPosition.x < middlePosition.x - laneDistanceWidth) shouldPosition.x = middlePosition.x - laneDistanceWidth;
            if (shouldPosition.x > middlePosition.x + laneDistanceWidth) shouldPosition.x = middlePosition.x + laneDistanceWidth;
            if (shouldPosition.y < middlePosition.y - laneDistanceHeight) shouldPosition.y = middlePosition.y - laneDistanceHeight;
            if (shouldPosition.y > middlePosition.y + laneDistanceHeight) shouldPosition.y = middlePosition.y + laneDistanceHeight;

            if (playerState == PlayerState.PLAYING || playerState == PlayerState.INVISIBLE)
            {
                // Divides by the plane's planeMove value, so a larger value steers slower.
                // shouldMove.x of 50 with planeMove 100 moves 0.5 units per frame.
                steerOffset += new Vector3(shouldMove.x, shouldMove.y, 0) / GameManager.Instance().planeMove[GameManager.Instance().planeType];
            }

            // Releasing touch lets steering die out at rate 5.
            if (!touch) shouldMove = Vector2.Lerp(shouldMove, Vector2.zero, Time.deltaTime * 5);

            transform.position = Vector3.Lerp(transform.position, shouldPosition, Time.deltaTime * 5);
            for (int i = 0; i < propeller.Length; i++)
            {
                // Spins each propeller at 750 degrees per second.
                propeller[i].transform.Rotate(Vector3.up * Time.deltaTime * 750);
            }

            Vector3 shouldRotation = transform.localEulerAngles;
            Vector3 characterRotation = character.transform.localEulerAngles;

            // Tilts toward twice the measured velocity. Moving right at 5 units/s gives currVel.x
            // −5, so the target yaw is 10° and the roll is −10°. The character follows at half the
            // rate.
            shouldRotation.x = Mathf.LerpAngle(shouldRotation.x, currVel.y * 2, Time.deltaTime * 20);
            shouldRotation.y = Mathf.LerpAngle(shouldRotation.y, -currVel.x * 2, Time.deltaTime * 20);
            shouldRotation.z = Mathf.LerpAngle(shouldRotation.z, currVel.x * 2, Time.deltaTime * 20);
            characterRotation.x = Mathf.LerpAngle(characterRotation.x, currVel.y * 2, Time.deltaTime * 10);
            characterRotation.y = Mathf.LerpAngle(characterRotation.y, -currVel.x * 2, Time.deltaTime * 10);
            characterRotation.z = Mathf.LerpAngle(characterRotation.z, currVel.x * 2, Time.deltaTime * 10);

            transform.localEulerAngles = shouldRotation;

            character.transform.localEulerAngles = characterRotation;
            // currVel.z is negative when flying forward, so subtracting adds distance: −20 × 0.02
            // s adds 0.4.
            if (currVel.z < 0)
            {
                GameManager.Instance().currentDistance -= currVel.z * Time.deltaTime / 1.0f;
            }
            float vol = currVel.magnitude;

            // Wind volume scales with measured speed, reaching 1 at 30 units/s.
            SoundManager.Instance().setVolume("Wind", vol / 30);
        }
    }
}
