/*
 * Puts this object back at its start position every 2 seconds through an endless coroutine. It
 * also does so on touching anything tagged Ground and when Die is called.
 */
using UnityEngine;
using System.Collections;

public class Spikes : MonoBehaviour {
	
	public GameObject enemy;
	private Vector3 spawn;
	public float spawnTime = 3f;
	

	// Use this for initialization
	void Start () 
	{
		// The start position is recorded before the coroutine begins, so every reset returns here.
		spawn = transform.position;
		StartCoroutine(Respawn());
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "Ground")
        {
			transform.position = spawn;
			Debug.Log("Ground hit");
        }
	}
	
	public void Die ()
	{
		transform.position = spawn;
	}
	
	IEnumerator Respawn()
    {
        // The loop runs until the object is destroyed or its GameObject is deactivated, which
        // stops its coroutines.
        while (true)
        {
        	 yield return new WaitForSeconds(2);
      		 transform.position = spawn;

        }
    }
}
