using UnityEngine;

public class WallScript : MonoBehaviour 
{
	private Rigidbody2D attachedRigidbody;
	public Collider2D coll;

  void Start()
  {
    coll = GetComponent<BoxCollider2D>();
    // Forced to be a trigger, so bodies pass through and get the enter and exit callbacks.
    coll.isTrigger = true;
  }
  void OnTriggerEnter2D(Collider2D other)
  {    // Allow objects within this collider access to the Gravity Modifier by accessing its Rigidbody 2D
    if(other.attachedRigidbody)
    {
    other.attachedRigidbody.gravityScale = 0.0f;
    other.attachedRigidbody.drag = 5;
    }
  }
  void OnTriggerExit2D(Collider2D other)
  {    // Allow objects within this collider access to the Gravity Modifier by accessing its Rigidbody 2D
    if(other.attachedRigidbody)
    {
    // On exit, gravity is set to 1 and drag to 0, not to what the body had before it entered.
    other.attachedRigidbody.gravityScale = 1.0f;
    other.attachedRigidbody.drag = 0;
    }
  }
}
