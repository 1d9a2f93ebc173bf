/*
 * Applies a one-time explosion to nearby rigidbodies on spawn, then destroys its own object after
 * DestroyTime seconds.
 */
using UnityEngine;

public class Explosionscript : MonoBehaviour
{
    public float radius;
    public float power;
    public float intensity;
    public float DestroyTime;
    // Use this for initialization
    void Start()
    {
        Vector3 explosionPos = transform.position;
        Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
        foreach (Collider hit in colliders)
        {
            if (hit && hit.rigidbody)
            {
                hit.rigidbody.AddExplosionForce(power, explosionPos, radius, intensity);
                // Integer Random.Range excludes the maximum, so the fixed (1,2,0) axis is scaled
                // by 1 to 4.
                hit.rigidbody.AddTorque(new Vector3(1, 2, 0) * Random.Range(1, 5), ForceMode.Impulse);
            }
        }
        Destroy(gameObject, DestroyTime);
    }
}
