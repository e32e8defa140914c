/*
 * Tests world-side components one at a time: graphics settings, the camera rig and the canvas that
 * eases after it, pinch zoom and confetti, the effect pool, the screenshot key, and small
 * per-frame UI motion. Each test builds only the objects a component needs through Scene and Obj,
 * drives it by direct calls or Host input, and then steps frames. It then checks transforms,
 * materials and enabled flags.
 */
using System.IO;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class WorldTests : Play
{
    [Fact]
    public void Graphics_settings_switch_blur_post_processing_and_volumetric_light()
    {
        Image background = null;
        PostProcessingBehaviour post = null;
        VolumetricLightRenderer volume = null;
        Scene("1K", () =>
        {
            background = Obj("Background").AddComponent<Image>();
            background.material = new Material(Shader.Find("UI/Blur"));
            background.gameObject.AddComponent<BlurSprite>();
            GameObject camera = Obj("Camera");
            post = camera.AddComponent<PostProcessingBehaviour>();
            volume = camera.AddComponent<VolumetricLightRenderer>();
            camera.AddComponent<PostProcesser>();
        });
        Assert.Equal("UI/Blur", background.material.shader.name);
        Assert.True(post.enabled && volume.enabled);
        GameSettings settings = GameSettings.Instance;
        // GameSettings is reached through a static Instance, so the finally block sets the three
        // flags back to true even when an assertion fails.
        try
        {
            settings.blur = settings.postProcessing = settings.volumetricLight = false;
            // Calling OnResolution applies the flags: with blur off the background falls back to
            // "Sprites/Default", and post-processing and volumetric light are disabled.
            settings.OnResolution(12);
            Assert.Equal("Sprites/Default", background.material.shader.name);
            Assert.False(post.enabled || volume.enabled);
        }
        finally
        {
            settings.blur = settings.postProcessing = settings.volumetricLight = true;
        }
    }

    [Fact]
    public void The_camera_follows_the_head_its_child_stays_at_min_size_and_the_canvas_eases_after()
    {
        GameObject rig = null, eye = null, canvas = null;
        Scene("1K", () =>
        {
            Obj("GameController").AddComponent<GameController>();
            GameObject player = Obj("Player");
            player.tag = "Player";
            GameObject head = Obj("Head", player);
            head.transform.position = new Vector3(4, 2, 0);
            rig = Obj("Rig");
            rig.transform.position = new Vector3(0, 0, -10);
            // The eye is a child of the rig and must sit at local z -20, the rig's minSize.
            rig.AddComponent<GameCamera>().minSize = -20;
            eye = Obj("Eye", rig);
            eye.AddComponent<CameraStabiliz>();
            canvas = Obj("Canvas");
            canvas.AddComponent<CanvasFollower>().Set("target", head.transform).Set("smooth", 5f);
        });
        GameController.instance.RetargetCamera();
        // The rig is turned 30 degrees, yet the stabilized eye must keep a world z rotation of 0.
        rig.transform.Rotate(new Vector3(0, 0, 30));
        Host.Frame(2);

        Assert.Equal("(4.00, 2.00, -10.00)", rig.transform.position.ToString());
        Assert.Equal(-20, eye.transform.localPosition.z);
        Assert.Equal(0, eye.transform.eulerAngles.z, 3);
        // Each frame the canvas closes 10% of its gap to the head at x = 4. After frame one it is
        // at 0.4, and after frame two at 0.4 + 0.36 = 0.76, which is 4 × (1 − 0.9²).
        Assert.Equal(4 * (1 - 0.9f * 0.9f), canvas.transform.position.x, 3);
    }

    [Fact]
    public void A_pinch_zooms_within_bounds_and_the_confetti_bursts_20_ahead()
    {
        GameObject conffeti = new GameObject("Conffeti");
        Host.RegisterPrefab("Effects/Conffeti", conffeti);
        conffeti.AddComponent<ParticleSystem>();
        Camera camera = null;
        CameraExplosion explosion = null;
        Scene("1K", () =>
        {
            camera = Obj("Camera").AddComponent<Camera>();
            camera.orthographic = true;
            camera.transform.position = new Vector3(0, 0, -20);
            Obj("Zoom").AddComponent<VariableVisionAddListener>().Set("camera", camera);
            explosion = camera.gameObject.AddComponent<CameraExplosion>();
        });
        // Two touches 30 pixels apart, with the second moving 10, form a pinch that leaves the
        // orthographic size at 4. It stays 4 after the camera moves to z -10.
        Host.Touches(new Touch { position = Vector2.zero }, new Touch { position = new Vector2(30, 0), deltaPosition = new Vector2(10, 0) });
        Host.Frame();
        Assert.Equal(4, camera.orthographicSize, 3);
        camera.transform.position = new Vector3(0, 0, -10);
        Host.Frame();
        Assert.Equal(4, camera.orthographicSize, 3);

        // The camera sits at z -10, so confetti 20 ahead lands at z 10, and all three particle
        // systems found must be there.
        explosion.Happy();
        ParticleSystem[] confetti = Object.FindObjectsOfType<ParticleSystem>();
        Assert.Equal(3, confetti.Length);
        Assert.All(confetti, c => Assert.Equal(10, c.transform.position.z));
    }

    [Fact]
    public void The_pool_warms_copies_that_effects_reuse_and_that_return_after_their_delay()
    {
        GameObject blood = new GameObject("Blood"), lqBlood = new GameObject("LqBlood"), confety = new GameObject("Confety");
        Host.RegisterPrefab("Effects/Damage", blood);
        blood.AddComponent<PoolReturner>();
        Scene("1K", () => Obj("Pool").AddComponent<Pool>().Set("blood", blood).Set("lqBlood", lqBlood).Set("confety", confety));
        Host.Frame();
        // The prefab's layer changes only after the pool has warmed up. Copies made during warm-up
        // keep layer 0: ten come back with it, and the eleventh is a new copy with layer 5.
        blood.layer = 5;

        GameObject first = PoolManager.SpawnObject(blood);
        Assert.Equal(0, first.layer);
        for (int i = 1; i < 10; i++) Assert.Equal(0, PoolManager.SpawnObject(blood).layer);
        Assert.Equal(5, PoolManager.SpawnObject(blood).layer);
        // The first copy is still active at 1.9 seconds and returned by 2.1, and the pool then
        // hands back that same object.
        Seconds(1.9f);
        Assert.True(first.activeSelf);
        Seconds(0.2f);
        Assert.False(first.activeSelf);
        Assert.Same(first, PoolManager.SpawnObject(blood));
    }

    [Fact]
    public void Space_writes_a_png_of_the_cameras_size()
    {
        Scene("1K", () =>
        {
            GameObject eye = Obj("Camera");
            eye.tag = "MainCamera";
            Camera camera = eye.AddComponent<Camera>();
            camera.pixelWidth = 32;
            camera.pixelHeight = 24;
            eye.AddComponent<ScreenShoot>();
        });
        // Any old file is deleted first, so the read below can only find a file this key press
        // wrote.
        File.Delete("Test.png");
        Host.Key(KeyCode.Space, true);
        Host.Frame();

        byte[] png = File.ReadAllBytes("Test.png");
        // In a PNG, bytes 1–3 of the signature spell "PNG", and the big-endian width and height in
        // the header end at bytes 19 and 23. That is why 32 and 24 are read there.
        Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(png, 1, 3));
        Assert.Equal(32, png[19]);
        Assert.Equal(24, png[23]);
        Assert.Equal(32, ScreenShoot.TakeScreenShot().width);
    }

    [Fact]
    public void Small_ui_hides_fades_and_moves_every_frame()
    {
        GameObject tutor = null, spinner = null, rotator = null, scaler = null, shaker = null;
        FadeGroup fade = null;
        Activate panel = null;
        Scene("1K", () =>
        {
            Level();
            tutor = Obj("Tutor");
            tutor.AddComponent<Button>();
            tutor.AddComponent<HideTutor>();
            GameObject group = Obj("Group");
            fade = group.AddComponent<FadeGroup>().Set("canvasGroup", group.AddComponent<CanvasGroup>());
            panel = Obj("Panel").AddComponent<CanvasGroup>().gameObject.AddComponent<Activate>();
            spinner = Obj("Spinner");
            spinner.AddComponent<Spinner>();
            rotator = Obj("Rotator");
            rotator.AddComponent<Rigidbody2D>();
            rotator.AddComponent<ROTATOR>();
            scaler = Obj("Scaler");
            scaler.AddComponent<ScaleXAdd>();
            shaker = Obj("Shaker");
            shaker.AddComponent<CameraScale>();
        });
        Host.Frame();
        tutor.GetComponent<Button>().onClick.Invoke();
        Assert.False(tutor.activeSelf);

        CanvasGroup canvasGroup = fade.GetComponent<CanvasGroup>();
        fade.Fade();
        Host.Frame(60);
        // After 60 frames the group has faded fully out and no longer blocks raycasts or takes
        // input; UnFade restores all three.
        Assert.True(canvasGroup.alpha == 0 && !canvasGroup.blocksRaycasts && !canvasGroup.interactable);
        fade.UnFade();
        Host.Frame(60);
        Assert.True(canvasGroup.alpha == 1 && canvasGroup.blocksRaycasts && canvasGroup.interactable);
        panel.activated();
        Host.Frame(25);
        Assert.True(panel.GetComponent<CanvasGroup>().alpha > 0.9f);
        panel.deactivated();
        Host.Frame(25);
        Assert.False(panel.gameObject.activeSelf);

        float spin = spinner.transform.eulerAngles.z, turn = rotator.transform.eulerAngles.z;
        float width = scaler.transform.localScale.x, depth = shaker.transform.position.z;
        Host.Frame(3);
        // Over three frames the spinner turns +15 degrees (5 per frame), while the rotator turns
        // −3; the scaler's width and the shaker's depth just have to change.
        Assert.Equal((spin + 15) % 360, spinner.transform.eulerAngles.z, 2);
        Assert.Equal(turn - 3, rotator.transform.eulerAngles.z, 2);
        Assert.NotEqual(width, scaler.transform.localScale.x);
        Assert.NotEqual(depth, shaker.transform.position.z);
    }
}
