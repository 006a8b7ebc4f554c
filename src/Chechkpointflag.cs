/*
 * Swaps this flag's sprite from sprite1 to sprite2 when an object tagged Player collides with it.
 */
using UnityEngine;

public class Chechkpointflag : MonoBehaviour {
	private SpriteRenderer spriteRenderer;
	public Sprite sprite1;
	public Sprite sprite2;
	
	// Use this for initialization
	void Start () 
	{
	spriteRenderer = GetComponent<SpriteRenderer>();
	
	// sprite1 is only a fallback, so a sprite already set on the renderer is kept at start.
	if(spriteRenderer.sprite == null)
	{
	 spriteRenderer.sprite = sprite1;
	}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnCollisionEnter2D(Collision2D other) 
	{
	  if(other.gameObject.tag == "Player")
	  {
	 	 ChangeTheDamnedSprite();
	 
	  }
	}

	 void ChangeTheDamnedSprite()		
	{
		spriteRenderer.sprite = sprite2;
	}
	
}
