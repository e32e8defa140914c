using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hook icon: shown while a hand holds on, hidden when it lets go.
/// </summary>
public class Zacep : MonoBehaviour
{
    public static Zacep instance;

    Image image;

    void Awake()
    {
        instance = this;
        image = GetComponent<Image>();
    }

    public void fadeOutImage()
    {
        StopAllCoroutines();
        StartCoroutine(IFade(0, 1));
    }

    public void fadeInImage()
    {
        StopAllCoroutines();
        StartCoroutine(IFade(1, 0));
    }

    IEnumerator IFade(float from, float to)
    {
        for (float i = 0; i <= 1; i += 0.05f)
        {
            image.color = new Color(1, 1, 1, Mathf.Lerp(from, to, i));
            yield return null;
        }
        image.color = new Color(1, 1, 1, to);
    }
}
