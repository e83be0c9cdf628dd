/*
 * Drives a melee enemy through distance and action states. An external trigger enables it;
 * FixedUpdate then re-measures the distance to the current player on a timer that the action state
 * sets, and picks returning, chasing or attacking. UpdatePosition moves it on each physics step.
 * The skinned mesh and non-kinematic physics are switched together and are on only while the
 * player is within visibilityDistance. Damage arrives through ApplyDamage or NetworkApplyDamage;
 * at zero hit points a delayed Detonate broadcast swaps in a dead body and parks the deactivated
 * object at its spawn, and a polling loop respawns it once the player is out of range or a network
 * hit forces it.
 */
using UnityEngine;

public class AIMelee : AINPCInteractiveBase
{
    public int dollarValue = 50;

    public Collider triggerCollider;

    public Transform spawn;

    [System.NonSerialized]
    public string enemyID;

    public ParticleEmitter particle;

    GameObject bloodGUI;

    public float speed = 0;
    public float rotationSpeed = 0;
    public int damage = 0;
    public GameObject anim;
    public AudioClip hit;

    Transform myTransform;
    Rigidbody myRigidbody;


    public NPCDistanceState currentDistanceState;
    public NPCActionState currentActionState = NPCActionState.NONE;
    public float distanceFromTarget = 71;
    public float zombieSeeDistance = 20;
    /// <summary>
    /// Detection radius actually used. A local hit raises it to visibilityDistance, and returning
    /// to spawn or respawning resets it to zombieSeeDistance.
    /// </summary>
    float zombieSeeDistanceCurrent = 20;
    public float chaseDistance = 30;
    public float attackDistance = 2;
    public float visibilityDistance = 70;
    float distanceFromSpawn = 0;

    float savedTime;

    public int dice = 3;
    public int baseDamage = 3;

    public float maximumHitPoints = 100;
    public float hitPoints = 100;
    float gotHitTimer = -1;
    float destroyDeadSeconds = 2;
    float respawnSeconds = 8;

    public GameObject deadReplacement;
    public float detonationDelay = 0;
    public Transform explosion;

    GameObject deadBody;

    public SkinnedMeshRenderer enemySkinMeshR;

    /// <summary>
    /// Only currentAudio starts true here; currentPhysics and currentVisibility start false, which
    /// matches the mesh being hidden in Start.
    /// </summary>
    bool currentPhysics, currentVisibility, currentAudio = true;
    bool isAlive = true, waitAndRespawn, forceRespawn;

    public AudioSource zombieAudio;


    //AI Stuff
    Transform target;
    float nextAllowedAttackTime, nextStateUpdateTime;
    /// <summary>
    /// updateOffset is the delay between state re-evaluations. It starts at 5, and each action
    /// state replaces it: 1.5 idle, 1 returning, 0.25 chasing, 0.1 attacking.
    /// </summary>
    float updateFrequency = 1, lastTime = -1, updateOffset = 5;
    public float secondsBetweenAttacks = 1;
	
	//Quaternion stuff.
	Quaternion tempQuaternion;
	Vector3 tempEularAngles;

    public TriggerTypes enableTriggerType = TriggerTypes.Medium;

    /// <summary>
    /// Reacts only to its own trigger type and toggles between ENABLED and DISABLED; FixedUpdate
    /// then promotes ENABLED to VISIBLE by distance.
    /// </summary>
    public override void Trigger(TriggerTypes triggerType, bool enableSwitch)
    {
        if (triggerType == enableTriggerType)
        {
            if (enableSwitch) SetDistanceState(NPCDistanceState.ENABLED);
            else SetDistanceState(NPCDistanceState.DISABLED);
        }
    }

    void Awake()
    {
        myTransform = transform;
        myRigidbody = rigidbody;
        // Coordinates are truncated toward zero by the int cast, so a spawn at (12.7, 0.4, -3.9)
        // gives "12|0|-3".
        enemyID = ((int)spawn.transform.position.x).ToString() + "|" + ((int)spawn.transform.position.y).ToString() + "|" + ((int)spawn.transform.position.z).ToString();
        name = enemyID;

        bloodGUI = GameObject.Find("GUIBloodOnCamera");
        zombieSeeDistanceCurrent = zombieSeeDistance;
    }

    void Start()
    {
        currentActionState = NPCActionState.NONE;

        // Stays hidden until SetDistanceState reaches VISIBLE.
        enemySkinMeshR.enabled = false;

        rigidbody.freezeRotation = true;
    }

    void FixedUpdate()
    {
        // currentDistanceState defaults to DISABLED, the first enum value, so nothing runs until
        // Trigger enables it.
        if (currentDistanceState == NPCDistanceState.DISABLED) return;

        if (Time.time > nextStateUpdateTime)
        {
            distanceFromTarget = Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position, myTransform.position);

            if (distanceFromTarget < visibilityDistance)  SetDistanceState(NPCDistanceState.VISIBLE);
            else SetDistanceState(NPCDistanceState.ENABLED);

            distanceFromSpawn = Vector3.Distance(spawn.position, myTransform.position);

            // Beyond 150 units the spawn point is told to destroy its object and the parent object
            // is destroyed as well, so this path needs a parent transform.
            if (distanceFromTarget > 150)
            {
                parentSpawnPoint.DestroyGameObject();
                Destroy(gameObject.transform.parent.gameObject);
            }

            else

                if (distanceFromSpawn > chaseDistance || distanceFromTarget > zombieSeeDistanceCurrent && distanceFromSpawn > attackDistance)
                {
                    // && binds tighter than ||, so it returns when past chaseDistance from spawn,
                    // or when the player is outside the detection radius while it is more than
                    // attackDistance from spawn. With the defaults 30, 20 and 2 at spawn distance
                    // 10: player at 25 means return, at 10 chase, at 1.5 attack; a distance
                    // exactly equal to a threshold can match no branch and keeps the state.
                    SetActionState(NPCActionState.RETURNTOSPAWN);
                }
                else if (distanceFromTarget < zombieSeeDistanceCurrent && distanceFromTarget > attackDistance)
                {
                    SetActionState(NPCActionState.CHASEPLAYER);
                }
                else if (distanceFromTarget < attackDistance)
                {
                    SetActionState(NPCActionState.ATTACKPLAYER);
                }
            // Uses the offset of the state just chosen, so while attacking the decision is re-made
            // ten times a second.
            nextStateUpdateTime = Time.time + updateOffset;
        }
        // Movement runs on every physics step; only the decision above is throttled.
        UpdatePosition();

    }

    void SetDistanceState(NPCDistanceState passedDistanceState)
    {
        // A repeated request for the current state is ignored. ALERT has no case here and changes
        // only the field.
        if (currentDistanceState != passedDistanceState)
        {
            currentDistanceState = passedDistanceState;

            switch (currentDistanceState)
            {
                case NPCDistanceState.DISABLED:
                    SetVisibility(false);
                    break;

                // ENABLED is hidden and kinematic like DISABLED, but FixedUpdate keeps running.
                case NPCDistanceState.ENABLED:
                    SetVisibility(false);
                    break;

                case NPCDistanceState.VISIBLE:
                    SetVisibility(true);
                    break;
            }
        }
    }

    void SetActionState(NPCActionState passedState)
    {
        // The moving states call UpdatePosition at once, so the new target is acted on in the same
        // step. IDLE only aims at the spawn and has no movement case.
        if (currentActionState != passedState)
        {
            currentActionState = passedState;
            switch (currentActionState)
            {
                case NPCActionState.IDLE:
                    updateOffset = 1.5f;
                    target = spawn;
                    anim.animation.CrossFade("Idle");
                    break;

                case NPCActionState.RETURNTOSPAWN:
                    updateOffset = 1;
                    target = spawn;
                    UpdatePosition();
                    break;

                case NPCActionState.CHASEPLAYER:
                    updateOffset = .25f;
                    target = VehicleManager.currentFPSPlayer.transform;
                    UpdatePosition();
                    break;

                case NPCActionState.ATTACKPLAYER:
                    updateOffset = .1f;
                    target = VehicleManager.currentFPSPlayer.transform;
                    UpdatePosition();
                    break;
            }
        }
    }

    void UpdatePosition()
    {
        switch (currentActionState)
        {
            case NPCActionState.RETURNTOSPAWN:
                NPCReturnToSpawn();
                break;

            case NPCActionState.CHASEPLAYER:
                NPCChaseTarget();
                break;

            case NPCActionState.ATTACKPLAYER:
                NPCAttackTarget();
                break;
        }
		// After turning toward a target at another height, pitch and roll are zeroed so the body
		// only yaws.
		tempQuaternion = myRigidbody.rotation;
		tempEularAngles = tempQuaternion.eulerAngles;
		tempEularAngles.x = 0;
		tempEularAngles.z = 0;
		tempQuaternion.eulerAngles = tempEularAngles; 
		myRigidbody.rotation = tempQuaternion;
    }

    void NPCReturnToSpawn()
    {
        anim.animation.CrossFade("Take 001");
        // Moves along its current facing at three quarters of speed, so it curves toward the spawn
        // as it turns.
        myRigidbody.rotation = Quaternion.Slerp(myRigidbody.rotation, Quaternion.LookRotation(target.position - myRigidbody.position), rotationSpeed * Time.deltaTime);
        //move
        myRigidbody.position += myTransform.forward * (speed *.75f) * Time.deltaTime;
        zombieSeeDistanceCurrent = zombieSeeDistance;

        // Compares the distanceFromSpawn from the last re-evaluation, not a fresh measurement.
        if (distanceFromSpawn < 3) SetActionState(NPCActionState.IDLE);
    }

    void NPCChaseTarget()
    {
        myRigidbody.rotation = Quaternion.Slerp(myRigidbody.rotation, Quaternion.LookRotation(target.position - myRigidbody.position), rotationSpeed * Time.deltaTime);
        //move
        myRigidbody.position += myTransform.forward * speed * Time.deltaTime;

        anim.animation.CrossFade("Take 001");
    }

    void NPCAttackTarget()
    {
        myRigidbody.rotation = Quaternion.Slerp(myRigidbody.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);

        // If the player has stepped away, it switches to chasing, which also runs one chase step
        // right away.
        if (distanceFromTarget > attackDistance) SetActionState(NPCActionState.CHASEPLAYER);

        if (Time.time > nextAllowedAttackTime)
        {
            // Unity's integer Random.Range excludes its maximum, so with baseDamage 3 and dice 3
            // each factor is 1 or 2 and damage is 1, 2 or 4.
            damage = Random.Range(1, baseDamage) * Random.Range(1, dice);
            // The message carries no argument; the rolled value stays in the damage field.
            if (GameManager.instance != null) GameManager.instance.gameObject.SendMessage("ApplyDamageFromNPC");
            anim.animation.CrossFade("Fury");
            savedTime = Time.time;
            nextAllowedAttackTime = Time.time + secondsBetweenAttacks;
        }
    }

    void SetVisibility(bool passedVisibility)
    {
        if (currentVisibility != passedVisibility)
        {
            currentVisibility = passedVisibility;
            enemySkinMeshR.enabled = passedVisibility;
        }
        // Physics follows visibility on every call, so a hidden enemy is kinematic.
        SetPhysicsEnabled(passedVisibility);
    }

    void SetPhysicsEnabled(bool passedPhysics)
    {
        if (currentPhysics != passedPhysics)
        {
            currentPhysics = passedPhysics;
            rigidbody.isKinematic = !passedPhysics;
        }
    }

    void SetAudioEnabled(bool passedAudio)
    {
        if (currentAudio != passedAudio)
        {
            Debug.Log("passedAudio = " + passedAudio);
            currentAudio = passedAudio;
            audio.enabled = passedAudio;
            if (passedAudio) audio.Play();
        }
    }

    void ApplyDamage(float damage)
    {
        ApplyDamageComplete(damage, false);
    }

    void NetworkApplyDamage(float damage)
    {
        ApplyDamageComplete(damage, true);
    }

    void ApplyDamageComplete(float damage)
    {
        ApplyDamageComplete(damage, false);
    }

    void ApplyDamageComplete(float damage, bool isNetworkCommand)
    {
        // Once hit points reach zero, further hits are ignored, so the kill is reported and
        // detonation scheduled once per life.
        if (hitPoints <= 0) return;
        hitPoints -= damage;
        // Local hits widen detection and are reported to GameManager by name. Network hits are not
        // reported again; one that lands during the respawn wait forces the respawn.
        if (isNetworkCommand == false)
        {
            zombieSeeDistanceCurrent = visibilityDistance;
            GameManager.ApplyDamageToMob(name);
        }

        else if (waitAndRespawn)
        {
            forceRespawn = true;
        }

        // Blood added is damage times 9 over distance: 10 damage at 4.5 units adds 20, and at 9
        // units adds 10.
        if (distanceFromTarget < 15) bloodGUI.SendMessage("AddBlood", damage / (distanceFromTarget / 9));

        if (hitPoints <= 0)
        {
            if (isAlive)
            {
                // After detonationDelay seconds, DelayedDetonate broadcasts Detonate to this
                // object and its children.
                Invoke("DelayedDetonate", detonationDelay);
            }

            if (isNetworkCommand == false)
            {
                GameManager.KilledMob(name);
            }
        }
    }

    void DelayedDetonate()
    {
        if (isAlive) BroadcastMessage("Detonate");
    }

    void Detonate()
    {
        if (isAlive)
        {
            isAlive = false;
            if (deadReplacement)
            {
                deadBody = Instantiate(deadReplacement, transform.position, transform.rotation) as GameObject;
                // The body's velocity is the player's forward vector, which sends it along the
                // direction the player faces.
                deadBody.rigidbody.velocity = VehicleManager.currentFPSPlayer.transform.forward;
            }
            forceRespawn = false;
            //Set the parent transform to the start position, so the children can't wander off.
            transform.position = spawn.position;

            // Deactivates this object and its children until Respawn. The dead body, a separate
            // instance, is destroyed after destroyDeadSeconds, and respawning is allowed after
            // respawnSeconds.
            gameObject.SetActiveRecursively(false);
            Invoke("RemoveDeadBody", destroyDeadSeconds);
            Invoke("AllowRespawn", respawnSeconds);
        }
    }

    void RemoveDeadBody()
    {
        Destroy(deadBody);
    }

    void AllowRespawn()
    {
        // The flag stops a second call from starting a parallel polling loop.
        if (waitAndRespawn == false)
        {
            waitAndRespawn = true;
            AllowRespawnLoop();
        }
    }

    void AllowRespawnLoop()
    {
        if (waitAndRespawn)
        {
            if (forceRespawn)
            {
                forceRespawn = false;
                waitAndRespawn = false;
                Respawn();
            }
            else
            {
                // While the player is within visibilityDistance the check repeats every 3 seconds;
                // a forced respawn skips this distance test.
                distanceFromTarget = Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position, myTransform.position);
                if (distanceFromTarget < visibilityDistance)
                {
                    Invoke("AllowRespawnLoop", 3);
                }
                else
                {
                    waitAndRespawn = false;
                    Respawn();
                }
            }
        }
    }

    void Respawn()
    {
        // Detonate already moved it to the spawn, so it reappears there with full hit points.
        hitPoints = maximumHitPoints;
        gameObject.SetActiveRecursively(true);
        isAlive = true;
        zombieSeeDistanceCurrent = zombieSeeDistance;
    }
}
