// Plays Unity's part for one run of the game: builds the scenes in code as their scene files would
// hold them, starts from the Preloader, plays level 1K as a new player would and prints the results.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    // What the player touches and what the level's physics would hit.
    public static Button levelButton, jumpButton;
    public static VariablePowerBtn powerButton;
    public static Test aimUp;
    public static GameObject start, ground;
    public static BodyPart head, body;
    public static Text scoreText;

    public static void Register()
    {
        Host.RegisterScene("Boot", () => Obj("Preloader").AddComponent<Preloader>());
        Host.RegisterScene("MainMenuKiller", MainMenuKiller);
        Host.RegisterScene("1K", Level);
        Host.RegisterPrefab("Effects/Damage", new GameObject("Damage"));
    }

    public static GameObject Obj(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static void MainMenuKiller()
    {
        Obj("GameController").AddComponent<GameController>();
        levelButton = LevelButton("1K");
    }

    public static Button LevelButton(string level)
    {
        GameObject button = Obj(level);
        Obj("Label", button).AddComponent<Text>().text = level;
        Obj("Lock", button).AddComponent<Image>();
        button.AddComponent<LevelButton>();
        return button.AddComponent<Button>();
    }

    public static void Level()
    {
        GameController controller = Obj("GameController").AddComponent<GameController>();
        controller.xRay = Obj("XRay").AddComponent<XRay>();
        controller.bulletTime = Obj("BulletTime").AddComponent<BulletTime>();

        GameObject player = Obj("Player");
        player.tag = "Player";
        player.AddComponent<Animator>();
        GameObject arrow = Obj("Arrow", player);
        arrow.AddComponent<SpriteRenderer>();
        body = Part("Body", player);
        head = Part("Head", player);
        CharacterParts parts = player.AddComponent<CharacterParts>();
        parts.head = head.GetComponent<Rigidbody2D>();
        parts.spineUpper = body.GetComponent<Rigidbody2D>();
        controller.player = player;
        controller.currentController = player.AddComponent<PlayerAnimatorController>();
        controller.currentController.arrow = arrow;

        Image bar = Obj("PowerBar").AddComponent<Image>();
        bar.fillAmount = 0;
        bar.gameObject.AddComponent<ProgressForce>().barImage = bar;
        powerButton = Obj("PowerButton").AddComponent<VariablePowerBtn>();
        GameObject jumpPanel = Obj("JumpPanel");
        jumpButton = Obj("Jump", jumpPanel).AddComponent<Button>();
        jumpButton.gameObject.AddComponent<CanvasGroup>().alpha = 0;
        jumpPanel.AddComponent<ActivateJump>();
        aimUp = Obj("AimUp").AddComponent<Test>().Set("rotationDir", "i");
        start = Obj("Start");
        start.tag = "Start";
        start.transform.position = new Vector3(10, 0, 0);
        ground = Obj("Ground");

        GameObject results = Obj("Results");
        results.AddComponent<FadeGroup>().Set("canvasGroup", results.AddComponent<CanvasGroup>()).GetComponent<CanvasGroup>().alpha = 0;
        scoreText = Obj("Score", results).AddComponent<Text>();
        scoreText.gameObject.AddComponent<ScoreDamageOut>();
        GameObject stars = Obj("Stars", results);
        for (int i = 0; i < 3; i++) Obj("Star", stars).AddComponent<Image>().color = new Color(1, 1, 1, 0);
        stars.AddComponent<StarsCalculate>().Set("stars", stars);
        ShowComplete complete = results.AddComponent<ShowComplete>();
        complete.moneyScore = Obj("Money", results).AddComponent<Text>();
        complete.scoreComplete = 100;
        complete.scoreFail = 300;
    }

    static BodyPart Part(string name, GameObject player)
    {
        GameObject part = Obj(name, player);
        part.layer = 8;
        part.AddComponent<SpriteRenderer>();
        part.AddComponent<Rigidbody2D>();
        part.AddComponent<BoxCollider2D>();
        return part.AddComponent<BodyPart>();
    }
}

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Boot");
        Host.Frame(2);
        Console.WriteLine("Opened " + SceneManager.GetActiveScene().name);

        Scenes.levelButton.onClick.Invoke();
        Console.WriteLine("Opened level " + SceneManager.GetActiveScene().name);

        Scenes.powerButton.OnPointerDown(new PointerEventData());
        Host.Frame(60);
        Scenes.powerButton.OnPointerUp(new PointerEventData());
        Console.WriteLine("Power " + ProgressForce.instance.barImage.fillAmount.ToString("F2"));

        Transform player = GameController.instance.player.transform;
        while (player.position.x < Scenes.start.transform.position.x) Host.Frame();
        Host.Collide(Scenes.body.gameObject, new Collision2D(Scenes.start, Vector2.zero));
        Host.Frame(20);
        Scenes.aimUp.OnPointerDown(new PointerEventData());
        Host.Frame(10);
        Scenes.aimUp.OnPointerUp(new PointerEventData());
        Scenes.jumpButton.onClick.Invoke();
        Host.Frame();
        // The controller asset's Jump state, reached once Jumping is set.
        player.GetComponent<Animator>().Play("Jump");
        Host.Frame();
        Console.WriteLine("Launched, head at " + Scenes.head.GetComponent<Rigidbody2D>().velocity + " units/s");

        Hit(Scenes.head, 35);
        Hit(Scenes.body, 50);
        Host.Frame(180);
        Hit(Scenes.head, 25);
        // The ragdoll lands: the ground stops its bodies.
        foreach (Rigidbody2D rb in player.GetComponentsInChildren<Rigidbody2D>()) rb.velocity = Vector2.zero;
        Host.Frame(240);

        GameObject stars = StarsCalculate.instance.gameObject;
        Console.WriteLine(Scenes.scoreText.text);
        Console.WriteLine("Stars " + stars.GetComponentsInChildren<Image>().Count(s => s.color.a > 0.5f) + " of 3");
        Console.WriteLine("Money " + ShowComplete.instance.moneyScore.text + ", saved Money " + PlayerPrefs.GetInt("Money"));
    }

    static void Hit(BodyPart part, float speed)
    {
        Host.Collide(part.gameObject, new Collision2D(Scenes.ground, new Vector2(0, speed), part.transform.position, Vector2.up));
        Console.WriteLine("Hit " + part.name + " at " + speed + ": health " + part.health + ", score " + GameController.instance.Score);
    }
}
