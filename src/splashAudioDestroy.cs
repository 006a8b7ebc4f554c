/*
 * Destroys its object once the clip length has passed, counted in fixed time steps.
 */
using UnityEngine;

public class splashAudioDestroy : MonoBehaviour
{
    public float timer;
    public float countTo;
    public AudioSource AS;

    // Use this for initialization
    void Start()
    {
        // Expects an AudioSource with a clip already set, which soundWave adds before this
        // component.
        AS = GetComponent<AudioSource>();
        countTo = AS.clip.length;
    }

    void FixedUpdate()
    {
        timer += Time.fixedDeltaTime;
        if (timer >= countTo)
        {
            Destroy(this.gameObject);
        }

    }
}
