/*
 * Uses the same translate-based WASD movement as a climbing player and adds a stamina value that
 * drains while climbing. Climbing is set by a wall trigger, or by pressing Q while touching an
 * object named Wall. It is cleared by any other collision-stay call or by leaving a wall trigger.
 * Q inside a vent trigger toggles ventilation, which picks the layer and camera mask on each step.
 * Anything tagged deadly, whether trigger or collision, reloads the current scene.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public float moveSpeed = 10;
    public float jumpSpeed = 10;
	public float maxStamina = 100;
	public float curStamina = 100;
	public bool climbing;
	public Rigidbody2D rb;
	public Transform Spawnpoint;
	public bool ventilation;
	private Vector3 spawn;
	public GUIStyle staminaBar;
	private float staminaBarLength;
	
	projectileShoot projS;
	
 	void Start()
	{
		climbing = false;
		rb = GetComponent<Rigidbody2D>();
		ventilation = false;
		staminaBarLength = 85;
		spawn = transform.position;

	}
	
	void FixedUpdate()
	{
		if(Input.GetKey(KeyCode.D))		
		{
        	transform.Translate( new Vector2 (1,0) * moveSpeed * Time.deltaTime);
			transform.localScale = new Vector2 (1,1);
		}
		if(Input.GetKey(KeyCode.A))
		{
        	transform.Translate(new Vector2 (-1,0) * moveSpeed * Time.deltaTime);
			transform.localScale = new Vector2 (-1,1);
		}
		if(Input.GetKey(KeyCode.W))
		{ 
        	transform.Translate(new Vector2 (0,1) * moveSpeed * Time.deltaTime);
		}
		// While climbing is set, S translates the player down.
		if(climbing == true)		
		{
			// Stamina is spent on every physics step while climbing is set.
			AdjustCurrentStamina(-1);
			if (Input.GetKey(KeyCode.S))
			{
				transform.Translate(new Vector2 (0,-1) * moveSpeed * Time.deltaTime);
			}
		}
		if(ventilation==true)
		{
		  gameObject.layer = LayerMask.NameToLayer( "PlayerVent" );
		  Camera.main.cullingMask = 257;
		  Camera.main.cullingMask = -2;
		}
		
		if(ventilation==false)
		{
		  gameObject.layer = LayerMask.NameToLayer( "Player 1" );
		  Camera.main.cullingMask = -257;
		}
	}
	
	void OnCollisionStay2D(Collision2D col)
	{
		// This runs once per touching collider. So contact with any object other than Wall, or
		// with the Wall without a Q press in that call, clears climbing.
		if(col.gameObject.name == "Wall" && Input.GetKeyDown(KeyCode.Q))
		{
			climbing = true;
			// This adds an extra drain on the call where Q is pressed.
			AdjustCurrentStamina(-1);
	
		}
		else
		{
			climbing = false;
			rb.isKinematic = false;
		}
		
	}
	void OnTriggerStay2D(Collider2D col)
	{
		if(col.tag == "wall")
		{
			climbing = true;
			rb.isKinematic = false;
		}
		if(col.tag == "entervents" && Input.GetKeyDown(KeyCode.Q))
        {
            ventilation = true;
		}
		if(col.tag == "exitvents" && Input.GetKeyDown(KeyCode.Q))
		{
			ventilation = false;
		}
		
	}
	
	
	void OnTriggerExit2D(Collider2D col)
	{
		if(col.tag == "wall")
		{
			climbing = false;
			rb.isKinematic = false;
		}
		
	}
	
	
	/// <summary>
	/// The deadly tag is checked in both trigger and collision form, so either kind of collider
	/// kills the player.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		 if (other.gameObject.tag == "deadly")
        {
			Die();
			Debug.Log("Dead!");
        }

	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
		 if (other.gameObject.tag == "deadly")
        {
			Die();
			Debug.Log("Dead!");
		}
		
	}
	
	
	void Die()
	{
			AutoFade.LoadLevel(Application.loadedLevel,1,1,Color.black);
	}
	

	/// <summary>
	/// With adj -1 and climbing true, each call subtracts adj times deltaTime and then another
	/// deltaTime. At a 0.02 step, 100 falls to 99.96. Clamping and the bar length are worked out
	/// before that last subtraction, so curStamina can end up to one deltaTime outside the range 0
	/// to maxStamina.
	/// </summary>
	void AdjustCurrentStamina(float adj)
	{
		curStamina += adj * Time.deltaTime;

     	if(curStamina < 0)
        	 curStamina = 0;
      

      	if(curStamina > maxStamina)
        	 curStamina = maxStamina;
      

      	// maxStamina is floored at 1 before the division below, so the ratio never divides by
      	// zero.
      	if(maxStamina < 1)
        	 maxStamina = 1;
      
		// The bar length is 85 times the fraction left. For example, 50 of 100 gives 42.5.
		staminaBarLength = 85 * (curStamina / maxStamina);
		
		
		if(climbing == true)
		{
		curStamina -= Time.deltaTime;
		}
		else
		{
		curStamina += Time.deltaTime;
		}
	}
}
