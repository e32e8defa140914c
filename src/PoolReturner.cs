/*
 * Each time the object is enabled, it schedules its release back to PoolManager after returnDelay
 * seconds (2 by default).
 */
using UnityEngine;

public class PoolReturner : MonoBehaviour
{
    [SerializeField] float returnDelay = 2f;
    // Use this for initialization
    void OnEnable()
    {
        Invoke("ReturnToPool", returnDelay);
    }

    void ReturnToPool()
    {
        PoolManager.ReleaseObject(gameObject);
        
    }
}
