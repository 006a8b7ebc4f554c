using UnityEngine;

public class Checkpointaudio : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnTriggerEnter2D()
	{
		GetComponent<AudioSource>().Play();
	}
	void OnTriggerExit2D()
	{
		// Leaving the trigger removes this object, so it reacts to one pass only.
		Destroy(gameObject);
	}
}
