using UnityEngine;

public class Particle_Destroy : MonoBehaviour
{
    public float Destroy_Time;

    // Use this for initialization
    void Start()
    {
        // Destroy_Time is in seconds. A value of 0 destroys the object at the end of the frame.
        Destroy(this.gameObject, Destroy_Time);
    }
}
