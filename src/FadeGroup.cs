/*
 * Fades a CanvasGroup in or out, one alpha step per frame; each call first stops any running fade
 * so the two never overlap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeGroup : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup canvasGroup;

    public void UnFade(float speed = 0.02f)
    {
        StopAllCoroutines();
        StartCoroutine(IUnFade(speed));
    }

    public void Fade(float speed = 0.02f)
    {
        StopAllCoroutines();
        StartCoroutine(IFade(speed));
    }

    private IEnumerator IUnFade(float speed)
    {
        canvasGroup.blocksRaycasts = true;
        // Input is blocked at once but only made interactable at full alpha; at the default 0.02
        // this takes about 50 frames.
        for (float i = 0; i < 1; i += speed)
        {
            canvasGroup.alpha = i;
            yield return null;
        }
        canvasGroup.alpha = 1;
        canvasGroup.interactable = true;
    }

    private IEnumerator IFade(float speed)
    {
        // Interaction stops at once, while raycasts keep being blocked until the group is fully
        // transparent.
        canvasGroup.interactable = false;
        for (float i = 1; i > 0; i -= speed)
        {
            canvasGroup.alpha = i;
            yield return null;
        }
        canvasGroup.alpha = 0;
        canvasGroup.blocksRaycasts = false;
    }

}
