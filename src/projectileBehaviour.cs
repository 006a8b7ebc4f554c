/*
 * Moves a launched projectile and, on its first collision, turns it into a sound that alerts
 * nearby enemies with a clear line of sight before the projectile is removed. Start gives the body
 * the velocity that was written into force after spawning. soundWave halts the body, spawns a
 * separate object that plays sfx, then raycasts toward each enemyBehaviour within 10 units. Enemy
 * directions are stored in Enemypoints and blocking hits in points, and Update draws both lists as
 * debug lines. A projectile that falls below y = -50 is also destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class projectileBehaviour : MonoBehaviour
{
    public AudioClip sfx;
    public AudioSource auso;

    public Vector2 force;
    public LayerMask Every;

    public List<Vector3> points;
    public List<Vector3> Enemypoints;

    private PlayerScript Player;

    private void OnCollisionEnter2D(Collision2D other)
    {
        soundWave();
    }

    private void Start()
    {
        Rigidbody2D rgb = GetComponent<Rigidbody2D>();

        // force must be set before Start runs, as projectileShoot does straight after Instantiate;
        // otherwise the projectile starts at zero velocity.
        rgb.velocity = force;
    }
    private void Update()
    {

        for (int i = 0; i < points.Count; i++)
        {
            Debug.DrawLine(transform.position, transform.position + points[i], new Color(0f, 1f, 0f));
        }
        for (int i = 0; i < Enemypoints.Count; i++)
        {
            Debug.DrawLine(transform.position, transform.position + Enemypoints[i], new Color(1f, 0f, 0f));
        }

        if (transform.position.y < -50)
        {
            Destroy(gameObject);
        }
    }

    public void soundWave()
    {
        
        BoxCollider2D bc = GetComponent<BoxCollider2D>();
        Rigidbody2D rgb = GetComponent<Rigidbody2D>();

        // Freezes the body where it struck so the distances and rays below start from the impact
        // point.
        rgb.gravityScale = 0;
        rgb.isKinematic = true;

        // The sound lives on its own object because this projectile is destroyed at the end of
        // soundWave; splashAudioDestroy removes it once the clip ends.
        GameObject splash = new GameObject("projectileSplash");
        splash.transform.position = transform.position;

        auso = splash.AddComponent(typeof(AudioSource)) as AudioSource;
        auso.clip = sfx;
        auso.Play();
        splash.AddComponent(typeof(splashAudioDestroy));

        // Disabled so the projectile's own box collider cannot be the first hit of the rays cast
        // from its position.
        bc.enabled = false;
        
        Debug.Log("activated soundWave");

        foreach (enemyBehaviour r in FindObjectsOfType(typeof(enemyBehaviour)) as enemyBehaviour[])
        {
            float dist = Vector2.Distance(transform.position, r.transform.position);
            Debug.Log("activated soundWave" + r.gameObject.name + " : " + dist);
            if (dist <= 10f)
            {
                Vector3 direction = r.transform.position - transform.position;

                // Returns the first collider on the Every layers within 10 units along the line to
                // the enemy.
                RaycastHit2D hit = Physics2D.Raycast(transform.position, direction, 10f, Every);

                if (hit.collider != null)
                {
                    Debug.Log("activated soundWave hitSomething" + hit.collider.name);

                    // The enemy counts as reached only if the first hit is a "deadly" collider
                    // with the enemy's own object name; for example, a wall standing between them
                    // makes the wall the first hit.
                    if (hit.collider.tag == "deadly" && hit.collider.name == r.gameObject.name)
                    {
                            Enemypoints.Add(direction);

                            Debug.Log("activated soundWavehit deadly");
                            r.target = transform.position;
                            r.SpottedProjectile = true;
                            r.PlaySpotted();
                    }
                    else
                    {
                        // Stores the offset from the impact to the blocking point, not the full
                        // direction, so the green debug line ends at the obstacle.
                        direction = new Vector3(hit.point.x, hit.point.y, 0) - transform.position;
                        points.Add(direction);
                    }
                }
            }
            Debug.Log("----------------------------------------------------------");
        }

        Destroy(gameObject);
    }
}
