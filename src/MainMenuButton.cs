/*
 * On click, resumes the game first and then loads the scene named MainMenu.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainMenuButton : MonoBehaviour
{
    Button button;

    void Awake()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(OnClick);
    }

    void OnClick()
    {
        GameController.instance.GameResume();
        GameController.instance.LoadLevel("MainMenu");
    }
}
