using System.Collections;
using UnityEngine;

/// <summary>
/// Slow motion after a hard hit: 30% speed for 1 s of real time; a pause taken meanwhile holds.
/// </summary>
public class BulletTime : MonoBehaviour
{
    public void Bullet()
    {
        StartCoroutine(IBullet());
    }

    IEnumerator IBullet()
    {
        Time.timeScale = 0.3f;
        yield return new WaitForSecondsRealtime(1f);
        if (GameController.instance.currentState != GameController.GameState.Pause)
            Time.timeScale = 1;
    }
}
