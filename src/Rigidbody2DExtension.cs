/*
 * Gives Rigidbody2D explosion pushes. The force points from the explosion position to the body and
 * falls off linearly with distance.
 */
using UnityEngine;
public static class Rigidbody2DExtension
{
    public static void AddExplosionForce(this Rigidbody2D body,
float explosionForce, Vector3 explosionPosition, float explosionRadius)
    {
        var dir = (body.transform.position - explosionPosition);
        // With radius 10 and distance 4, wearoff is 0.6. Beyond the radius it turns negative and
        // the force reverses direction.
        float wearoff = 1 - (dir.magnitude / explosionRadius);
        body.AddForce(dir.normalized * explosionForce * wearoff);
    }


    public static void AddExplosionForce(this Rigidbody2D body,
float explosionForce, Vector3 explosionPosition, float explosionRadius, float upliftModifier)
    {
        var dir = (body.transform.position - explosionPosition);
        float wearoff = 1 - (dir.magnitude / explosionRadius);
        Vector3 baseForce = dir.normalized * explosionForce * wearoff;
        body.AddForce(baseForce);

        // Uplift depends on upliftModifier and radius, not distance. With a modifier of 2 and a
        // radius of 10, the body gets 0.8 × explosionForce straight up.
        float upliftWearoff = 1 - upliftModifier / explosionRadius;
        Vector3 upliftForce = Vector2.up * explosionForce * upliftWearoff;
        body.AddForce(upliftForce);
    }
}
