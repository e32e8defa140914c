/*
 * Captures Camera.main into a new Texture2D. It renders the camera once into a temporary
 * RenderTexture and reads the pixels back. SaveScreenshotToFile also writes a PNG. Callers own the
 * returned texture and should Destroy it, as Update does after Space saves Test.png.
 */
using UnityEngine;
using System.IO;

public class ScreenShoot : MonoBehaviour {

    public static Texture2D TakeScreenShot()
    {
        return Screenshot();
    }

    private static Texture2D Screenshot()
    {
        int width = Camera.main.pixelWidth;
        int height = Camera.main.pixelHeight;
        Camera camera = Camera.main;

        RenderTexture screen = new RenderTexture(width, height, 32);
        camera.targetTexture = screen;
        // RGB24 drops alpha, so the saved image has no transparency.
        Texture2D screenShot = new Texture2D(width, height, TextureFormat.RGB24, false);
        camera.Render();
        // ReadPixels reads from the active RenderTexture, so this has to come before it.
        RenderTexture.active = screen;
        screenShot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        screenShot.Apply();
        // Resetting both targets makes the camera draw to the screen again before the temporary
        // texture is destroyed.
        camera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(screen);
        return screenShot;
    }

    public static Texture2D SaveScreenshotToFile(string fileName)
    {
        Texture2D screenShot = Screenshot();
        byte[] bytes = screenShot.EncodeToPNG();
        System.IO.File.WriteAllBytes(fileName, bytes);
        return screenShot;
    }

    public void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            Destroy(SaveScreenshotToFile("Test.png"));
        }
    }
}
