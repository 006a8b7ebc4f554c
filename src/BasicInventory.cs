/*
 * Fires the projectile prefab on a left mouse click, but only while slot 0 of the static inventory
 * array holds a positive count and the fire-rate cooldown has passed. Each shot spends one unit.
 * The array is static, so every instance shares it and it keeps its values across scene loads.
 */
using UnityEngine;

public class BasicInventory : MonoBehaviour {
	public GUIText inventoryText;
	public GameObject projectile;
	public float shootForce;
	public float timeStamp;
	public Vector3 pos; 
	public float dist;
	public Vector3 offset;
	private float Cooldown;
	public float TimeSinceLoad;
	
	
	
	public Vector2 maxForceDist = new Vector2 (1.0f, 5.0f);
	public float forceDivider = 0.12f;
	public float FireRate =  5;
	
	public bool projectileShootCooldown;
	
	// You can use this outside the class iif you do BasicInventory.inventoryArray[0]
	public static int[] inventoryArray = new int[] {1, 2, 0, 0, 0};

	void Update()
	{	
		TimeSinceLoad = Time.timeSinceLevelLoad;
		if(Input.GetMouseButtonDown(0) && Cooldown<TimeSinceLoad && inventoryArray[0] > 0)
		{
			// Cooldown holds an absolute time on the level clock. With FireRate 5, a shot at 12 s
			// blocks clicks until the clock passes 17 s, because the check is strict.
			Cooldown = TimeSinceLoad+FireRate;
			// Spawns the shot at this object's position plus offset, with no rotation.
			Instantiate (projectile, transform.position + offset, Quaternion.identity);
			
			if (inventoryArray[0] > 0 && !projectileShootCooldown) {
				
				
				
					projectileShootCooldown = true;
				
				
				
			}
			inventoryArray[0] -= 1;
		}
		
		
	}
}
