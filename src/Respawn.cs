/*
 * Moves the assigned player to SpawnPoint's position when an object tagged Player collides with
 * this one.
 */
using UnityEngine;

public class Respawn : MonoBehaviour {
	
	public Transform SpawnPoint;
	public GameObject player;
	
	void OnCollisionEnter2D(Collision2D other)
	{
			if(other.gameObject.tag == "Player")
			player.transform.position = SpawnPoint.position;
			
	}
}
