/*
 * Aims from this object toward the mouse in world space every frame and, on a left click once the
 * cooldown has passed, fires a projectile whose force grows with the mouse distance. The layer
 * given to each shot depends on the Player component's ventilation flag. FixedUpdate draws the
 * expected arc using the same direction and force formula.
 */
using UnityEngine;

public class projectileShoot : MonoBehaviour
{
    [HideInInspector] public float Cooldown;
    [HideInInspector] public float TimeSinceLoad;

    public GameObject projectile;
    public Vector2 maxForceDist = new Vector2(1, 5);
    public float shootForce;

    public float forceDivider = 0.12f;
    public float timeStamp;
    public Vector3 pos;
    public float dist;

    public Vector3 offset;

    public float FireRate = 5f;

    public string CLayer = "projectile";

    private void Awake()
    {
    }

    private void Update()
    {
        // Needs a Player component on the same object; without one this line throws every frame.
        if (gameObject.GetComponent<Player>().ventilation == true)
        {
            CLayer = "projectile2";
        }
        else if (gameObject.GetComponent<Player>().ventilation == false)
        {
            CLayer = "projectile";
        }

        TimeSinceLoad = Time.timeSinceLevelLoad;
        pos = Input.mousePosition;
        pos = Camera.main.ScreenToWorldPoint(pos);
        pos.z = 0;

        offset = (pos - transform.position).normalized;
        // With the default range (1, 5), a mouse 8 units away gives 5 and one 0.3 units away gives
        // 1.
        dist = Mathf.Clamp(Vector3.Distance(transform.position, pos), maxForceDist.x, maxForceDist.y);

        // Cooldown starts at 0, so the first click can fire straight away.
        if (Input.GetMouseButtonDown(0) && Cooldown <= TimeSinceLoad)
        {
            // FireRate is the number of seconds until the next shot is allowed.
            Cooldown = TimeSinceLoad + FireRate;

            // The spawn point is one unit along the aim direction, because offset is normalized.
            GameObject instaBall = Instantiate(projectile, transform.position + offset, Quaternion.identity) as GameObject;

            instaBall.layer = LayerMask.NameToLayer(CLayer);

            projectileBehaviour ball = instaBall.GetComponent<projectileBehaviour>();

            if (ball)
            {
                // For example, offset (0.6, 0.8), dist 5, shootForce 20 and forceDivider 0.12 give
                // 12 × (0.6, 0.8) = (7.2, 9.6).
                ball.force = new Vector2(offset.x, offset.y) * (dist * shootForce * forceDivider);
            }
            else
            {
                Debug.LogWarning("Not Right Prefab");
                Destroy(instaBall);
            }
        }
    }

    private void FixedUpdate()
    {
        Vector3 predictedEnd = transform.position + offset;
        Vector3 velocity = new Vector3(offset.x, offset.y) * (dist * shootForce * forceDivider);

        // Simulates 3 seconds of flight in fixed steps: it draws each segment and then adds
        // gravity to the vertical speed.
        for (float i = 0; i < 3; i += Time.fixedDeltaTime)
        {
            Debug.DrawLine(predictedEnd, predictedEnd + velocity * Time.fixedDeltaTime);
            velocity = new Vector3(velocity.x, velocity.y + Physics2D.gravity.y * Time.fixedDeltaTime);
            predictedEnd += velocity * Time.fixedDeltaTime;
        }
    }
}
