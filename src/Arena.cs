/*
 * Arena mode of GameController: it spawns one enemy per wave, either when an enemy dies or when
 * nextWaveDelay seconds of play pass without a kill. Waves are taken in order from the waves list,
 * then at random once the list runs out. Each Wave entry sets the spawned enemy's stats, body
 * proportions and hand weapons. GameStarted also fades in ArenaUI's kills panel after startDelay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Arena : GameController {

    public int currentWave;
    public int killedEnemys;

    public List<Transform> spawnPoints = new List<Transform>();
    public List<Wave> waves = new List<Wave>();

    /// <summary>
    /// Seconds of in-game time since the last spawn; reset both by the timeout and by each kill.
    /// </summary>
    float nextWaveTimer;

    public float nextWaveDelay = 30; //how match time will pass until the next wave will start, if enemy has been not killed

    ArenaUI arenaUI;

    void Start()
    {
        arenaUI = GetComponent<ArenaUI>();
    }

    public override void GameStarted()
    {
        StartCoroutine(IGameStarter());
        base.GameStarted();
    }

    IEnumerator IGameStarter()
    {
        // Fades the kills group in 0.01 steps, one per physics step, so about 100 fixed updates
        // after the start delay.
        yield return new WaitForSeconds(startDelay);
        for(float i = 0; i < 1; i += 0.01f)
        {
            arenaUI.killsGroup.alpha = i;
            yield return new WaitForFixedUpdate();
        }
    }

    public void FixedUpdate()
    {
        // Uses the unscaled fixed step, so slow motion from Time.timeScale does not stretch the
        // wave timeout; outside InGame the timer keeps its value.
        if (currentState == GameState.InGame) nextWaveTimer += Time.fixedUnscaledDeltaTime;

        if (nextWaveTimer >= nextWaveDelay)
        {
            nextWaveTimer = 0;
            NextWave();
        }
    }

    public override void EnemyKilled()
    {
        // Each kill restarts the timeout and spawns the next wave immediately, before the kill
        // count and UI are updated.
        nextWaveTimer = 0;
        NextWave();
        killedEnemys++;
        arenaUI.NewKill();
    }

    public void NextWave()
    {
        currentWave++;
        // The index is raised before use, so if currentWave starts at 0 the first call spawns
        // waves[1]. Example with 3 waves: 2 becomes 3, out of range, so a random index 0 to 2 is
        // used, since the int Random.Range excludes its upper bound. With an empty list, waves[0]
        // below throws.
        if (currentWave >= waves.Count) currentWave = Random.Range(0, waves.Count); //if next wave number is higher, than count, so it will be random wave
        SpawnEnemys();
        RetargetCamera();
    }

    public void SpawnEnemys()
    {
        // Loads the Enemy prefab from Resources and places it at a random spawn point; spawnPoints
        // must not be empty. Health fills both current and max health so the enemy starts full.
        GameObject enemy = Instantiate(Resources.Load("Enemy")) as GameObject;
        enemy.transform.position = spawnPoints[Random.Range(0, spawnPoints.Count)].position;

        CharacterParams _params = enemy.GetComponent<CharacterParams>();

        _params.health = waves[currentWave].health;
        _params.maxHealth = waves[currentWave].health;
        _params.movementSpeed = waves[currentWave].speed;

        _params.randomize = waves[currentWave].randomizeSize;
        _params.randomizePower = waves[currentWave].randomizePower;

        _params.handLength = waves[currentWave].handLength;
        _params.handSize = waves[currentWave].handSize;

        _params.legsLength = waves[currentWave].legsLength;
        _params.legsSize = waves[currentWave].legsSize;

        _params.bodySize = waves[currentWave].bodySize;
        _params.bodyLength = waves[currentWave].bodyLength;

        _params.headSize = waves[currentWave].headSize;

        CharacterWeapons _weapons = enemy.GetComponent<CharacterWeapons>();

        _weapons.rightHand = waves[currentWave].rightHandWeapon;
        _weapons.leftHand = waves[currentWave].leftHandWeapon;
    }
}

/// <summary>
/// Inspector-edited settings for one wave, copied field by field onto a new enemy by SpawnEnemys.
/// </summary>
[System.Serializable]
public class Wave
{
    [Header("Weapons:")]
    public bool randomWeapons;  //does the wave have random weapons for enemy?

    [Header("Other:")]
    public bool randomizeSize;

    [Header("Params:")]
    public int health = 100;
    public int speed = 200;
    public Weapon.WeaponType leftHandWeapon = Weapon.WeaponType.None;
    public Weapon.WeaponType rightHandWeapon = Weapon.WeaponType.None;
    public float randomizePower = 1;

    //Character sizes:
    [Header("Character Size:")]
    [Header("Hands:")]
    [Range(1, 5)]
    public float handLength = 2;
    [Range(0.1f, 5)]
    public float handSize = 1;
    [Header("Legs:")]
    [Range(1, 5)]
    public float legsLength = 2;
    [Range(0.1f, 5)]
    public float legsSize = 1;
    [Header("Body:")]
    [Range(1, 5)]
    public float bodyLength = 2;
    [Range(0.1f, 5)]
    public float bodySize = 1;
    [Range(1, 10)]
    public float headSize = 2;

}
