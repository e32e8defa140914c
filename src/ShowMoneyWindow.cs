using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells how much money a rewarded video gave.
/// </summary>
public class ShowMoneyWindow : MonoBehaviour
{
    public static ShowMoneyWindow instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowInfoWindow(int money)
    {
        GetComponentInChildren<Text>().text = money.ToString();
        GetComponent<FadeGroup>().UnFade();
    }
}
