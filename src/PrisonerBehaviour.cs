/*
 * Drives one scripted character through a path of Point markers with a NavMeshAgent, setting an
 * integer "State" animator parameter for each leg and each stop. Vehicle enemies skip the path and
 * only react to player fire. Start caches components, waits for Constants.BeginPressed and can
 * trigger a delayed panic. After that, Update uses counter, TCount, index and DestSet to choose
 * between walking to TargetPoints[index], arriving (switchState) and, once AttackDelayTimer passes
 * AttackAfterTime, chasing or attacking enemyTarget. MouseLook.PlayerFire calls Panic or
 * PanicInVehicle, which send the character to a shoot point or the nearest panic point. The
 * turning coroutines zero counter while they rotate, so a stop's stay time starts only after the
 * turn finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PrisonerBehaviour : MonoBehaviour {
    /// <summary>
    /// Child name looked up in Start to fill _PointerTarget.
    /// </summary>
    public const string PointerTargetTag = "PointerTargetTag";

    /// <summary>
    /// When true, the path index wraps back to the first point. When false, it stops at the last
    /// point.
    /// </summary>
    public bool loop = true;

    /// <summary>
    /// If set, the SIT animation lowers agent.baseOffset to offsetValue, and setDest restores
    /// initialOffset when the character walks again.
    /// </summary>
    public bool AdjustOffsetWhileSitting;
    public float offsetValue;
    private float initialOffset;

    public bool should_not_panic_if_activated = false;

    private SoundManager sm;

    

    public AudioSource fireSound;
    /// <summary>
    /// Seconds to wait after the game starts before forcing MouseLook.TriggerPanic. Zero or a
    /// negative value skips this.
    /// </summary>
    public float TriggerPanic = -1;

    public bool IsVehicleEnemy = false;

    public bool IsBoss = false;

    public GameObject TargetGO;

    public GameObject PanicPoint;

    /// <summary>
    /// Points under PanicPoint; Panic swaps them in as TargetPoints.
    /// </summary>
    private Point[] PanicPoint_list;

    private Point[] TargetPoints;

    private Transform currentTarget;

    /// <summary>
    /// Seconds since the character arrived at its current point. Update moves on only once counter
    /// reaches TCount; for example, with stayTime 3 it leaves after about 3 seconds of frame time.
    /// </summary>
    private float counter;

    /// <summary>
    /// Stay time of the point most recently arrived at, taken from its Point.stayTime.
    /// </summary>
    private float TCount;

    /// <summary>
    /// Grows every active frame. Once it exceeds AttackAfterTime, enemyTarget replaces the path in
    /// setDest and in Update's attack branch.
    /// </summary>
    private float AttackDelayTimer;

    /// <summary>
    /// Grows only while this character is within distThreshold of enemyTarget. Below HitEnemyTime
    /// it plays random attack animations; after that FinalBlow runs.
    /// </summary>
    private float HittingTimer;

    /// <summary>
    /// Distance in world units that counts as having reached a point or a target.
    /// </summary>
    private float distThreshold = 7.0f;

    /// <summary>
    /// Agent speed read in Start; run transitions use WalkSpeed + 1.5 and SNEAK uses half of it.
    /// </summary>
    private float WalkSpeed;

    public Animator animator;

    private NavMeshAgent agent;

    private int index = 0;

    public Transform enemyTarget;

    public float AttackAfterTime;

    public float HitEnemyTime;

    private MouseLook mouseLookScript;

    private PrisonerBehaviour enemyPB;

    private float DefColliderPosZ;

    private float DefColliderRadius;

    private BoxCollider collider;

    public GameObject MuzzleFlash;
    public float shootDamage = 1.0f;

    private float Radial = 375.0f * Screen.width / 800.0f;
    private Transform _PointerTarget;
    public float indicator_offset = 30.0f;
    private Vector3 MuzzleScale;
    private EnemyScript _enemyScript;
    /// <summary>
    /// canShoot allows firing on panic, ShootMode reroutes the path to ShootPoint, and isShooting
    /// is true while the fire loop should keep going.
    /// </summary>
    public bool canShoot;
    public bool ShootMode;
    public bool isShooting;
    public Transform ShootingTarget;
    public Point ShootPoint;

    public GameObject CarryItem;

    public GameObject thiefTarget;

    private bool scared = false;

    private Animator enemyAnimator;

    private NavMeshAgent enemyAgent;

    public bool isThief;

    public GameObject stolenItem;

    /// <summary>
    /// Set once the path has been pointed at thiefTarget, so the rewrite happens only once.
    /// </summary>
    private bool chasePathSet;

    private bool snatched;

    public GameObject BulletTrail;

    /// <summary>
    /// True after SetDestination for the current leg, so setDest is not called again every frame.
    /// It is cleared on arrival, when the thief target moves away and by Panic.
    /// </summary>
    private bool DestSet = false;

    private Point NextPoint;

    /// <summary>
    /// Guards FinalBlow so it runs once.
    /// </summary>
    private bool killed = false;

    private RaycastHit hit;

    private PlayerScript playerScript;

    public bool DontPanic;

    /// <summary>
    /// Limits the path reroute in Panic and PanicInVehicle to the first call.
    /// </summary>
    private bool ExecutedOnce = false;

    private bool panic = false;
    /// <summary>
    /// Start runs as a coroutine: the setup above the BeginPressed wait happens on the first frame,
    /// and the panic timer and indicator setup run only after the game starts.
    /// </summary>
    IEnumerator Start () {
        
        _enemyScript = GetComponent<EnemyScript>();
        // Clears the shared flag that Panic later sets to true and that enemies_enabler watches.
        Constants.enable_enemies = false;
        sm = FindObjectOfType<SoundManager>();
        playerScript = FindObjectOfType<PlayerScript>();
        if(MuzzleFlash != null)
        {
            MuzzleScale = MuzzleFlash.transform.localScale;
        }
        _PointerTarget = transform.FindChild(PointerTargetTag);
        _Enemy = GetComponent<EnemyScript>();

        mouseLookScript = FindObjectOfType(typeof(MouseLook)) as MouseLook;
        if(!IsVehicleEnemy)
        {
            // Non-vehicle characters need TargetGO; its Point children, in hierarchy order, form
            // the path.
            TargetPoints = TargetGO.GetComponentsInChildren<Point>();

            if (PanicPoint)
            {
                PanicPoint_list = PanicPoint.GetComponentsInChildren<Point>();
            }

            agent = GetComponent <NavMeshAgent>();
            initialOffset = agent.baseOffset;
        }
        animator = GetComponentInChildren<Animator>();

        // Starts on state 1, the same value switchState sets when a point is reached.
        animator.SetInteger("State", 1);

        if(!IsVehicleEnemy)
        {
            WalkSpeed = agent.speed;
            currentTarget = TargetPoints[index].transform;
            // counter starts equal to TCount, so the first active Update already meets counter >=
            // TCount and heads for the first point.
            counter = TCount = TargetPoints[index].stayTime;
        }
        collider = GetComponent<BoxCollider>();
       if(enemyTarget)
        {
            enemyAnimator = enemyTarget.GetComponentInChildren<Animator>();
            enemyPB = enemyTarget.GetComponent<PrisonerBehaviour>();
        }


        while (!Constants.BeginPressed)
        {
            yield return new WaitForSeconds(0.1f);
        }
        if(TriggerPanic > 0)
        {
            yield return new WaitForSeconds(TriggerPanic);
            mouseLookScript.TriggerPanic();
            
        }
        // The indicator sprite is shown only when an Indicator texture is assigned.
        if(Indicator)
        {
            if(IndicatorSprite)
            {
                IndicatorSprite.enabled = true;
            }
        }
       else
        {
            if (IndicatorSprite)
            {
                IndicatorSprite.enabled = false;
            }
        }
    }

    /// <summary>
    /// Subscribes to the static player-fire event, and OnDisable removes the same handler.
    /// IsVehicleEnemy must not change while the object is enabled, or OnDisable would remove the
    /// wrong handler.
    /// </summary>
    void OnEnable()
    {
        if (!IsVehicleEnemy)
        {
            MouseLook.PlayerFire += Panic;
        }
        else
        {
            MouseLook.PlayerFire += PanicInVehicle;
        }
    }

    void OnDisable()
    {
        if (!IsVehicleEnemy)
        {
            MouseLook.PlayerFire -= Panic;
        }
        else
        {
            MouseLook.PlayerFire -= PanicInVehicle;
        }
    }

    void StartLookAtTarget()
    {
        StartCoroutine("LookAtTarget");
    }

    void Update()
    {
        if(!_Enemy.IsAlive && IndicatorSprite)
        {
                IndicatorSprite.enabled = false;
        }
        

        // Before the game starts, and for every vehicle enemy, the rest of Update is skipped. A
        // vehicle enemy with ShootMode and canShoot schedules a one-second-delayed turn toward its
        // target on every such frame.
        if (!Constants.BeginPressed || IsVehicleEnemy)
        {
            if (ShootMode && canShoot)
                {
                        Invoke("StartLookAtTarget", 1.0f);
                }
            return;
        }

        // A character whose thiefTarget is alive chases the thief. Beyond 5 units, counter =
        // TCount and DestSet = false force a fresh path each frame. Within 5 units counter is held
        // at 0, so the character stops advancing.
        if (thiefTarget && thiefTarget.GetComponent<EnemyScript>().IsAlive)
        {
            if (!chasePathSet)
            {
                // Every path slot is overwritten with the thief's own Point, so whatever the index
                // is, the destination is the thief.
                for(int i = 0; i < TargetPoints.Length; ++i)
                {
                    TargetPoints[i] = thiefTarget.GetComponent<Point>();
                }
                chasePathSet = true;
            }

            Debug.Log("ThresholdTest: "  + Vector3.Distance(transform.position, currentTarget.position));


            if (Vector3.Distance(transform.position, thiefTarget.transform.position) > 5.0f)
            {
                DestSet = false;
                counter = TCount;
            }
            else
            {
                counter = 0.0f;
            }
        }

        AttackDelayTimer += Time.deltaTime;
            counter += Time.deltaTime;

        // Stops the shooting loop as soon as this character's health reaches zero.
        if (_enemyScript.currentHealth <= 0)
        {
            StopCoroutine("fire");
        }

        if (counter >= TCount)
        {
            currentTarget = TargetPoints[index].transform;

            // Far from the point, the agent is sent there once per leg. Within distThreshold the
            // character arrives: switchState starts the stay and the index moves on.
            if (Vector3.Distance(transform.position, currentTarget.position) > distThreshold)
            {
                if (!DestSet)
                {
                    setDest();
                }
            }
            else
            {
                switchState();

                if (loop)
                {
                    // Example with 4 points and loop on: index 3 becomes (3 + 1) % 4 = 0. With
                    // loop off, index stays at 3.
                    index = index + 1;
                    index = index % TargetPoints.Length;
                }
                else
                {
                    if (index < TargetPoints.Length - 1)
                    {
                        ++index;
                    }
                }
                DestSet = false;
            }


        }
        else if (enemyTarget != null && AttackDelayTimer > AttackAfterTime && !snatched)
            {
            // Zeroing counter each frame keeps later frames in this attack branch rather than the
            // path branch, as long as TCount is larger than one frame's delta.
            counter = 0.0f;
            currentTarget = enemyTarget;

            float distToTarget = Vector3.Distance(transform.position, currentTarget.position);

            // A thief within reach starts snatch once. Farther away it keeps walking toward the
            // victim while alive.
            if(isThief)
            {
                if (distToTarget < distThreshold && !snatched)
                {
                    snatched = true;
                    StartCoroutine("snatch");
                }
                else
                {
                    if (!snatched)
                    {
                        if (GetComponent<EnemyScript>().IsAlive)
                        {
                            setDest();
                        }

                        
                    }
                }
            }

            else if (Vector3.Distance(transform.position, currentTarget.position) > distThreshold)
            {
                    // The victim is frozen on the first frame of the approach, and FaceAttacker,
                    // started on each of these frames, turns it toward this character.
                    StartCoroutine("FaceAttacker");
            if (!scared)
            {
                stopTargetMovement();
                scared = true;
            }
            setDest();
            }
                else
                {
                    // In range, each frame keeps the player's panic triggered and counts hitting
                    // time toward HitEnemyTime.
                    mouseLookScript.TriggerPanic();
                    HittingTimer += Time.deltaTime;

                    if (HittingTimer < HitEnemyTime)
                    {
                        SwitchAttackingState();
                    }
                    else
                    {
                        if (!killed)
                        {
                            FinalBlow();
                        }
                    }
                    
                }

            
            
        }
    }

    /// <summary>
    /// Fires once per second while isShooting is set and the game is not over. It hurts
    /// ShootingTarget's EnemyScript if there is one, otherwise the player. It damages only while
    /// this character has health left, and turns shooting off once the victim's health reaches
    /// zero.
    /// </summary>
    IEnumerator fire()
    {
        while (isShooting && !Constants.isGameOver)
        {
            if (MuzzleFlash != null)
            {
                animateMuzzle();
            }

            if(ShootingTarget)
            {
                EnemyScript es = ShootingTarget.GetComponent<EnemyScript>();
                if (GetComponent<EnemyScript>().currentHealth > 0)
                {
                    animator.SetInteger("State", 28);
                    es.setDamage(shootDamage, ShootingTarget.transform.position);
                }

                if (es.currentHealth <= 0)
                {
                    isShooting = false;
                    canShoot = false;
                }
            }
            else
            {
                if (GetComponent<EnemyScript>().currentHealth > 0)
                {
                    playerScript.DamageHealth(shootDamage);
                }

                if (playerScript.playerCurrentHealth <= 0)
                {
                    isShooting = false;
                    canShoot = false;
                }
            }
            yield return new WaitForSeconds(1.0f);
        }
    }

    /// <summary>
    /// Restores the scale saved in Start before each shot, because the ping-pong tween toward zero
    /// leaves the flash part-way shrunk. It cancels any running tween first, and onMuzzleComplete
    /// hides the flash half a second later.
    /// </summary>
    void animateMuzzle()
    {
        MuzzleFlash.SetActive(true);
        MuzzleFlash.transform.localScale = MuzzleScale;
        if (fireSound != null)
        {
            fireSound.Play();
        }
        LeanTween.cancel(MuzzleFlash);
        LeanTween.scale(MuzzleFlash, Vector3.zero, .02f).setLoopPingPong();

        Invoke("onMuzzleComplete", 0.5f);
    }

    /// <summary>
    /// Moves the trail along its own forward direction at 100 units per second, checking once per
    /// frame, until the coroutine is stopped. If the trail is gone it just keeps waiting.
    /// </summary>
    IEnumerator moveForward(GameObject trail)
    {
        float speed = 100.0f;

        while (true)
        {
            if (trail)
            {
                trail.transform.Translate(trail.transform.forward * speed * Time.deltaTime, Space.World);
            }
            yield return new WaitForEndOfFrame();
        }
    }

    void onMuzzleComplete()
    {
        MuzzleFlash.SetActive(false);
        animator.SetInteger("State", 27);
    }

    /// <summary>
    /// Freezes the victim: it sets the victim's animator state to 26 and zeroes its agent speed.
    /// </summary>
    private void stopTargetMovement()
    {
        enemyAnimator.SetInteger("State", 26);
        enemyPB.disableNavmeshAgent();
        
    }

    /// <summary>
    /// A zero speed also makes setDest return early, so the character stays put until something
    /// restores its speed, as snatch does for its victim.
    /// </summary>
    public void disableNavmeshAgent()
    {
        agent.speed = 0f;
        
    }

    /// <summary>
    /// Starts a walking leg. It returns early if this character is dead or its speed is zero. The
    /// animation and speed come from NextPoint, but the agent always heads for currentTarget, which
    /// Update has already set. Example with WalkSpeed 3: MALERUN, FEMALERUN and FREAKOUT use 4.5,
    /// SNEAK uses 1.5, and the other transitions keep 3.
    /// </summary>
    private void setDest()
    {

        // Stops the laugh the DANCE stop starts, even when the early return below is taken.
        SoundManager.GetInstance().StopSound(SoundManager.Sound.SILLYLAUGH);
        if(!_Enemy.IsAlive || agent.speed == 0)
        {
            return;
        }
        if (agent && AdjustOffsetWhileSitting)
        {
            agent.baseOffset = initialOffset;
        }


        if (enemyTarget && AttackDelayTimer > AttackAfterTime)
        {
            NextPoint = enemyTarget.GetComponent<Point>();
        }
        else
        {
            NextPoint = TargetPoints[index];
        }

        agent.speed = WalkSpeed;

        // In shoot mode the transition table is ignored: firing stops, and the character runs to
        // ShootPoint at the boosted speed.
        if (ShootMode)
        {
            isShooting = false;
            StopCoroutine("fire");
            animator.SetInteger("State", 7);
            agent.speed = WalkSpeed + 1.5f;
        }

        else if (NextPoint.ArrivePointAnim == Point.Transition.IDLE)
        {
            animator.SetInteger("State", 2);
        }
        else if (NextPoint.ArrivePointAnim == Point.Transition.MALERUN)
        {
            animator.SetInteger("State", 7);
            agent.speed = WalkSpeed+1.5f;
        }
        
        else if (NextPoint.ArrivePointAnim == Point.Transition.FEMALEWALK)
        {
            animator.SetInteger("State", 35);
            
        }
        else if (NextPoint.ArrivePointAnim == Point.Transition.FEMALERUN)
        {
            animator.SetInteger("State", 34);
            agent.speed = WalkSpeed + 1.5f;
        }
        else if (NextPoint.ArrivePointAnim == Point.Transition.FREAKOUT)
        {
            animator.SetInteger("State", 19);
            agent.speed = WalkSpeed + 1.5f;
        }
        else if (NextPoint.ArrivePointAnim == Point.Transition.BriefCaseWalk)
        {
            animator.SetInteger("State", 33);
        }
        else if (NextPoint.ArrivePointAnim == Point.Transition.SNEAK)
        {
            animator.SetInteger("State", 6);
            agent.speed = WalkSpeed/2;
        }
        else if (NextPoint.ArrivePointAnim == Point.Transition.CAUTIOUSWALK)
        {
            animator.SetInteger("State", 3);
        }
        else if (NextPoint.ArrivePointAnim == Point.Transition.CLIMBING)
        {
            animator.SetInteger("State", 5);
        }
        else if (NextPoint.ArrivePointAnim == Point.Transition.AIMWALK)
        {
            animator.SetInteger("State", 45);
        }

        if (agent.enabled)
        {
            agent.SetDestination(currentTarget.position);
        }
        
        // DestSet becomes true even when the agent is disabled and no destination was set.
        DestSet = true;
    }

    /// <summary>
    /// Runs only when the victim's Point asks for SNACKPURSE. It plays the snatch, calls Panic
    /// (which passes the thief check because snatched is already true), and freezes the victim for
    /// 2 seconds while the carried item moves from the victim to stolenItem. Afterwards the
    /// victim's speed comes back, and setting its thiefTarget makes the victim's Update chase this
    /// thief.
    /// </summary>
    IEnumerator snatch()
    {
        NextPoint = enemyTarget.GetComponent<Point>();
        if (isThief && NextPoint.PlayAnimation == Point.Anim.SNACKPURSE)
        {
            animator.SetInteger("State", 16);
            Panic();
            NavMeshAgent enemyAgent = enemyTarget.GetComponent<NavMeshAgent>();

            float initialSpeed = enemyAgent.speed;
            enemyAgent.speed = 0f;
            enemyTarget.GetComponentInChildren<Animator>().SetInteger("State", 19);
            PrisonerBehaviour victimBehaviour = enemyTarget.GetComponent<PrisonerBehaviour>();
            victimBehaviour.CarryItem.SetActive(false);
            stolenItem.SetActive(true);
            yield return new WaitForSeconds(2f);
            // counter = TCount sends this thief's next Update back to its path branch.
            counter = TCount;
            Point[] targets = enemyTarget.GetComponent<PrisonerBehaviour>().TargetGO.GetComponentsInChildren<Point>();
            for(int i = 0; i < targets.Length; ++i)
            {
                targets[i] = GetComponent<Point>();
                ++i;
            }
            enemyAgent.speed = initialSpeed;
            victimBehaviour.thiefTarget = gameObject;
        }

    }
    
    void FinalBlow()
    {
        NextPoint = enemyTarget.GetComponent<Point>();
        killed = true;

        NextPoint = enemyTarget.GetComponent<Point>();
    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so value is 0, 1 or 2, giving states 14, 15
    /// or 17. Each choice faces enemyTarget and restarts the stay timer.
    /// </summary>
    void SwitchAttackingState()
    {
        int value = Random.Range(0, 3);
        if (value == 0)
        {
            StartCoroutine("LookForward");
            animator.SetInteger("State", 14);
            counter = 0.0f;

            

        }
        else if (value == 1)
        {
            StartCoroutine("LookForward");
            animator.SetInteger("State", 15);
            counter = 0.0f;
        }
        else if (value == 2)
        {
            StartCoroutine("LookForward");
            animator.SetInteger("State", 17);
            counter = 0.0f;
        }
    }

    /// <summary>
    /// Handles arriving at currentTarget. It sets the stay time from the Point and zeroes counter
    /// to start it, then either starts shooting or, after 0.01 seconds, plays the point's
    /// animation. The delay lets the idle state 1 set here take effect before the new state.
    /// </summary>
    void switchState()
    {
        NextPoint = currentTarget.GetComponent<Point>();
            animator.SetInteger("State", 1);

            // The turn to face the point's direction happens here only while the gameplay tutorial
            // preference is not yet recorded as done.
            if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
            {
                StartCoroutine("LookForward");
            }

        TCount = NextPoint.stayTime;
        counter = 0;

        if (ShootMode)
        {
            Invoke("ShootTarget", 0.01f);
            


        }
        else if (NextPoint.PlayAnimation != Point.Anim.IDLE)
        {
            Invoke("switchAfterDelay", .01f);

        }
    }

    /// <summary>
    /// The isShooting check keeps a second fire loop from starting while one is already running.
    /// </summary>
    void ShootTarget()
    {
        if (isShooting)
        {
            return;
        }
         animator.SetInteger("State", 27);
        isShooting = true;
        StartCoroutine("fire");
        StartCoroutine("LookAtTarget");
        
    }

    /// <summary>
    /// Maps the arrived Point's PlayAnimation to an animator state. Each branch zeroes counter, so
    /// the stay time counts from when the animation starts. An IDLE point never reaches here, and
    /// any value without a branch leaves state 1.
    /// </summary>
    void switchAfterDelay()
    {
        if (NextPoint.PlayAnimation == Point.Anim.WARNING)
        {
            animator.SetInteger("State", 8);
            StartCoroutine("LookForward");
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.ANGRYMODE)
        {
            animator.SetInteger("State", 9);
            StartCoroutine("LookForward");
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.WAVE)
        {
            animator.SetInteger("State", 10);
            StartCoroutine("LookForward");
            counter = 0.0f;

        }
        else if (NextPoint.PlayAnimation == Point.Anim.POINT)
        {
            animator.SetInteger("State", 11);
            StartCoroutine("LookForward");
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.TALK)
        {
            animator.SetInteger("State", 12);
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.SHRUG)
        {
            animator.SetInteger("State", 13);
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.BriefCasePick)
        {
            animator.SetInteger("State", 32);
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.HandShake)
        {
            animator.SetInteger("State", 30);
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.DUCKDUEFEAR)
        {
            animator.SetInteger("State", 20);
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.DANCE)
        {
            StartCoroutine("LookForward");
            SoundManager.GetInstance().Play(SoundManager.Sound.SILLYLAUGH);
            animator.SetInteger("State", 36);
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.HITREACTION)
        {
            animator.SetInteger("State", 21);
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.HOSTAGE)
        {
            animator.SetInteger("State", 23);
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.HOSTAGEREACTION)
        {
            animator.SetInteger("State", 22);
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.DUCK)
        {
            animator.SetInteger("State", 24);
            StartCoroutine("LookForward");
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.CONVERSATION)
        {
            animator.SetInteger("State", 25);
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.SCARED)
        {
            animator.SetInteger("State", 26);
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.GolfShot)
        {
            animator.SetInteger("State", 31);
            counter = 0.0f;

        }
        else if (NextPoint.PlayAnimation == Point.Anim.SIT)
        {
            // SIT lowers the agent offset when configured; setDest puts initialOffset back on the
            // next leg.
            animator.SetInteger("State", 4);
            if (AdjustOffsetWhileSitting)
            {
                agent.baseOffset = offsetValue;
            }
            StartCoroutine("LookForward");
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.BOMBPLANT)
        {
            animator.SetInteger("State", 18);
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.BRIEFCASE_EXCHANGE)
        {
            animator.SetInteger("State", 44);
            counter = 0.0f;
        }
        else if (NextPoint.PlayAnimation == Point.Anim.SHOOT)
        {
            animator.SetInteger("State", 28);
            counter = 0.0f;

        }
    }

    /// <summary>
    /// Turns toward ShootingTarget, or toward the player if there is none, re-aiming each frame. It
    /// stops once Constants.AngleDiff of the yaw values is within 1 degree. At 60 fps the lerp
    /// factor is about 0.17, so each frame closes about a sixth of the remaining angle. counter is
    /// held at 0 for the whole turn.
    /// </summary>
    IEnumerator LookAtTarget()
    {
        if(ShootingTarget)
        {
            Quaternion targetRotation = Quaternion.LookRotation(ShootingTarget.transform.position - transform.position);
            float rotThreshold = 1f;

            while (Constants.AngleDiff(transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) > rotThreshold)
            {
                targetRotation = Quaternion.LookRotation(ShootingTarget.transform.position - transform.position);
                counter = 0f;
                transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 10);
                yield return null;
            }
        }

        else
        {
            Quaternion targetRotation = Quaternion.LookRotation(playerScript.transform.position - transform.position);
            float rotThreshold = 1f;

            while (Constants.AngleDiff(transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) > rotThreshold)
            {
                targetRotation = Quaternion.LookRotation(playerScript.transform.position - transform.position);
                counter = 0f;
                transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 10);
                yield return null;
            }
        }
        yield return null;
    }

    /// <summary>
    /// Faces enemyTarget if set; otherwise it lines up with NextPoint's forward direction, so
    /// NextPoint must already be set. counter is held at 0 until the yaw is within 1 degree.
    /// </summary>
    IEnumerator LookForward()
    {
        if (enemyTarget)
        {
            Quaternion targetRotation = Quaternion.LookRotation(enemyTarget.transform.position - transform.position);
            float rotThreshold = 1f;

            while (Constants.AngleDiff(transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) > rotThreshold)
            {
                targetRotation = Quaternion.LookRotation(enemyTarget.transform.position - transform.position);
                counter = 0f;
                transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 10);
                yield return null;
            }
        }
        else
        {
            Quaternion targetRotation;
            if (!panic)
            {
                targetRotation = Quaternion.LookRotation(NextPoint.transform.forward);
            }
            else
            {
                targetRotation = Quaternion.LookRotation(NextPoint.transform.forward);
            }
            float rotThreshold = 1f;

            while (Constants.AngleDiff(transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) > rotThreshold)
            {
                if (!panic)
                {
                    targetRotation = Quaternion.LookRotation(NextPoint.transform.forward);
                }
                else
                {
                    targetRotation = Quaternion.LookRotation(NextPoint.transform.forward);
                }
                counter = 0f;
                transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 10);
                yield return null;
            }
        }
        yield return null;
    }

    /// <summary>
    /// After a second, turns the attack victim to face this character, which is the
    /// attacker.
    /// </summary>
    IEnumerator FaceAttacker()
    {
        if (enemyTarget)
        {

            yield return new WaitForSeconds(1f);
            Quaternion targetRotation = Quaternion.LookRotation(transform.position - enemyTarget.transform.position);
            float rotThreshold = 1f;

            while (Constants.AngleDiff(enemyTarget.transform.rotation.eulerAngles.y,targetRotation.eulerAngles.y) > rotThreshold)
            {
                targetRotation = Quaternion.LookRotation(transform.position - enemyTarget.transform.position);
                counter = 0f;
                // The victim turns at a factor of deltaTime * 2, slower than this character's own
                // turns at deltaTime * 10.
                enemyTarget.transform.rotation = Quaternion.Lerp(enemyTarget.transform.rotation, targetRotation, Time.deltaTime * 2);
                yield return null;
            }
            
            
        }
    }

    /// <summary>
    /// Reaction to a player shot. DontPanic opts out, and a thief reacts only after its snatch.
    /// Only the first qualifying call reroutes the character: either to ShootPoint as the last path
    /// entry in shoot mode, or to the nearest panic point. Setting counter = TCount and DestSet =
    /// false makes the next Update leave at once.
    /// </summary>
    public void Panic()
    {
        if (DontPanic)
        {
            return;
        }
        if (!isThief || isThief && snatched)
        {
            if (canShoot && !ExecutedOnce && ShootPoint != null)
            {
                ShootMode = true;
                ExecutedOnce = true;
                counter = TCount;
                DestSet = false;
                index = TargetPoints.Length - 1;
                // Writes ShootPoint into the existing TargetPoints array in place, over its last
                // entry.
                TargetPoints[index] = ShootPoint;
            }
            else if (PanicPoint != null && !ExecutedOnce)
            {
                panic = true;

                ExecutedOnce = true;
                counter = TCount;
                DestSet = false;

                float leastDist = 1e9f;
                int idx = 0;

                // Picks the nearest panic point; for distances 12, 5 and 9 it picks idx = 1. With
                // an empty list idx stays 0.
                for (int i = 0; i < PanicPoint_list.Length; ++i)
                {
                    if (Vector3.Distance(transform.position, PanicPoint_list[i].transform.position) < leastDist)
                    {
                        leastDist = Vector3.Distance(transform.position, PanicPoint_list[i].transform.position);
                        idx = i;
                    }
                }
                index = idx;
                TargetPoints = PanicPoint_list;
                // Signals enemies_enabler to start activating its enemies.
                Constants.enable_enemies = true;
            }

        }
    }

    /// <summary>
    /// Vehicle enemies have no path, so they switch to shoot mode once and then start shooting on
    /// a player shot while canShoot is set and they are not shooting already.
    /// </summary>
    public void PanicInVehicle()
    {
        if (canShoot && !ExecutedOnce)
        {
            ShootMode = true;
            ExecutedOnce = true;
            counter = TCount;
            DestSet = false;
        }
        // ShootTarget runs on every call while canShoot is set; its isShooting check keeps a
        // single fire loop.
        if (canShoot)
        {
            ShootTarget();
        }
    }

    /// <summary>
    /// Start checks only whether this is assigned, to decide whether IndicatorSprite is shown.
    /// </summary>
    public Texture Indicator;
    public Vector2 IndicatorDimension;
    public SpriteRenderer IndicatorSprite;
    /// <summary>
    /// Filled in Start from the same EnemyScript as _enemyScript; used for the alive checks in
    /// Update and setDest.
    /// </summary>
    EnemyScript _Enemy;
}
