using System.Collections;
using UnityEngine;

/// <summary>
/// Shows a hard hit's bones: on for 1 s of real time at the part. BodyPart takes no damage while on.
/// </summary>
public class XRay : MonoBehaviour
{
    public enum state
    {
        off,
        on
    }
    public state currentState;

    public void PlayXRay(Transform part)
    {
        transform.position = part.position;
        StartCoroutine(IPlayXRay());
    }

    IEnumerator IPlayXRay()
    {
        currentState = state.on;
        yield return new WaitForSecondsRealtime(1f);
        currentState = state.off;
    }
}
