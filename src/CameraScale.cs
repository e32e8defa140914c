/*
 * Each frame pushes the object along z by a positively skewed random step.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraScale : MonoBehaviour
{
    void Update ()
    {
        this.transform.position += new Vector3(0,0,Random.Range(-0.01f, 0.5f));        
    }
}
