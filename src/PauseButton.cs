/*
 * Wires this object's Button so each click pauses the game through GameController.
 */
using UnityEngine;
using UnityEngine.UI;


public class PauseButton : MonoBehaviour
{    
    Button button;

    void Awake()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(OnClick);
    }

    void OnClick()
    {
        GameController.instance.GamePause();
    }
}
