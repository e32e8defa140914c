/*
 * At scene start, pre-fills PoolManager with ten blood, ten lqBlood and two confety objects so
 * later spawns can reuse them.
 */
using UnityEngine;

public class Pool : MonoBehaviour
{

    [SerializeField] GameObject blood, lqBlood, confety;
    // Use this for initialization
    void Start()
    {
        PoolManager.WarmPool(blood, 10);
        PoolManager.WarmPool(lqBlood, 10);
        PoolManager.WarmPool(confety, 2);
        
    }
}
