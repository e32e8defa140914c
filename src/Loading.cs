using UnityEngine;

/// <summary>
/// The loading screen, faded in before a scene switch.
/// </summary>
public class Loading : MonoBehaviour
{
    public static Loading instance;

    void Awake()
    {
        instance = this;
    }

    public void Show()
    {
        GetComponent<FadeGroup>().UnFade();
    }
}
