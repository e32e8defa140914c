/*
 * Fades this object's CanvasGroup in or out by changing its alpha by 0.05 each frame in
 * coroutines. Fading in turns raycast blocking on. Fading out deactivates the GameObject at the
 * end. activated and alpha set the actived flag. While it is set, Update watches GameController's
 * current controller, and once its runningB turns true it starts the fade-out without any call.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Activate : MonoBehaviour {

    bool actived, deactived, fadeInB, fadeOutB;
    Button btn;
    void Awake(){
        // The group lets clicks pass through until Ialpha first runs.
        GetComponent<CanvasGroup>().blocksRaycasts=false;
    }

    void Update(){
        // actived is cleared before the fade starts, so this branch fires once per activation and
        // not every frame.
        if(GameController.instance.currentController.runningB && actived){
            actived=false;
            deAlpha();
        }
    }
    public IEnumerator IdeAlpha(CanvasGroup barImage)
    {
        // About 21 frames from alpha 1 down toward 0.
        for (float i = 1f; i >= 0f; i -= 0.05f)
        {
            barImage.alpha = i;
            yield return null;
        }
        // Deactivating the object stops its coroutines, so this has to be the last step of the
        // fade.
        this.gameObject.SetActive(false);
    }
     public IEnumerator Ialpha(CanvasGroup barImage)
    {
        GetComponent<CanvasGroup>().blocksRaycasts=true;
        for (float i = 0f; i <= 1f; i += 0.05f)
        {
            barImage.alpha = i;
            yield return null;
        }
    }

    public void deAlpha(){
        actived=false;
        StartCoroutine(IdeAlpha(GetComponent<CanvasGroup>()));
    }
    public void alpha(){
         actived=true;
        StartCoroutine(Ialpha(GetComponent<CanvasGroup>()));
    }
     public void activated()
    {
       
        actived = true;
        // The object must be active before alpha runs, because a coroutine cannot start on an
        // inactive GameObject.
        this.gameObject.SetActive(true);
       
         alpha();
    }

    public void deactivated()
    {
        actived = false;
        deAlpha();
    }


}
