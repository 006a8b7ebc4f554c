/*
 * Moves the player each physics step by translating its transform from WASD input, and mirrors it
 * by negating the x scale. S moves it down only while climbing. Wall contacts and wall triggers
 * set climbing, and pressing Q inside a vent trigger sets or clears ventilation. Ventilation picks
 * the player's layer and the main camera's culling mask on every step. Touching an object tagged
 * dead reloads the current scene.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public float moveSpeed = 10;
    public float jumpSpeed = 10;
	public bool climbing;
	public Rigidbody2D rb;
	public Transform Spawnpoint;
	public bool ventilation;
	private Vector3 spawn;
	
	
	
 	void Start()
	{
		climbing = false;
		rb = GetComponent<Rigidbody2D>();
		ventilation = false;
		spawn = transform.position;
	}
	
	void FixedUpdate()
	{
		if(Input.GetKey(KeyCode.D))		
		{
        	// Translate moves the transform directly rather than through the Rigidbody2D velocity.
        	transform.Translate( new Vector2 (1,0) * moveSpeed * Time.deltaTime);
			transform.localScale = new Vector2 (1,1);
		}
		if(Input.GetKey(KeyCode.A))
		{
        	transform.Translate(new Vector2 (-1,0) * moveSpeed * Time.deltaTime);
			// A negative x scale mirrors the player when it moves left.
			transform.localScale = new Vector2 (-1,1);
		}
		if(Input.GetKey(KeyCode.W))
		{ 
        	transform.Translate(new Vector2 (0,1) * moveSpeed * Time.deltaTime);
		}
		// Moving down with S works only while climbing is set by wall contact.
		if(climbing == true)		
		{
			if (Input.GetKey(KeyCode.S))
			{
				transform.Translate(new Vector2 (0,-1) * moveSpeed * Time.deltaTime);
			}
		}
		// The layer and mask are reassigned on every step, not only when ventilation changes.
		if(ventilation==true)
		{
		  gameObject.layer = LayerMask.NameToLayer( "Ventilation" );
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
		// This matches the object name Wall, while the trigger handlers match the tag wall.
		if(col.gameObject.name == "Wall")
		{
			climbing = true;
		}
		else
		{
			// Contact with anything not named Wall turns off kinematic mode but leaves climbing as
			// it is.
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
		// Leaving a wall trigger is the only place after Start where climbing goes back to false.
		if(col.tag == "wall")
		{
			climbing = false;
			rb.isKinematic = false;
		}
		
	}
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.tag == "dead")
		{
			Die();
			Debug.Log("Dead!");
		}
		
			if(other.gameObject.tag == "Solidwall")
		{
			climbing = true;
			
		}
	}
	
	void Die()
	{
			// Death reloads the current scene index through AutoFade.
			AutoFade.LoadLevel(Application.loadedLevel,1,1,Color.black);
	}
	
}
