/*
 * Spawns three copies of the Effects/Conffeti resource at this object's position. instance holds
 * the last object to wake, so other code can call Happy, and the Test context menu runs it from
 * the inspector.
 */
using UnityEngine;

public class CameraExplosion : MonoBehaviour
{
    public static CameraExplosion instance;

    private void Awake()
    {
        instance = this;
    }

    [ContextMenu("Test")]
    public void Happy()
    {
        GameObject conf = (GameObject)Instantiate(Resources.Load("Effects/Conffeti"));
        GameObject conf1 = (GameObject)Instantiate(Resources.Load("Effects/Conffeti"));
        GameObject conf2 = (GameObject)Instantiate(Resources.Load("Effects/Conffeti"));

        conf.transform.position = transform.position;
        conf1.transform.position = transform.position;
        conf2.transform.position = transform.position;

        // Each copy is pushed 20 units along world z from the spawn point.
        conf.transform.position += new Vector3(0 , 0 , 20);
        conf1.transform.position += new Vector3(0, 0, 20);
        conf2.transform.position += new Vector3(0, 0, 20);
    }
}
