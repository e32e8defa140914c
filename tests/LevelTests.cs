/*
 * Drives whole level flows through fake scenes. Each test either builds a scene through Play.Scene
 * or calls Register and loads a level by name, then feeds it input: pointer presses on buttons,
 * keys, collisions and triggers sent through Host. It steps frames or seconds, then checks time
 * scale, part health, score, PlayerPrefs and UI state. Shared objects such as powerButton, head,
 * body, ground and start come from Scenes through the static import. Tests that need an upgrade
 * write its PlayerPrefs key before loading the level.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class LevelTests : Play
{
    /// <summary>
    /// A single event object serves every press and release, and no fields are set on it, so the
    /// press handlers under test only receive it as an argument.
    /// </summary>
    static readonly PointerEventData pointer = new PointerEventData();

    /// <summary>
    /// Sends the part a collision with relative velocity (0, speed), contact at the part's own
    /// position and an upward normal, and the other body defaults to the scene's ground. The speed
    /// acts as the hit strength: Hit(head, 40) costs 40 health and adds 40 score in the damage
    /// test.
    /// </summary>
    static void Hit(BodyPart part, float speed, GameObject other = null)
    {
        Host.Collide(part.gameObject, new Collision2D(other ?? ground, new Vector2(0, speed), part.transform.position, Vector2.up));
    }

    /// <summary>
    /// Charges with the power button for 50 frames, releases it and lets the player run for 50
    /// frames, then fakes the body touching the start object, which is what slows time to 0.3 in
    /// the jump test.
    /// </summary>
    static void RunToStart()
    {
        powerButton.OnPointerDown(pointer);
        Host.Frame(50);
        powerButton.OnPointerUp(pointer);
        Host.Frame(50);
        Host.Collide(body.gameObject, new Collision2D(start, Vector2.zero));
    }

    [Fact]
    public void A_level_button_opens_an_unlocked_level_and_keeps_a_locked_one_shut()
    {
        Register();
        Button locked = null;
        // The extra "2K" button is built alongside the menu as a level the reset world has not
        // opened.
        Scene("MainMenuKiller", () => { MainMenuKiller(); locked = LevelButton("2K"); });

        // Child 1 is the lock overlay: it is hidden on the open first level and shown on the
        // locked one.
        Assert.False(levelButton.transform.GetChild(1).gameObject.activeSelf);
        Assert.True(locked.transform.GetChild(1).gameObject.activeSelf);
        // Clicking the locked button must leave the menu scene loaded, while the open one loads
        // "1K" with a player.
        locked.onClick.Invoke();
        Assert.Equal("MainMenuKiller", SceneManager.GetActiveScene().name);
        levelButton.onClick.Invoke();
        Assert.Equal("1K", SceneManager.GetActiveScene().name);
        Assert.True(GameController.instance.player != null);
    }

    [Theory]
    [InlineData("9K", false)]
    [InlineData("10P", true)]
    public void The_level_10_gate_opens_from_level_10(string level, bool open)
    {
        GameObject gate = null;
        Scene(level, () =>
        {
            gate = Obj("Arena");
            gate.AddComponent<Button>();
            Obj("Label", gate);
            Obj("Lock", gate);
            // The gate component goes on last, so the Button and both children exist before it
            // runs, and Lock is child 1, which the last assertion reads.
            gate.AddComponent<FifteenLvl>();
        });
        Host.Frame();

        Assert.Equal(open, gate.GetComponent<Button>().interactable);
        Assert.Equal(!open, gate.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void Mode_panels_fade_in_and_close_after_a_real_second()
    {
        GameObject destroy = null, safe = null;
        SelectModeMenu menu = null;
        Scene("MainMenu", () =>
        {
            GameObject modes = Obj("Modes");
            CanvasGroup group = modes.AddComponent<CanvasGroup>();
            // Alpha starts at 0, so reaching 1 after 25 frames shows the fade-in ran.
            group.alpha = 0;
            modes.AddComponent<FadeGroup>().Set("canvasGroup", group);
            destroy = Obj("Destroy", modes);
            safe = Obj("Safe", modes);
            destroy.SetActive(false);
            safe.SetActive(false);
            menu = modes.AddComponent<SelectModeMenu>().Set("destroyLevel", destroy).Set("safeLevel", safe);
        });

        menu.ShowDestroyLevels();
        menu.ShowSafeLevels();
        Host.Frame(25);
        Assert.True(destroy.activeSelf && safe.activeSelf);
        Assert.Equal(1, menu.GetComponent<CanvasGroup>().alpha);

        // With time stopped, the close can only finish on unscaled time: after 59 frames the
        // panels are still up, and two more frames hide both.
        Time.timeScale = 0;
        menu.CloseChanged();
        Host.Frame(59);
        Assert.True(destroy.activeSelf);
        Host.Frame(2);
        Assert.False(destroy.activeSelf || safe.activeSelf);
    }

    [Fact]
    public void Charging_fills_the_bar_then_the_player_runs_and_the_transport_drives()
    {
        OffGameObjext tutorial = null;
        Activate panel = null;
        Rigidbody2D transport = null;
        Scene("1K", () =>
        {
            Level();
            tutorial = Obj("Tutorial").AddComponent<OffGameObjext>();
            GameObject panelObject = Obj("Panel");
            panelObject.AddComponent<CanvasGroup>();
            panel = panelObject.AddComponent<Activate>();
            transport = Obj("Transport").AddComponent<Rigidbody2D>();
            transport.gameObject.AddComponent<StartMachine>().tempSpeed = 5;
        });
        // The panel is shown first, so its later hiding can only come from the release of the
        // power button.
        panel.activated();

        powerButton.OnPointerDown(pointer);
        Host.Frame(10);
        // Fill is sampled after 10 frames and again after 20 more, so the bar must be filling
        // while the button is held, and the transport must stay still until release.
        float early = ProgressForce.instance.barImage.fillAmount;
        Host.Frame(20);
        Assert.True(early > 0 && ProgressForce.instance.barImage.fillAmount > early);
        Assert.Equal(0, transport.velocity.x);

        powerButton.OnPointerUp(pointer);
        Host.Frame(30);
        // Thirty frames after release the player has run past x = 5, the tutorial and panel are
        // gone, and the transport moves at its tempSpeed of 5.
        Assert.True(GameController.instance.player.transform.position.x > 5);
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal(5, transport.velocity.x);
    }

    [Fact]
    public void The_start_hit_slows_time_then_the_jump_pushes_both_bodies_along_the_aim()
    {
        Register();
        SceneManager.LoadScene("1K");
        RunToStart();
        Host.Frame(20);
        PlayerAnimatorController player = GameController.instance.currentController;
        // Twenty frames after the start hit, time runs at 0.3, the aim arrow is mostly visible and
        // the jump button is offered.
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(player.arrow.GetComponent<SpriteRenderer>().color.a > 0.5f);
        Assert.True(jumpButton.gameObject.activeSelf);

        aimUp.OnPointerDown(pointer);
        Host.Frame(10);
        aimUp.OnPointerUp(pointer);
        // Holding aim-up for 10 frames leaves the arrow at 10 degrees.
        Assert.Equal(10, player.arrow.transform.eulerAngles.z, 1);
        jumpButton.onClick.Invoke();
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        player.GetComponent<Animator>().Play("Jump");
        Host.Frame();

        Assert.False(player.GetComponent<Animator>().enabled);
        // Expected push is 10000 × bar fill × fixed step. With a fill of 0.5 and a step of 0.02
        // that gives 100, which is then spread along the normalized (0.9, 0.1) aim. Head and body
        // must both get exactly this velocity.
        float push = 10000 * ProgressForce.instance.barImage.fillAmount * Time.fixedDeltaTime;
        Vector2 aim = new Vector2(0.9f, 0.1f).normalized * push;
        foreach (BodyPart part in new[] { head, body })
        {
            Assert.Equal(aim.x, part.GetComponent<Rigidbody2D>().velocity.x, 1);
            Assert.Equal(aim.y, part.GetComponent<Rigidbody2D>().velocity.y, 1);
        }
    }

    [Fact]
    public void Keys_run_aim_and_jump_and_the_end_trigger_jumps_by_itself()
    {
        Register();
        SceneManager.LoadScene("1K");
        PlayerAnimatorController player = GameController.instance.currentController;
        // D stays held for the whole test. K turns the aim up for 5 frames, then L for 2 leaves it
        // at 3 degrees, so L turns it back.
        Host.Key(KeyCode.D, true);
        Host.Key(KeyCode.K, true);
        Host.Frame(5);
        Host.Key(KeyCode.K, false);
        Host.Key(KeyCode.L, true);
        Host.Frame(2);
        Assert.True(player.transform.position.x > 1);
        Assert.Equal(3, player.arrow.transform.localRotation.eulerAngles.z, 1);

        Host.Key(KeyCode.Space, true);
        // The bar is set to half so Space has force to jump with; the Jump state is played by hand
        // so the launch happens on the next frame.
        ProgressForce.instance.barImage.fillAmount = 0.5f;
        Host.Frame();
        Assert.True(player.GetComponent<Animator>().GetBool("Jumping"));
        player.GetComponent<Animator>().Play("Jump");
        Host.Frame();
        Assert.True(body.GetComponent<Rigidbody2D>().velocity.x > 0);
        GameObject end = Obj("End");
        end.tag = "End";
        // A trigger tagged "End" has to make the player jump without any key.
        Host.Trigger(body.gameObject, end.AddComponent<BoxCollider2D>());
        Assert.True(player.jumpingB);
    }

    [Theory]
    [InlineData(0, 48)]
    [InlineData(4, 74)]
    public void The_range_upgrade_widens_the_aim_limit(int range, float limit)
    {
        PlayerPrefs.SetInt("Range", range);
        Register();
        SceneManager.LoadScene("1K");
        aimUp.OnPointerDown(pointer);
        // 120 frames of aim-up go past both limits, so the arrow rests at the cap: 48 degrees
        // without the upgrade and 74 at level 4.
        Host.Frame(120);

        Assert.Equal(limit, GameController.instance.currentController.arrow.transform.eulerAngles.z, 0);
    }

    [Fact]
    public void Hard_hits_cost_health_score_blood_and_bullet_time()
    {
        Register();
        ((GameObject)Resources.Load("Effects/Damage")).tag = "Blood";
        SceneManager.LoadScene("1K");
        Host.Frame();
        // The head is moved so the blood must appear at the contact point, which Hit puts at the
        // part's position, giving y = 4.
        head.transform.position = new Vector3(3, 4, 0);
        Hit(head, 40);

        // A 40 hit takes the head from 150 to 110, adds 40 score and starts bullet time at 0.3,
        // which ends after a second.
        Assert.Equal(110, head.health);
        Assert.Equal(40, GameController.instance.Score);
        Assert.Equal(0.3f, Time.timeScale);
        Assert.Equal(4, GameObject.FindGameObjectWithTag("Blood").transform.position.y);
        Seconds(1.1f);
        Assert.Equal(1, Time.timeScale);

        body.transform.position = new Vector3(1, 0, 0);
        GameObject prong = Obj("Prong");
        prong.transform.position = new Vector3(-1, 0, 0);
        // The prong sits at x = -1 and the body at x = 1, so the push points along +x; it costs 10
        // health (150 to 140), adds 10 score and sets velocity to 20000 × fixed step.
        Host.Collide(prong.AddComponent<ProngForce>().gameObject, new Collision2D(body.gameObject, Vector2.zero));
        Assert.Equal(140, body.health);
        Assert.Equal(50, GameController.instance.Score);
        Assert.Equal(20000 * Time.fixedDeltaTime, body.GetComponent<Rigidbody2D>().velocity.x, 1);
    }

    [Fact]
    public void Soft_hits_hurt_only_from_a_pronger_bullets_miss_enemies_and_health_grows_with_its_upgrade()
    {
        PlayerPrefs.SetInt("Health", 3);
        Register();
        SceneManager.LoadScene("1K");
        Host.Frame();
        // Health upgrade 3 raises a part's health to 180.
        Assert.Equal(180, head.health);

        // A speed-9 hit on the head leaves health unchanged, yet a speed-5 hit from an object
        // tagged "ProngerDamage" takes 25.
        Hit(head, 9);
        Assert.Equal(180, head.health);
        GameObject pronger = Obj("Pronger");
        pronger.tag = "ProngerDamage";
        Hit(head, 5, pronger);
        Assert.Equal(155, head.health);

        // With the body on layer 9, a hit from a "Bullet" object costs nothing, even at speed 50.
        body.gameObject.layer = 9;
        GameObject bullet = Obj("Bullet");
        bullet.tag = "Bullet";
        Hit(body, 50, bullet);
        Assert.Equal(180, body.health);
    }

    [Fact]
    public void A_hit_over_80_plays_the_xray_which_holds_off_damage_and_a_part_at_zero_breaks_off()
    {
        Register();
        SceneManager.LoadScene("1K");
        head.allowXRay = true;
        // The head's own renderer serves as its x-ray sprite, so the effect has something to show.
        head.xRaySprite = head.GetComponent<SpriteRenderer>();
        HingeJoint2D joint = head.gameObject.AddComponent<HingeJoint2D>();
        Host.Frame();

        // A hit above 80 turns the x-ray on and drops the head to 0 health. It then breaks off:
        // its joint is disabled, it is no longer an active part, and it moves to the Enemy layer.
        Hit(head, 81);
        Assert.Equal(XRay.state.on, GameController.instance.xRay.currentState);
        Assert.Equal(0, head.health);
        Assert.False(joint.enabled || head.activedPart);
        Assert.Equal(LayerMask.NameToLayer("Enemy"), head.gameObject.layer);
        // While the x-ray is on, a 50 hit on the body costs nothing; once it is off a second
        // later, the same hit takes 50.
        Hit(body, 50);
        Assert.Equal(150, body.health);
        Seconds(1.1f);
        Assert.Equal(XRay.state.off, GameController.instance.xRay.currentState);
        Hit(body, 50);
        Assert.Equal(100, body.health);

        body.health = 1000;
        body.allowXRay = true;
        body.xRaySprite = head.xRaySprite;
        // After a 3-second wait, an 81 hit on the body costs 486, and the 50 hit after the x-ray
        // ends costs its full 50.
        Seconds(3);
        Hit(body, 81);
        Seconds(1.1f);
        Hit(body, 50);
        Assert.Equal(1000 - 486 - 50, body.health);
    }

    [Fact]
    public void A_connect_part_hooks_a_spare_hinge_and_lets_go_with_a_cooldown()
    {
        BodyPart hand = null;
        HingeJoint2D hinge = null;
        Image zacep = null;
        GameObject bar = null;
        Register();
        Scene("1K", () =>
        {
            Obj("Game").AddComponent<GameController>().xRay = Obj("XRay").AddComponent<XRay>();
            zacep = Obj("Zacep").AddComponent<Image>();
            zacep.gameObject.AddComponent<Zacep>();
            // Both the hand and the bar carry the "Connect" tag, and the hand's hinge starts
            // disabled so hooking has to switch it on.
            GameObject part = Obj("Hand_Lower");
            part.tag = "Connect";
            part.AddComponent<SpriteRenderer>();
            hinge = part.AddComponent<HingeJoint2D>();
            hinge.enabled = false;
            hand = part.AddComponent<BodyPart>();
            bar = Obj("Bar");
            bar.tag = "Connect";
            bar.AddComponent<Rigidbody2D>();
        });
        Host.Collide(hand.gameObject, new Collision2D(bar, Vector2.zero));
        Host.Frame(25);
        Assert.True(hinge.enabled);
        Assert.Same(bar.GetComponent<Rigidbody2D>(), hinge.connectedBody);
        // Twenty-five frames after the touch, the hinge holds the bar's body and the grab icon is
        // fully shown.
        Assert.Equal(1, zacep.color.a);

        hand.disconnectHingeJoint();
        Host.Frame(25);
        Assert.False(hinge.enabled);
        Assert.Equal(0, zacep.color.a);
        // Straight after letting go, a touch does not hook again; 0.2 seconds later it does.
        Host.Collide(hand.gameObject, new Collision2D(bar, Vector2.zero));
        Assert.False(hinge.enabled);
        Seconds(0.2f);
        Host.Collide(hand.gameObject, new Collision2D(bar, Vector2.zero));
        Assert.True(hinge.enabled);

        hand.disconnectHingeJoint();
        // This release is followed by a touch at relative speed 20, and a still touch 0.6 seconds
        // later must hook again.
        Host.Collide(hand.gameObject, new Collision2D(bar, new Vector2(0, 20)));
        Seconds(0.6f);
        Host.Collide(hand.gameObject, new Collision2D(bar, Vector2.zero));
        Assert.True(hinge.enabled);
    }

    [Fact]
    public void At_rest_the_results_pay_the_score_open_the_next_level_and_count_up()
    {
        Register();
        Host.RegisterScene("3K", Level);
        SceneManager.LoadScene("3K");
        Host.Frame();
        // Two 60 hits total 120 damage. Playing Jump and then waiting 4 seconds lets the player
        // come to rest, which brings up the results.
        Hit(head, 60);
        Hit(body, 60);
        GameController.instance.player.GetComponent<Animator>().Play("Jump");
        Seconds(4);

        Assert.Equal("Damage:120", scoreText.text);
        Assert.Equal("120", ShowComplete.instance.moneyScore.text);
        Assert.Equal(120, PlayerPrefs.GetInt("Money"));
        // The result is stored both as Money and under the level name plus "M", and the next level
        // "4K" is unlocked with 1.
        Assert.Equal(120, PlayerPrefs.GetInt("3KM"));
        Assert.Equal(1, PlayerPrefs.GetInt("4K"));
        Assert.Equal(1, ShowComplete.instance.GetComponent<CanvasGroup>().alpha);
    }

    [Theory]
    [InlineData("5K", "6K", 99, 0)]
    [InlineData("5K", "6K", 210, 3)]
    [InlineData("5P", "6P", 210, 1)]
    [InlineData("5P", "6P", 100, 3)]
    public void Stars_rise_with_the_score_in_destroy_levels_and_fall_with_it_in_safe_levels(string level, string next, int score, int stars)
    {
        Register();
        Host.RegisterScene(level, Level);
        SceneManager.LoadScene(level);
        Host.Frame();
        // The score is split so the two hits sum to it exactly: 99 becomes 49 on the head and 50
        // on the body.
        Hit(head, score / 2);
        Hit(body, score - score / 2);
        GameController.instance.player.GetComponent<Animator>().Play("Jump");
        Seconds(4);

        // The next level opens whatever the star count. In destroy ("K") levels, 99 gives no stars
        // and 210 gives three. In safe ("P") levels, 210 gives one and 100 gives three.
        Assert.Equal(1, PlayerPrefs.GetInt(next));
        Transform lit = StarsCalculate.instance.transform;
        // A star counts as lit when its alpha is above 0.9, checked over the first three children.
        Assert.Equal(stars, Enumerable.Range(0, 3).Count(i => lit.GetChild(i).GetComponent<Image>().color.a > 0.9f));
    }

    [Fact]
    public void Pause_stops_time_resume_restarts_it_and_the_main_menu_opens_at_normal_time()
    {
        Button pause = null, resume = null, menu = null;
        Host.RegisterScene("MainMenu", () => Obj("Menu"));
        Scene("1K", () =>
        {
            Obj("GameController").AddComponent<GameController>();
            pause = Obj("Pause").AddComponent<Button>();
            pause.gameObject.AddComponent<PauseButton>();
            resume = Obj("Resume").AddComponent<Button>();
            resume.gameObject.AddComponent<ResumeButton>();
            menu = Obj("MainMenu").AddComponent<Button>();
            menu.gameObject.AddComponent<MainMenuButton>();
        });

        // Bullet time starts before the pause, so the pause must hold time at 0 even after the 1.1
        // seconds in which bullet time would end.
        GameController.instance.gameObject.AddComponent<BulletTime>().Bullet();
        pause.onClick.Invoke();
        Seconds(1.1f);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(GameController.GameState.Pause, GameController.instance.currentState);
        resume.onClick.Invoke();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(GameController.GameState.InGame, GameController.instance.currentState);
        pause.onClick.Invoke();
        // Leaving for the menu from a paused game must put time back to 1 as the menu loads.
        menu.onClick.Invoke();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void The_next_transport_takes_over_until_the_bar_is_over()
    {
        GameObject transports = null;
        ChangePlayer change = null;
        Scene("1K", () =>
        {
            transports = Obj("Transports");
            // Eleven transports, each tagged "Player" and each with a "Head" body for the camera
            // to follow.
            for (int i = 0; i < 11; i++)
            {
                GameObject transport = Obj("Transport", transports);
                transport.tag = "Player";
                Obj("Head", transport).AddComponent<Rigidbody2D>();
            }
            Level();
            Obj("Machine").AddComponent<Rigidbody2D>().gameObject.AddComponent<StartMachine>();
            Obj("Camera").AddComponent<GameCamera>();
            change = Obj("ChangePlayer").AddComponent<ChangePlayer>().Set("player", transports);
        });
        Host.Frame();
        change.nextTransport();
        Host.Frame();

        Transform truck = transports.transform.GetChild(1);
        // After the switch, only child 1 is active, the machine speed is 5, and the camera follows
        // that transport's Head.
        Assert.Equal(new[] { truck }, Enumerable.Range(0, 11).Select(transports.transform.GetChild).Where(t => t.gameObject.activeSelf));
        Assert.Equal(5, StartMachine.instance.tempSpeed);
        Assert.Same(truck.Find("Head"), GameCamera.instance.target);
        // Once the force bar has faded, another switch is refused and the same transport stays
        // active.
        ProgressForce.instance.FadeForceBar();
        change.nextTransport();
        Host.Frame();
        Assert.True(truck.gameObject.activeSelf);
    }
}
