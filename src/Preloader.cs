/*
 * Keeps its object alive across scene loads, passes 12 to GameSettings.OnResolution, then loads
 * MainMenuKiller asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Preloader : MonoBehaviour
{

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        GameSettings.Instance.OnResolution(12);
        SceneManager.LoadSceneAsync("MainMenuKiller");
    }
}
