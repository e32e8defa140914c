/*
 * Buys one ability level on button release and swaps the sprite while the button is held. The
 * level is stored in PlayerPrefs under prefsName and its price under "Price"+prefsName. A purchase
 * takes the price from "Money", sets the next price, shows it on the first child's Text, raises
 * the level and steps the parent FillBar.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class AddPointAbill : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] string prefsName;
    [SerializeField] Sprite upBtn, downBtn;
    Image src;
    public void OnPointerDown(PointerEventData eventData)
    {
        src.sprite = downBtn;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        src.sprite = upBtn;
        // Needs money at least equal to the stored price and a level below 5, so at most five
        // purchases go through.
        if (PlayerPrefs.GetInt("Money") >= PlayerPrefs.GetInt("Price" + prefsName) && PlayerPrefs.GetInt(prefsName) < 5)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - PlayerPrefs.GetInt("Price" + prefsName));
            // The next price uses the level before it is raised. At level 2 it becomes
            // (2+1)*5000+1000 = 16000, and the level then becomes 3.
            PlayerPrefs.SetInt("Price" + prefsName, (PlayerPrefs.GetInt(prefsName) + 1) * 5000 + 1000);
            transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("Price" + prefsName).ToString();
            PlayerPrefs.SetInt(prefsName, PlayerPrefs.GetInt(prefsName) + 1);
            Debug.Log(prefsName + ":" + PlayerPrefs.GetInt(prefsName));
            transform.GetComponentInParent<FillBar>().value++;
        }
        else
        {
            Debug.Log("NO MONEY!");
            Debug.Log(PlayerPrefs.GetInt("Money") + ":" + PlayerPrefs.GetInt("Price" + prefsName) + "\n" + PlayerPrefs.GetInt(prefsName));
        }
    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("NAPASLAVANDOS");
        // src must be set here, before any pointer event uses it.
        src = GetComponent<Image>();
        transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("Price" + prefsName).ToString();
    }

}
