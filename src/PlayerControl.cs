/*
 * Moves and aims the player and handles its maze placement, gun, health bar and currency pickups.
 * Each physics step, FixedUpdate starts a coroutine that turns the player toward the mouse point,
 * scales axis input by run or dash speed and writes the result as Rigidbody velocity. A dash
 * budget, acceleratorTime, drains while dashing and refills afterwards, with canAcc gating the
 * dash. Awake must find the "CurrencyCount" text before Start calls updateCurrencyText, and Start
 * assigns m_anim before equipGun uses it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerControl : Entity // Our class inherits from Entities class. PlayerControl is the child and entities is the parent
{
    /// <summary>
    /// Used both as the non-dash speed and, doubled, as the final velocity multiplier.
    /// </summary>
    [SerializeField] public float runSpeed = 22.0f; // Variable for Standard player movement speed
    [SerializeField] public float acceleration = 5.0f;
    [SerializeField] public float dashPower;
    [SerializeField] private float dashTimer; // How long the dash has been held for
    private CharacterController m_controller; // Player CharacterController
    private Vector3 movement; // Moving the character
    private Vector3 m_targetDirection; // Used for rotation
    private Quaternion m_targetRotation; // Used for rotation
    /// <summary>
    /// Smoothed input that carries over between physics steps.
    /// </summary>
    private Vector3 m_currentVelocityMod; // How fast the characters little legs are going
    private Vector3 motion; // Is where player is going
    private Vector3 m_myPos; // The position of the game object
    private Animator m_anim;
    public float gunPushBackForce = 25;
    [SerializeField] GunManager[] gunList;
    [SerializeField] Transform handHold;
    [SerializeField] Texture aimTexture;
    [SerializeField] Texture healthTexture;
    Vector3 mousePos;
    /// <summary>
    /// Pixel width of the health bar, 50 per health point: health 10 gives 500, filling the
    /// 500-wide box drawn in OnGUI.
    /// </summary>
    float healthBarLength = 0;
    MazeCell currentCell;
    MazeDirection currentDirection;
    Maze mazeInstance;
    GunManager gun;
    float currentSpeed = 0;
	float targetSpeed = 0;
	float animationSpeed = 0;
	float speed = 0;
    /// <summary>
    /// Dash budget in seconds; it drains while dashing and refills up to originAccTime.
    /// </summary>
    [SerializeField] public float acceleratorTime;
    public float originAccTime = 1.5f;
    public float recoveryTimeAcc = 0.2f;
    public bool canAcc = true;
    public int playerCurrency;
    public Text currencyCount;

    /// <summary>
    /// bonusSpeed raises regular speed and the smoothing step; bonusSpeedAccelerator adds to
    /// dashPower.
    /// </summary>
    [HideInInspector] public float bonusSpeed;
    [HideInInspector] public float bonusSpeedAccelerator;
    [HideInInspector] public float bonusAcceleratorCD;
    [HideInInspector] public float bonusHealOvertime;
    [HideInInspector] public float bonusMaxHeal;

    public AudioClip dash;
    public AudioClip pickup;

    void Awake()
    {
        currencyCount = GameObject.Find("CurrencyCount").GetComponent<Text>();
    }

    void Start ()
    {
        updateCurrencyText();
        if (FindObjectOfType<Maze>() )
        {
            mazeInstance = FindObjectOfType<Maze>().GetComponent<Maze>();
            // Random offset inside the maze bounds; SetLocation adds it to a cell position with y
            // forced to 3.
            m_myPos = new Vector3(Random.Range(0, mazeInstance.size.x ), 3, Random.Range(0, mazeInstance.size.z));
        }
        // Turns off collisions between layers 8 and 11 for the whole physics scene, not only this
        // object.
        Physics.IgnoreLayerCollision(8, 11);
		Cursor.visible = false;
		m_controller = GetComponent<CharacterController> ();
		m_anim = GetComponent<Animator> ();

        // Must come after m_anim is assigned, because equipGun writes the weapon ID to the
        // animator.
        equipGun(0);
    }
	
    void FixedUpdate()
    {
        if (Time.frameCount % 30 == 0)
            System.GC.Collect();

        // An adjustment of 0 leaves health unchanged and only recomputes healthBarLength.
        adjustHealth(0);
		dashTimer += Time.fixedDeltaTime;
		// The coroutine body runs synchronously up to its yield, so this step's velocity is set
		// before FixedUpdate continues.
		StartCoroutine(mouseMovementControl());    
		if (Input.GetButtonDown("Fire1"))
			transform.GetComponent<Rigidbody> ().AddForce (-transform.forward * gunPushBackForce, ForceMode.Impulse);

        // Releasing fire after a charge pushes 10.5 times harder: with the default 25 this is an
        // impulse of 262.5.
        if (Input.GetButtonUp("Fire1") && gun.m_chargeOccured)
            transform.GetComponent<Rigidbody>().AddForce(-transform.forward * gunPushBackForce * 10.5f, ForceMode.Impulse);

    }

    public void SetLocation (MazeCell cell)
	{ 
                        
        // The old cell is told the player left before currentCell is replaced.
        if (currentCell != null)
        {
            currentCell.OnPlayerExited();
        }

        currentCell = cell;
        
        m_myPos.y = 3;

        transform.position = cell.transform.position + m_myPos;

        currentCell.OnPlayerEntered();
	}

	void Move (MazeDirection direction)
	{
		// The player moves only through a passage edge; any other edge leaves the position
		// unchanged.
		MazeCellEdge edge = currentCell.GetEdge(direction);
		if(edge is MazePassage) 
			SetLocation(edge.otherCell); 
	}

	void Rotate (MazeDirection direction)
	{
		transform.localRotation = MazeDirections.ToRotation(direction);
		currentDirection = direction;
	}	
	// https://forum.unity3d.com/threads/unlimited-progressive-acceleration.469185/
	private float incrementTowards(float currentSpeed, float target, 
        float acceleration)
    {
        // Steps toward target by acceleration times deltaTime and clamps at target if the step
        // overshoots. Example: current 9.95, target 10, step 0.1 gives 10.05, the sign flips, so
        // 10 is returned.
        if (currentSpeed == target)
        {
            return currentSpeed;
        }
        else {
            float dir = Mathf.Sign(target - currentSpeed); 
            currentSpeed += acceleration * Time.deltaTime * dir; 
            return (dir == Mathf.Sign(target - currentSpeed)) ? 
                currentSpeed : target;
        }
    }

    public IEnumerator mouseMovementControl() // This code takes in PC Mouse for movement
	{
		mousePos = Input.mousePosition;
        float rotSpeed = 5f;
		// The plane lies at the player's height, so the look target has no height difference and
		// the player turns only about the vertical axis.
		Plane playerPlane = new Plane (Vector3.up, transform.position); // my variation of RayCasting without ending up on the ground or something dumb
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		float hitdist = 0.0f;

		if (playerPlane.Raycast (ray, out hitdist))
        {
			Vector3 targetPoint = ray.GetPoint (hitdist);
			Quaternion m_targetRotation = Quaternion.LookRotation (targetPoint - transform.position);
            // Covers rotSpeed × fixedDeltaTime of the remaining angle per step, e.g. 5 × 0.02 =
            // 10%.
            transform.rotation = Quaternion.Slerp(transform.rotation, m_targetRotation, rotSpeed * Time.fixedDeltaTime);
        }
        //What Keys are being pressed
        movement = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")); // works only for transform.forward direction and not 'world'
                                                                                           // This is causing movements acceleration
        m_currentVelocityMod = Vector3.MoveTowards(m_currentVelocityMod, movement, acceleration + bonusSpeed*Time.fixedDeltaTime); // Movement Acceleration , speed moves to target value
        // Add onto movement

        motion = m_currentVelocityMod; // Transform our movement into circles

        // Diagonal motion slow down
        motion *= (Mathf.Abs(movement.x) == 1 && Mathf.Abs(movement.z) == 1) ? 0.7f : 1.0f;// If X and Z are both at full input, return 0.7f; this number is the diagonal movement scaler
		// Any nonzero input becomes unit length, so the speed multipliers below alone set how fast
		// the player goes.
		motion = motion.normalized;

        //Stop when motion is small
        if (motion.magnitude < 0.1f)
        {
            currentSpeed = 0;
            targetSpeed = 0;
        }
        if (Input.GetMouseButton(1) && canAcc)
        {
            
            // Inside this branch the right button is already held, so speed is dashPower plus
            // bonusSpeedAccelerator.
            speed = (Input.GetMouseButton(1) ? dashPower + bonusSpeedAccelerator : runSpeed); // Which dash power

            targetSpeed = speed;
            currentSpeed = incrementTowards(currentSpeed, targetSpeed, acceleration);
            motion *= currentSpeed;

            acceleratorTime -= Time.fixedDeltaTime;
            // When the budget runs out the dash locks until the refill below completes.
            if (acceleratorTime <= 0)
            {
                this.canAcc = false;
                acceleratorTime = 0;
            }
            // Shake plays only while the player is actually moving during a dash.
            if (motion.magnitude > 0.1)
            {
                Camera.main.GetComponent<CameraShake>().Shaker(0.15f, 0.1f);
                CameraScript.AddScreenShake(transform.up * 0.6666f);
            }
        }
        else
            motion *= (Mathf.Clamp((runSpeed + bonusSpeed), 0f, 9999f)); // Regular Speed
        #region Accelerator
        // Refills at recoveryTimeAcc per second: from 0 at 0.2/s to 1.5 takes 7.5 s. Releasing the
        // dash early also sets canAcc false, so the dash stays locked until the budget is full
        // again.
        if (!this.canAcc)
        {
			acceleratorTime += recoveryTimeAcc * Time.fixedDeltaTime;
            if (acceleratorTime >= originAccTime)
            {
                this.canAcc = true;
                acceleratorTime = originAccTime;
            }
            else if (acceleratorTime < originAccTime)
                this.canAcc = false;

        }
        else if (!Input.GetMouseButton(1))
        {
			acceleratorTime += recoveryTimeAcc * Time.fixedDeltaTime;
            if (acceleratorTime >= originAccTime)
            {
                this.canAcc = true;
                acceleratorTime = originAccTime;
            }
            else if (acceleratorTime < originAccTime)
                this.canAcc = false;
        }
        #endregion
        // Regular speed with defaults and no bonus gives 22 × 44 × 0.02 = 19.36 units per second;
        // the vertical velocity is set to zero every step.
        transform.GetComponent<Rigidbody>().velocity = ((motion) * (runSpeed*2) * Time.fixedDeltaTime);
        // Animation

        m_anim.SetFloat ("Speed", Mathf.Sqrt (motion.x * motion.x + motion.z * motion.z));
		yield return null;       
    }
	
	void mouseCursorPosition()
	{
		Vector3 mousePos = Input.mousePosition;
		// GUI space has its origin at the top left, so the screen y is flipped; the 25-pixel
		// offset moves the half-size texture up and left from the pointer.
		Rect position = new Rect (mousePos.x - 25, Screen.height - mousePos.y - 25, aimTexture.width/2, aimTexture.height/2);
		GUI.Label (position, aimTexture);
		Cursor.visible = false;
	}

	void equipGun(int i)
	{
		// The previous gun is destroyed before the new one is spawned, so only one gun hangs from
		// handHold.
		if (gun)	
			Destroy (gun.gameObject);
        gun = Instantiate(gunList[i], handHold.position, handHold.rotation);
		gun.transform.parent = handHold;
		m_anim.SetFloat ("Weapon ID", gun.gunID);
	}

	// HP Mechanic

	public void adjustHealth(int adj)
	{

		// health is inherited from Entity.
		health += adj;
		healthBarLength = 50 * health;
	}

    public void updateCurrencyText()
    {
        currencyCount.text = "$: " + playerCurrency.ToString();
    }

	void OnGUI()
	{
		mouseCursorPosition ();
		// Empty 500-wide box behind the bar; the bar's width comes from healthBarLength.
		GUI.Box (new Rect (10, 45, 500, 20), "");
		GUI.DrawTexture (new Rect (10, 45, healthBarLength, 20), healthTexture);// What we have left of the HP
	
	
    }

    void OnTriggerEnter(Collider otherObject)
    {
        // A pickup plays its sound, adds its value, is destroyed and then refreshes the text.
        if (otherObject.tag == "Currency")
        {
            GetComponent<AudioSource>().PlayOneShot(pickup, 0.5f);
            playerCurrency += otherObject.GetComponent<Currency>()._CurrenValue;
            Destroy(otherObject.gameObject);
            updateCurrencyText();
        }
    }
}
