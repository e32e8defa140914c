/*
 * Arena HUD that sits on the same object as Arena. NewKill copies Arena.killedEnemys into the
 * label and replays the "NewKill" animation. GoMainMenu shows the loading screen, waits 1.2
 * seconds, then loads MainMenu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ArenaUI : MonoBehaviour {


    public CanvasGroup killsGroup;
    public Text killsLabel;
    public Animator killsAnimator;

    Arena arena;

    void Awake()
    {
        arena = GetComponent<Arena>();
	}   

    public void NewKill()
    {
        killsLabel.text = arena.killedEnemys + string.Empty;
        killsAnimator.Play("NewKill");
    }

    public void GoMainMenu()
    {
        StartCoroutine(IGoMainMenu());
    }

    IEnumerator IGoMainMenu()
    {
        Loading.instance.Show();
        // Scaled time, so a timeScale of zero would hold the scene load.
        yield return new WaitForSeconds(1.2f);
        SceneManager.LoadScene("MainMenu");
    }
}
