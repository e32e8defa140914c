/*
 * Shows the jump button once the current controller's fadeOutB flag turns true, fading its
 * CanvasGroup in, and offers image fades that also change Time.timeScale. Start caches the Button
 * on child index Jump, wires it to the current controller's jumping method and hides the child.
 * Update then reveals it a single time, guarded by actived.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ActivateJump : MonoBehaviour
{

    bool actived;
    bool deactived;
    bool fadeInB;
    bool fadeOutB;

    Button btn;


    [SerializeField]
    int Jump;


    void Start ()
    {
        btn = transform.GetChild(Jump).GetComponent<Button>();
        btn.onClick.AddListener(GameController.instance.currentController.jumping);

        transform.GetChild(Jump).gameObject.SetActive(false);
    }

    void Update ()
    {
        if (GameController.instance.currentController.fadeOutB && !actived)
        {
            actived = true;
            transform.GetChild(Jump).gameObject.SetActive(true);
            btn.onClick.AddListener(GameController.instance.currentController.jumping);

            StartCoroutine(Alpha(transform.GetChild(Jump).gameObject.GetComponent<CanvasGroup>()));
        }
    }

    public void fadeInImage(GameObject gameObject)
    {
        // Normal speed is restored on every call, even when the fade already ran; fadeInB lets the
        // fade coroutine start only once.
        Time.timeScale = 1;
        if (!fadeInB)
        {
            fadeInB = true;
            StartCoroutine(EfadeInImage(gameObject));
        }
    }

    IEnumerator EfadeInImage(GameObject gameObject)
    {
        Image sp = gameObject.GetComponent<Image>();

        // Steps alpha from 1 down to -1 by 0.05, roughly 40 frames, resetting RGB to white.
        for (float i = 1; i >= -1; i -= 0.05f)
        {
            sp.color = new Color(1, 1, 1, i);
            
            yield return null;
        }
        yield return null;
    }

    
    public void fadeOutImage(GameObject gameObject)
    {
        if(!fadeOutB)
        {
            fadeOutB = true;
            // Slows game time to 0.3 on the first call only; fadeInImage sets it back to 1.
            Time.timeScale = 0.3f;
            StartCoroutine(EfadeOutImage(gameObject));
        }
    }

    IEnumerator EfadeOutImage(GameObject gameObject)
    {
        Image sp = gameObject.GetComponent<Image>();
        Color defColor = sp.color;
        
        // Keeps the image's own RGB and raises alpha from 0 toward 1 over roughly 20 frames.
        for (float i = 0; i <= 1; i += 0.05f)
        {
            sp.color = new Color(defColor.r, defColor.g, defColor.b, i);
            yield return null;
        }
        yield return null;
    }

    public IEnumerator Alpha(CanvasGroup barImage)
    {
        
        for (float i = 0; i <= 1; i += 0.05f)
        {
            barImage.alpha = i;
            yield return null;
        }
    }
    

}
