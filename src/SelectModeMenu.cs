/*
 * Shows the destroy or safe level panel and un-fades the FadeGroup at rate 0.05 one frame later.
 * CloseChanged hides both panels after one unscaled second. The private lock methods only set
 * flags. Unlocking also hides the matching panel.
 */
using UnityEngine;
using System.Collections;


public class SelectModeMenu : MonoBehaviour {
    bool lockedDestroy, lockedSafe;
    Animator animator;
    [SerializeField] GameObject destroyLevel, safeLevel;
	// Use this for initialization
	void Start () {

    }

    public void ShowDestroyLevels()
    {
        StartCoroutine(IShowDestroyLevels());
    }
    public void ShowSafeLevels()
    {
        StartCoroutine(IShowSafeLevels());
    }
    IEnumerator IShowDestroyLevels()
    {
        // One yield pushes the show to the next frame.
        yield return null;
        destroyLevel.SetActive(true);
        GetComponent<FadeGroup>().UnFade(0.05f);
    }

    IEnumerator IShowSafeLevels()
    {
        yield return null;
        // Unlike the destroy path, this un-fades before activating the panel.
        GetComponent<FadeGroup>().UnFade(0.05f);
        safeLevel.SetActive(true);
    }

    void LockedDestroy(UnityEngine.UI.Button btn)
    {
        if (!lockedDestroy)
        {
            lockedDestroy = true;
        }
    }

    void LockedSafe(UnityEngine.UI.Button btn)
    {
        if (!lockedSafe)
        {
            lockedSafe = true;
        }
    }
    /// <summary>
    /// Unlocking hides the panel only if it was locked, so a repeated call does nothing.
    /// </summary>
    void UnLockDestroy(UnityEngine.UI.Button btn)
    {
        if (lockedDestroy)
        {
            lockedDestroy = false;
            destroyLevel.SetActive(false);
        }
    }
    void UnLockSafe(UnityEngine.UI.Button btn)
    {
        if (lockedSafe)
        {
            lockedSafe = false;
            safeLevel.SetActive(false);
        }
    }
    public void CloseChanged()
    {
        StartCoroutine(ICloseChanged());
    }

    public IEnumerator ICloseChanged()
    {
        // Real time, so the delay holds even when Time.timeScale is slowed or zero.
        yield return new WaitForSecondsRealtime(1f);
        Debug.Log("AHUEAT");
        safeLevel.SetActive(false);
        destroyLevel.SetActive(false);
    }
}
