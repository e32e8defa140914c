/*
 * Hides a UI element once the current controller starts running, or once it starts jumping when
 * running is false in the inspector. Without alpha the element is switched off at once. With alpha
 * it fades out through an Image color or a CanvasGroup and is then deactivated. Update starts the
 * fade again every frame while the flag is set, and the over field lets only the first coroutine
 * act.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OffGameObjext : MonoBehaviour
{
    [SerializeField]
    bool alpha;
    [SerializeField]
    bool image;

    /// <summary>
    /// Set by the first Alpha coroutine, so later copies started by Update exit at once.
    /// </summary>
    bool over;

    [SerializeField]
    bool running = true;

    void Update()
    {
        if(running)
        {
            if(GameController.instance.currentController.runningB && !alpha)
            {
                gameObject.SetActive(false);
            }
            if(alpha && GameController.instance.currentController.runningB)
            {
                if(image)
                {
                    StartCoroutine(Alpha(GetComponent<Image>()));
                }
                else
                {
                    StartCoroutine(Alpha(GetComponent<CanvasGroup>()));
                }
            }
        }
        else
        {
            if (GameController.instance.currentController.jumpingB && !alpha)
            {
                gameObject.SetActive(false);
            }
            if (alpha && GameController.instance.currentController.jumpingB)
            {
                if (image)
                {
                    StartCoroutine(Alpha(GetComponent<Image>()));
                }
                else
                {
                    StartCoroutine(Alpha(GetComponent<CanvasGroup>()));
                }
            }
        }

    }

    public System.Collections.IEnumerator Alpha(CanvasGroup barImage)
    {
        if (!over)
        {
            over = true;
            var startBarSize = barImage.alpha;
            // A group already below 0.1 alpha is switched off without fading; otherwise alpha
            // snaps to 1 and drops by 0.05 per frame, over about 20 frames.
            if (startBarSize >= 0.1f)
            {

                for (float i = 1f; i >= 0; i -= 0.05f)
                {
                    barImage.alpha = i;
                    yield return null;
                }
            }
            gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Same fade as Alpha but without the over guard, so each call runs its own fade; AlphaCanvasG
    /// is the public entry point that starts it.
    /// </summary>
    public System.Collections.IEnumerator AlphaBtn(CanvasGroup barImage)
    {
        var startBarSize = barImage.alpha;
        if (startBarSize >= 0.1f)
        {

            for (float i = 1f; i >= 0; i -= 0.05f)
            {
                barImage.alpha = i;
                yield return null;
            }
        }
        gameObject.SetActive(false);
    }


    public System.Collections.IEnumerator Alpha(Image barImage)
    {
        if (!over)
        {
            over = true;
            
                for (float i = 1f; i >= 0; i -= 0.05f)
                {
                    // RGB is forced to white while alpha falls.
                    barImage.color = new Color(1, 1, 1, i);
                    yield return null;
                }
            
            gameObject.SetActive(false);
        }
    }


    public void AlphaCanvasG()
    {
        StartCoroutine(AlphaBtn(GetComponent<CanvasGroup>()));
    }


}
