/*
 * Walks an enemy back and forth along patrolPoints. While SpottedProjectile is true, it walks to
 * target instead, then searches by flipping its facing for SearchFor seconds before it resumes
 * patrol. Facing is applied on every physics step by mirroring the x scale.
 */
using UnityEngine;

public class enemyBehaviour : MonoBehaviour {
	public Vector3 target;
	public float speed;
	
	public bool SpottedProjectile;
	
	public bool search;
	public AudioSource auso;
	
	public float SearchFor = 4;
	
	private float searchtime;
	
	public bool Dir;
	public bool oldDir;
	
	[Range(1, 6)]
	public float searchrate = 8.1f;
	
	public Transform[] patrolPoints;
	public int patrolPoint;
	public bool end;
	
	void ChangeDir () {
		// When Dir is true the enemy faces positive x. The fixed 0.6 and 0.01 values replace any
		// scale set in the editor.
		transform.localScale = (Dir) ? new Vector3(0.6f, 0.6f, 0.01f) : new Vector3(-0.6f, 0.6f, 0.01f);
	}
	void Start () {
		target = transform.position;
	}
	
	void FollowPatrol () {
		
		Debug.Log("Updated patrol: " + end + " | " + patrolPoint);
		
		
		if(!end){//increment
			// The index ping-pongs: with 3 points the targets go 0, 1, 2, 1, 0, 1, and end flips
			// at each boundary. With one point the index stays 0.
			patrolPoint = Mathf.Min(patrolPoint + 1, patrolPoints.Length - 1);
			if(patrolPoint >= patrolPoints.Length -1){
				end = true;	
			}
		}
		else {
			patrolPoint = Mathf.Max(patrolPoint - 1, 0);
			if(patrolPoint <= 0){
				end = false;
			}
			
		}
		
	}
	
	public void PlaySpotted()
	{
		auso.Play();	
	}
	
	void FixedUpdate () {
		
		float step = speed * Time.deltaTime;
		if (SpottedProjectile) {
			if (search) {
				searchtime += Time.fixedDeltaTime;
				// The sine of elapsed time times searchrate flips facing every half period. At 8.1
				// that is about every 0.39 s.
				float determinatedSprite = Mathf.Sin (searchtime * searchrate);
				Dir = (determinatedSprite > 0.0f) ? oldDir : !oldDir;
				if (searchtime >= SearchFor) {
					searchtime = 0;
					search = false;
					SpottedProjectile = false;
				}	
			} else {
				transform.position = Vector3.MoveTowards (transform.position, target, step);
				Dir = ((target - transform.position).x > 0) ? true : false;
				// Arriving within 0.5 units switches to search and stores the facing to alternate
				// from.
				if (Vector3.Distance (transform.position, target) < 0.5) {
					search = true;
					oldDir = Dir;
				}
			}
		} else {
			
			
			// patrolPoints must be non-empty whenever the enemy is not chasing.
			Vector3 nextPoint = patrolPoints[patrolPoint].position;
		
		
			transform.position = Vector3.MoveTowards (transform.position, nextPoint, step);
			Dir = ((nextPoint - transform.position).x > 0) ? true : false;
			
			
			// MoveTowards lands exactly on the point once it is within one step, so the 0.01 test
			// is reached.
			if (Vector3.Distance (transform.position, nextPoint) < 0.01f) {
				
				FollowPatrol();
				
				
			}
		}
		ChangeDir ();
	}
}
