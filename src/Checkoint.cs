/*
 * When an object tagged Player enters this trigger, it moves the shared SpawnPoint transform here
 * and plays this object's AudioSource.
 */
using UnityEngine;

public class Checkoint : MonoBehaviour {

	public Transform SpawnPoint;

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Player")
		{
			// Building the position from a Vector2 sets the spawn point's z to zero.
			SpawnPoint.position = new Vector2(transform.position.x, transform.position.y);
			GetComponent<AudioSource>().Play();
		}
	}
}
