/*
 * Drives the arena, weapon and physics scripts through the test host. Each test builds a scene
 * from bare objects and components, registers prefabs under path names, then moves time with
 * Seconds or Host.Frame and feeds in collisions with Host.Collide. Parts gives every public
 * CharacterParts field a child object. MakeArena wires an Arena with its UI, player and camera,
 * plus an "Enemy" prefab tagged AI. Shots collects the bullets that have appeared, and the
 * assertions read tags, components, script fields and, where a field is private, reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class CombatTests : Play
{
    static GameObject Find(string tag) => GameObject.FindGameObjectWithTag(tag);

    /// <summary>
    /// Callers add components to the returned object after it has been registered as the prefab for
    /// that path.
    /// </summary>
    static GameObject Prefab(string path, string tag = "Untagged")
    {
        var go = Obj(path);
        go.tag = tag;
        Host.RegisterPrefab(path, go);
        return go;
    }

    /// <summary>
    /// A loose body for the push tests: a Rigidbody2D with a Collider2D, placed at the given x.
    /// </summary>
    static Rigidbody2D Body(float x)
    {
        var rb = Obj("Body").AddComponent<Rigidbody2D>();
        rb.gameObject.AddComponent<Collider2D>();
        rb.transform.position = new Vector3(x, 0, 0);
        return rb;
    }

    // A ragdoll: parts with a sprite and BodyPart.
    static CharacterParts Parts(GameObject go, string tag = "Player")
    {
        go.tag = tag;
        var p = go.AddComponent<CharacterParts>();
        // Transform fields take the child's transform and SpriteRenderer fields get a new
        // renderer. Any other field gets a Rigidbody2D on a child that also has a SpriteRenderer
        // and a BodyPart, so a field of some other type would make SetValue throw.
        foreach (var f in typeof(CharacterParts).GetFields())
        {
            // The head child is named "Head" so that transform.Find("Head") reaches it, as the
            // camera and aim checks do.
            var o = Obj(f.Name == "head" ? "Head" : f.Name, go);
            if (f.FieldType == typeof(Transform)) f.SetValue(p, o.transform);
            else if (f.FieldType == typeof(SpriteRenderer)) f.SetValue(p, o.AddComponent<SpriteRenderer>());
            else { o.AddComponent<SpriteRenderer>(); o.AddComponent<BodyPart>(); f.SetValue(p, o.AddComponent<Rigidbody2D>()); }
        }
        return p;
    }

    // The arena, its player, camera and "Enemy" prefab.
    static Arena MakeArena(params Wave[] waves)
    {
        var go = Obj("Arena");
        var a = go.AddComponent<Arena>();
        var ui = go.AddComponent<ArenaUI>();
        (ui.killsGroup = go.AddComponent<CanvasGroup>()).alpha = 0;
        ui.killsLabel = go.AddComponent<Text>();
        ui.killsAnimator = go.AddComponent<Animator>();
        a.waves.AddRange(waves);
        // With this one-second gap, the tests that keep it look for the first enemy after 1.1 s.
        a.nextWaveDelay = 1;
        a.spawnPoints.Add(Obj("Spawn").transform);
        Obj("Camera").AddComponent<GameCamera>();
        a.xRay = Obj("XRay").AddComponent<XRay>();
        Prefab("Effects/Damage");
        // The player stands at x = 100. The aim test measures the enemy's target from this
        // player's Head.
        Parts(a.player = Obj("Player")).transform.position = new Vector3(100, 0, 0);
        a.player.AddComponent<CharacterParams>().healthGradient = new Gradient();
        a.player.AddComponent<CharacterController>();
        // Parts tags the enemy prefab AI, which lets Find("AI") pick up spawned enemies. Its head
        // hinge and upper-spine spring are the joints the death test expects to see disabled.
        var e = Prefab("Enemy");
        var c = Parts(e, "AI");
        c.head.gameObject.AddComponent<HingeJoint2D>();
        c.spineUpper.gameObject.AddComponent<SpringJoint2D>();
        e.AddComponent<CharacterParams>().healthGradient = new Gradient();
        e.AddComponent<CharacterWeapons>();
        e.AddComponent<CharacterAIController>();
        return a;
    }

    // Bullets fired since the last call.
    static List<Rigidbody2D> Shots()
    {
        var shots = new List<Rigidbody2D>();
        // Each bullet found is retagged "Shot", which ends the loop once no "Bullet" is left and
        // keeps that bullet out of later calls. The Rigidbody2D of each one is collected.
        for (GameObject b; (b = Find("Bullet")) != null; b.tag = "Shot") shots.Add(b.GetComponent<Rigidbody2D>());
        return shots;
    }

    [Fact]
    public void Arena_fades_in_sends_waves_counts_kills_and_leaves_for_the_menu()
    {
        Prefab("Weapons/Stick1").AddComponent<Weapon>();
        Host.RegisterScene("MainMenu", () => Obj("Menu"));
        Arena a = null;
        CanvasGroup loading = null;
        Scene("Arena", () =>
        {
            // Only the second wave is set apart (health 150, speed 250, a stick in the right
            // hand). The enemy checked at 5.4 s carries exactly those values.
            a = MakeArena(new Wave(), new Wave { health = 150, speed = 250, rightHandWeapon = Weapon.WeaponType.Stick }, new Wave());
            a.startDelay = 1;
            a.nextWaveDelay = 5;
            var l = Obj("Loading");
            l.AddComponent<Loading>();
            l.AddComponent<FadeGroup>().Set("canvasGroup", loading = l.AddComponent<CanvasGroup>());
            loading.alpha = 0;
        });
        var ui = a.GetComponent<ArenaUI>();

        // With startDelay 1, the kills group is still hidden at 0.9 s. At 1.9 s it is partly faded
        // in and no enemy exists yet, and by 5.4 s an enemy is present.
        Seconds(0.9f);
        Assert.Equal(0, ui.killsGroup.alpha);
        Seconds(1);
        Assert.InRange(ui.killsGroup.alpha, 0.1f, 0.9f);
        Assert.True(Find("AI") == null);

        Seconds(3.5f);
        var enemy = Find("AI");
        var p = enemy.GetComponent<CharacterParams>();
        Assert.Equal(new[] { 150f, 250 }, new[] { p.maxHealth, p.movementSpeed });
        Assert.True(enemy.GetComponentInChildren<Weapon>() != null);
        Assert.Equal(a.player.transform.Find("Head"), GameCamera.instance.target);

        // Damage equal to the wave's 150 health kills the enemy. The wave counter moves to 2, the
        // label shows one kill and the kills animator is in NewKill.
        p.Damage(150);
        Assert.Equal(2, a.currentWave);
        Assert.Equal("1", ui.killsLabel.text);
        Assert.True(ui.killsAnimator.GetCurrentAnimatorStateInfo(0).IsName("NewKill"));

        // After GoMainMenu, the loading group is fully opaque at 1.1 s while the arena is still
        // active. The menu scene is active by 1.3 s.
        ui.GoMainMenu();
        Seconds(1.1f);
        Assert.Equal((1f, "Arena"), (loading.alpha, SceneManager.GetActiveScene().name));
        Seconds(0.2f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Enemy_gets_random_sizes_aims_around_the_player_and_falls_apart_on_death()
    {
        Arena a = null;
        Scene("Arena", () => a = MakeArena(new Wave { randomizeSize = true }));
        Seconds(1.1f);
        var enemy = Find("AI");
        var p = enemy.GetComponent<CharacterParams>();
        var c = enemy.GetComponent<CharacterParts>();
        // randomizeSize gives a body smaller than 1 with legs of the same size, and the head's x
        // scale equals headSize.
        Assert.True(p.bodySize < 1 && p.legsSize == p.bodySize);
        Assert.Equal(p.headSize, c.head.transform.localScale.x);
        // movePos is private, so it is read by reflection. The enemy's target must lie within 15
        // units to either side of the player's head and 0 to 15 above it.
        var d = (Vector3)typeof(CharacterAIController).GetField("movePos", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(enemy.GetComponent<CharacterAIController>()) - a.player.transform.Find("Head").position;
        Assert.InRange(d.x, -15, 15);
        Assert.InRange(d.y, 0, 15);

        // Setting the head's damage to the whole health and its own health to 1 makes one hit from
        // the rock fatal. Afterwards the head is on layer 0, both joints are off, the leg part is
        // inactive and one kill is counted.
        c.head.GetComponent<BodyPart>().damage = p.health;
        c.head.GetComponent<BodyPart>().health = 1;
        Host.Collide(c.head.gameObject, new Collision2D(Obj("Rock"), new Vector2(0, 20)));
        Assert.Equal(0, c.head.gameObject.layer);
        Assert.False(c.head.GetComponent<HingeJoint2D>().enabled || c.spineUpper.GetComponent<SpringJoint2D>().enabled
            || c.leftLegUpper.GetComponent<BodyPart>().activedPart);
        Assert.Equal(1, a.killedEnemys);
    }

    [Theory]
    [InlineData("AI", 0, 50)]
    [InlineData("AI", 1, 100)]
    [InlineData("AI", 2, 200)]
    [InlineData("Player", 0, 100)]
    public void Difficulty_sets_AI_health_and_a_death_is_reported(string tag, int difficult, int health)
    {
        // GameSettings.Instance is shared between tests, so the old difficulty is put back in
        // finally, even when an assertion fails.
        var gs = GameSettings.Instance;
        int old = gs.difficult;
        gs.difficult = difficult;
        try
        {
            Arena a = null;
            Scene("Arena", () => a = MakeArena(new Wave()));
            Seconds(1.1f);
            // Difficulty 0, 1 and 2 give the AI 50, 100 and 200 health, and the player has 100 at
            // difficulty 0. Killing the AI counts a kill; killing the player counts none and sets
            // GameOver.
            var p = Find(tag).GetComponent<CharacterParams>();
            Assert.Equal(health, p.health);

            p.Damage(health);
            Assert.Equal(tag == "AI" ? 1 : 0, a.killedEnemys);
            Assert.Equal(tag == "Player", a.currentState == GameController.GameState.GameOver);
        }
        finally { gs.difficult = old; }
    }

    [Fact]
    public void Past_the_last_wave_the_arena_picks_a_random_existing_wave()
    {
        Arena a = null;
        Scene("Arena", () => a = MakeArena(new Wave(), new Wave(), new Wave()));
        var seen = new HashSet<int>();
        // currentWave is reset to 2, the last index of three waves, before every NextWave, so each
        // pick starts past the end. Forty picks must reach three different wave numbers. If the
        // pick were even among three, one given wave would be missed all forty times with chance
        // (2/3)^40, about 9e-8.
        for (int i = 0; i < 40; i++)
        {
            a.currentWave = 2;
            a.NextWave();
            seen.Add(a.currentWave);
        }
        Assert.Equal(3, seen.Count);
    }

    [Fact]
    public void Weapons_fill_the_hands_fire_the_right_way_and_bullets_spark_on_hits()
    {
        // The pistol prefab has bulletSpeed 100, shootingSpeed 0.5 and a child marking where shots
        // start. The bullet and sparks prefabs are tagged so that Shots and Find can see them.
        var gun = Prefab("Weapons/Pistol1").AddComponent<Automatic>();
        gun.gameObject.AddComponent<Collider2D>();
        gun.shootingPos = Obj("Pos", gun.gameObject).transform;
        gun.bulletSpeed = 100;
        gun.shootingSpeed = 0.5f;
        var bullet = Prefab("Weapons/Bullet", "Bullet");
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<Collider2D>();
        bullet.AddComponent<Bullet>();
        Prefab("Effects/Sparks", "Sparks");
        CharacterParts c = null;
        Scene("Arena", () =>
        {
            Obj("Shoot").AddComponent<Button>().tag = "ShootBtn";
            var gc = Obj("Game").AddComponent<GameController>();
            c = Parts(gc.player = Obj("Player"));
            var w = gc.player.AddComponent<CharacterWeaponsPlayer>();
            w.leftHand = w.rightHand = Weapon.WeaponType.Pistol;
            var foe = Obj("Foe");
            // The foe's right upper arm goes on layer 9, which is Enemy in LayerMask.NameToLayer.
            Parts(foe, "AI").rightHandUpper.gameObject.layer = 9;
            foe.AddComponent<CharacterWeapons>().rightHand = Weapon.WeaponType.Pistol;
        });

        // The left-hand pistol is mirrored with a negative x scale. Nothing has fired at 0.4 s,
        // and exactly one bullet exists by 0.6 s.
        Seconds(0.4f);
        var left = c.leftHandUpper.GetComponentInChildren<Automatic>();
        Assert.True(left.transform.localScale.x < 0);
        Assert.True(c.rightHandUpper.GetComponentInChildren<Automatic>().transform.localScale.x > 0);
        Assert.Empty(Shots());
        Seconds(0.2f);
        Assert.Single(Shots());

        // One press of the tagged shoot button fires both hands: one bullet goes mostly up and one
        // mostly right. Time slows to 0.3 and is back to 1 after 1.1 s.
        var shoot = Find("ShootBtn").GetComponent<Button>().onClick;
        shoot.Invoke();
        var shots = Shots();
        Assert.Contains(shots, s => s.velocity.y > 1.9f);
        Assert.Contains(shots, s => s.velocity.x > 1.9f);
        Assert.Equal(0.3f, Time.timeScale);
        Seconds(1.1f);
        Assert.Equal(1, Time.timeScale);

        // The wall is on layer 8, which is Player in NameToLayer. After the hit and one frame, the
        // bullet is destroyed and Sparks sits at (1, 1.5, 0), which is the (1, 1) argument moved
        // half a unit along the up argument.
        var wall = Obj("Wall");
        wall.layer = 8;
        Host.Collide(shots[0].gameObject, new Collision2D(wall, Vector2.zero, new Vector2(1, 1), Vector2.up));
        Host.Frame();
        Assert.True(shots[0] == null);
        Assert.Equal(new Vector3(1, 1.5f, 0), Find("Sparks").transform.position);

        // After a swap only the weapons in hand fire.
        c.GetComponent<CharacterWeaponsPlayer>().NextWeapons(Weapon.WeaponType.Pistol);
        Host.Frame();
        // The swap destroys the old left pistol and mounts a new one, again mirrored. Calling
        // Shots() clears the old bullets, so the next press counts only new ones, and that count
        // must match the earlier press.
        Assert.True(left == null);
        Assert.True(c.leftHandUpper.GetComponentInChildren<Automatic>().transform.localScale.x < 0);
        Shots();
        shoot.Invoke();
        Assert.Equal(shots.Count, Shots().Count);
    }

    [Fact]
    public void Springs_mines_walls_and_blasts_push_bodies()
    {
        SpringCollision spring = null;
        OnCollisionEffect mine = null;
        CharacterParts c = null;
        Scene("Level", () =>
        {
            // The mine's explodeLayer 256 is bit 8, so only layer 8 sets it off. The lower spine's
            // UpperLevel has worldMask 1, which is layer 0 only, and the wall is a 1 by 1000 box.
            spring = Obj("Spring").AddComponent<SpringCollision>();
            spring.gameObject.AddComponent<Animator>();
            var m = Obj("Mine");
            m.AddComponent<SpriteRenderer>();
            m.AddComponent<BoxCollider2D>();
            mine = m.AddComponent<OnCollisionEffect>().Set("prs", m.AddComponent<ParticleSystem>()).Set("explodeLayer", (LayerMask)256);
            c = Parts(Obj("Player"));
            c.transform.position = new Vector3(3, 50, 0);
            c.spineLower.gameObject.AddComponent<UpperLevel>().Set("worldMask", (LayerMask)1);
            var wall = Obj("Wall").AddComponent<BoxCollider2D>();
            wall.size = new Vector2(1, 1000);
        });

        // After one frame the lower spine moves up at 100, and it still does after the left upper
        // leg is made inactive.
        Host.Frame();
        Assert.Equal(100, c.spineLower.velocity.y, 2);
        c.leftLegUpper.GetComponent<BodyPart>().activedPart = false;
        Host.Frame();
        Assert.Equal(100, c.spineLower.velocity.y, 2);

        // A layer 8 body hit by the spring gets 400 upward. A second hit straight away adds
        // nothing, a hit after 0.6 s adds 400 more, and the animator plays SpringAnim.
        var rb = Body(0);
        rb.gameObject.layer = 8;
        var hit = new Collision2D(rb.gameObject, Vector2.zero);
        Host.Collide(spring.gameObject, hit);
        Assert.Equal(400, rb.velocity.y, 2);
        Assert.True(spring.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("SpringAnim"));
        Host.Collide(spring.gameObject, hit);
        Assert.Equal(400, rb.velocity.y, 2);
        Seconds(0.6f);
        Host.Collide(spring.gameObject, hit);
        Assert.Equal(800, rb.velocity.y, 2);
        // Tilted to 350 degrees, the spring pushes the body sideways. The x speed is checked to 0
        // decimal places.
        spring.transform.eulerAngles = new Vector3(0, 0, 350);
        Seconds(0.6f);
        Host.Collide(spring.gameObject, hit);
        Assert.Equal(25, rb.velocity.x, 0);

        var near = Body(3);
        var far = Body(150);
        // The spring's object, whose layer the test never sets, does not set the mine off, but the
        // layer 8 body does. The body at x = 3 then gets 2000 / 3 × 0.02, about 13.333, and the
        // body at x = 150 gets nothing. The mine plays its particles and turns off its renderer
        // and collider.
        Host.Collide(mine.gameObject, new Collision2D(spring.gameObject, Vector2.zero));
        Assert.Equal(0, near.velocity.x);
        Host.Collide(mine.gameObject, hit);
        float push = near.velocity.x;
        Assert.Equal(2000f / 3 * 0.02f, push, 3);
        Assert.Equal(0, far.velocity.x);
        Assert.True(mine.GetComponent<ParticleSystem>().isPlaying);
        Assert.False(mine.GetComponent<SpriteRenderer>().enabled || mine.GetComponent<BoxCollider2D>().enabled);
        // A mine that has gone off pushes nothing more.
        Host.Collide(mine.gameObject, hit);
        Assert.Equal(push, near.velocity.x);

        // AddExplosionForce with force 100 from the origin and radius 8 gives a body at x = 2 an x
        // speed of 1.5.
        var blown = Body(2);
        blown.AddExplosionForce(100, Vector3.zero, 8);
        Assert.Equal(1.5f, blown.velocity.x, 3);
    }
}
