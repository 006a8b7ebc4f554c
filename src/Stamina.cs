/*
 * Tracks climbing stamina: it refills at 5 per second when not climbing and drains inside wall
 * triggers. It draws a white bar whose width follows the fraction left. When stamina runs out,
 * nostamina is set, and FixedUpdate then sets the rigidbody's gravity scale to 5.
 */
using UnityEngine;

public class Stamina : MonoBehaviour
{
	public GUIStyle staminaBar;
	private float staminaBarLength;
    public float maxStamina = 10;
	public float curStamina = 10;
	public bool climbing;
	public Rigidbody2D rb;
	public bool nostamina;
	private Rect staminaRect;
	private Texture2D staminaTexture;
	
 	void Start()
	{
		staminaBarLength = 85;
		climbing = false;
		nostamina = false;
		rb = GetComponent<Rigidbody2D>();
		
		// The bar's position and height come from the screen size at start. Only the width changes
		// later, in OnGUI.
		staminaRect = new Rect(Screen.width / 15, Screen.height / 10, Screen.width / 3, Screen.height / 50);
		
		// A 1x1 white texture, stretched by DrawTexture, fills the rectangle.
		staminaTexture = new Texture2D(1, 1);
		staminaTexture.SetPixel(0, 0, Color.white);
		staminaTexture.Apply();
	}
	
	void FixedUpdate()
	{
		if(climbing == false)
		curStamina += 5 * Time.deltaTime;
  
		staminaBarLength = 85 * (curStamina / maxStamina);
	 
		// The clamp runs after the refill, so a value pushed below zero by an earlier trigger
		// drain is pulled back to 0 here.
		curStamina = Mathf.Clamp (curStamina, 0, maxStamina);
	
		if(nostamina==true)
		{
			rb.gravityScale = 5;
			
		}
		
	}
	
	void OnCollisionStay2D(Collision2D col)
	{
		if(col.gameObject.name == "Wall")
		{
			climbing = true;
		}
	}
	
	void OnTriggerStay2D(Collider2D col)
	{
		if(col.tag == "wall")
		{
			climbing = true;
			AdjustCurrentStamina(-1);
			
		}
	}
	
	void OnTriggerExit2D(Collider2D col)
	{
		// Leaving a wall clears nostamina. gravityScale is not changed here.
		if(col.tag == "wall")
		{
			climbing = false;
			nostamina = false;
		}
		
		if(col.tag == "Ground")
		{
			climbing = false;
		}
	}
	
	void OnGUI()
    {
		float ratio = curStamina / maxStamina;
		// Full stamina draws a fifth of the screen width. At 1920 px with 5 of 10 stamina, the
		// width is 192.
		float rectWidth = ratio * Screen.width/5;
		staminaRect.width = rectWidth;
		GUI.DrawTexture(staminaRect, staminaTexture);

	}
	
	
	void AdjustCurrentStamina(float adj)
	{	
		// Per call with -1 while climbing, it drains adj times deltaTime plus another deltaTime,
		// 0.04 at a 0.02 step. So 10 stamina lasts about 250 wall-trigger calls.
		curStamina += adj * Time.deltaTime;
		
		staminaBarLength = 85 * (curStamina / maxStamina);
		
		if(climbing==true)
		{
		curStamina -= Time.deltaTime;
		}
		
		// Between 0 and 0.1 neither branch runs, so nostamina keeps its previous value.
		if(curStamina <= 0.0f)
		{
			nostamina = true;
		}
		if(curStamina >= 0.1f)
		{
			nostamina = false;
		}
		
	}
	
}
