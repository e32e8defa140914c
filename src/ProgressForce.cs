using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The power bar: its fill rises while the power button is held and sets the launch force.
/// </summary>
public class ProgressForce : MonoBehaviour
{
    public static ProgressForce instance;

    public Image barImage;

    public bool over;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Called every frame while the power button is held; the fill stops at full.
    /// </summary>
    public void ChangeForce()
    {
        barImage.fillAmount += 0.01f;
    }

    public void FadeForceBar()
    {
        over = true;
        StartCoroutine(IFadeForceBar());
    }

    IEnumerator IFadeForceBar()
    {
        Color defColor = barImage.color;
        for (float i = 1f; i >= 0f; i -= 0.05f)
        {
            barImage.color = new Color(defColor.r, defColor.g, defColor.b, i);
            yield return null;
        }
        barImage.color = new Color(defColor.r, defColor.g, defColor.b, 0);
    }
}
