/*
 * Switches an Image between a copy of its own material and a plain Sprites/Default material,
 * following GameSettings' blur flag. Setup runs lazily on the first enable and registers for
 * settings updates.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlurSprite : MonoBehaviour
{

    Image spriteImage;
    Material blurMat;
    Material simpleMat;

    void UpdateSettings()
    {
        if (simpleMat==null || blurMat==null)
        {
            PreStart();
        }
        if (GameSettings.Instance.blur)
        {
            spriteImage.material = blurMat;
        }
        else
        {
            spriteImage.material = simpleMat;
        }
    }
    void OnEnable()
    {
        UpdateSettings();
    }
    void PreStart()
    {
        spriteImage = GetComponent<Image>();
        GameSettings.Instance.updateSettings.AddListener(UpdateSettings);

        blurMat = new Material(spriteImage.material);
        simpleMat = new Material(Shader.Find("Sprites/Default"));
    }
}
