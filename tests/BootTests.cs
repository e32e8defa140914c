/*
 * Boots a scene holding only a Preloader and runs two frames, then checks that the registered menu
 * scene is active, that the Preloader object is still alive after the switch, and that the
 * settings resolution reads 12.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Scenes;

public class BootTests : Play
{
    [Fact]
    public void Boot_applies_the_resolution_keeps_the_preloader_and_opens_the_menu()
    {
        Host.RegisterScene("MainMenuKiller", () => Obj("Menu"));
        Preloader preloader = null;
        Scene("Boot", () => preloader = Obj("Preloader").AddComponent<Preloader>());

        Host.Frame(2);

        Assert.Equal("MainMenuKiller", SceneManager.GetActiveScene().name);
        Assert.True(preloader != null);
        Assert.Equal(12, GameSettings.Instance.resolution);
    }
}
