/*
 * Records a time five seconds after Start; Update does nothing.
 */
using UnityEngine;

public class timeStamp : MonoBehaviour
{
    public float timeStamps;

    void Start()
    {
        timeStamps = Time.time + 5;
    }

    void Update()
    {

    }
}
