/*
 * Drives a rigidbody player. A or D sets horizontal velocity to minus or plus speedForce and keeps
 * the vertical velocity. With neither held, horizontal motion stops. W adds jumpVector as a force
 * only when a circle around grounder overlaps the ground layers. Touching anything tagged deadly
 * moves the player back to its start position.
 */
using UnityEngine;

/// <summary>
/// Adding this component also adds projectileShoot to the object.
/// </summary>
[RequireComponent (typeof (projectileShoot))]
public class playerController : MonoBehaviour {
	private Vector3 spawn;
	public Vector2 jumpVector;
	public float speedForce = 0.7f;
	public bool isGrounded;
	public Transform grounder;
	public float radiuss;
	public LayerMask ground;

	
	void Start(){
		spawn = transform.position;
	}
	void Update () {
	
		// A is tested first, so holding both A and D moves left.
		if(Input.GetKey(KeyCode.A)){
			GetComponent<Rigidbody2D>().velocity = new Vector2(-speedForce, GetComponent<Rigidbody2D>().velocity.y);
			transform.localScale = new Vector2(-1,1);
		}
		else if(Input.GetKey(KeyCode.D)){
			GetComponent<Rigidbody2D>().velocity = new Vector2(speedForce, GetComponent<Rigidbody2D>().velocity.y);
			transform.localScale = new Vector2(1,1);
		} else{
			GetComponent<Rigidbody2D>().velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);
		}
		
		// OverlapCircle returns a collider or null, which converts to true or false here.
		isGrounded = Physics2D.OverlapCircle(grounder.transform.position, radiuss, ground);
		
		if(Input.GetKeyDown(KeyCode.W) && isGrounded){
			GetComponent<Rigidbody2D>().AddForce( jumpVector);
		}
	}
	void OnDrawGizmos(){
		
		Gizmos.color = Color.white;
		
		// Draws the ground-check circle in the editor so radiuss can be tuned.
		Gizmos.DrawWireSphere(grounder.transform.position, radiuss);
		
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
		
			// Only the position is reset, and the current velocity is kept.
			transform.position = spawn; 
	}
}
