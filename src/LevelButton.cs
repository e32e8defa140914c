/*
 * The GameObject's name is both its PlayerPrefs unlock key and the level to load. A stored value
 * above zero hides the second child and lets clicks load the level.
 */
using garlavio.ad;
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    Button button;

    void Awake()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(OnClick);
        if(PlayerPrefs.GetInt(this.name) > 0)
        {
            transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    void OnClick()
    {
        if(PlayerPrefs.GetInt(this.name) > 0)
            GameController.instance.LoadFirstLevel(this.name);
    }
}
