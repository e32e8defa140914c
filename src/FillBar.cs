using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows an upgrade's level, out of 5, as its Image's fill. AddPointAbill raises value on a purchase.
/// </summary>
public class FillBar : MonoBehaviour
{
    public int value;

    /// <summary>
    /// The upgrade's key, the same as its AddPointAbill's.
    /// </summary>
    [SerializeField]
    string prefsName;

    Image image;

    void Awake()
    {
        image = GetComponent<Image>();
        value = PlayerPrefs.GetInt(prefsName);
    }

    void Update()
    {
        image.fillAmount = value / 5f;
    }
}
