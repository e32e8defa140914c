using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One in every scene: holds the player and the level's helpers, the damage score and the game
/// state, and opens scenes. Arena extends it with waves.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController instance;

    public enum GameState
    {
        InGame,
        Pause,
        GameOver
    }
    public GameState currentState;

    public GameObject player;
    public PlayerAnimatorController currentController;
    public XRay xRay;
    public BulletTime bulletTime;
    public Stick androidJoystick;
    public float startDelay;

    /// <summary>
    /// The damage the player's ragdoll has taken in this level.
    /// </summary>
    public int Score;

    void Awake()
    {
        instance = this;
        // Level 1 of both modes is always open, so a fresh install has a level to play.
        PlayerPrefs.SetInt("1K", 1);
        PlayerPrefs.SetInt("1P", 1);
        GameStarted();
    }

    public virtual void GameStarted()
    {
        currentState = GameState.InGame;
    }

    public virtual void EnemyKilled()
    {
    }

    public void PlayerKilled()
    {
        currentState = GameState.GameOver;
    }

    public void GamePause()
    {
        Time.timeScale = 0;
        currentState = GameState.Pause;
    }

    public void GameResume()
    {
        Time.timeScale = 1;
        currentState = GameState.InGame;
    }

    public void LoadLevel(string name)
    {
        SceneManager.LoadScene(name);
    }

    public void LoadFirstLevel(string name)
    {
        SceneManager.LoadScene(name);
    }

    public void RetargetCamera()
    {
        GameCamera.instance.target = GameObject.FindGameObjectWithTag("Player").transform.Find("Head");
    }
}
