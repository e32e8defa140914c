using UnityEngine.Events;

/// <summary>
/// The graphics settings. Listeners of updateSettings apply them when they change.
/// </summary>
public class GameSettings
{
    static GameSettings instance;

    public static GameSettings Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameSettings();
            }
            return instance;
        }
    }

    public bool blur = true;
    public bool effects = true;
    public bool blood = true;
    public bool postProcessing = true;
    public bool volumetricLight = true;

    /// <summary>
    /// 0 halves AI health, 2 doubles it.
    /// </summary>
    public int difficult = 1;

    public int resolution;

    public UnityEvent updateSettings = new UnityEvent();

    public void OnResolution(int value)
    {
        resolution = value;
        updateSettings.Invoke();
    }
}
