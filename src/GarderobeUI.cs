/*
 * Runs the wardrobe shop, where each item's child Text holds its price. The three BuyAndEuq
 * methods work the same way on masks, bodys and pants. An owned item is simply equipped by saving
 * its index to G_Mask, G_Body or G_Pant. Otherwise, if Money covers the parsed price, the price is
 * taken off, a flag such as 3_MASK is saved, the item is equipped and its price hidden.
 * PriceDisable lets other code mark owned items at startup.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public class GarderobeUI : MonoBehaviour
{
    int currentMask;
    int currentBody;
    int currentPants;
    public static GarderobeUI instance;

    [SerializeField]
    Text nickName;

    [SerializeField]
    List<GameObject> masks = new List<GameObject>();
    [SerializeField]
    List<GameObject> bodys = new List<GameObject>();
    [SerializeField]
    List<GameObject> pants = new List<GameObject>();

    /// <summary>
    /// Sets instance when the component object is constructed, which is earlier than Awake.
    /// </summary>
    public GarderobeUI()
    {
        instance = this;
    }

    private void Awake()
    {
        currentMask = PlayerPrefs.GetInt("G_Mask");
        currentBody = PlayerPrefs.GetInt("G_Body");
        currentPants = PlayerPrefs.GetInt("G_Pant");
    }

    /// <summary>
    /// A hidden price text is how the buy methods know an item of the category is owned.
    /// </summary>
    public void PriceDisable(int i, CursorController.GameState category) 
    {
        // Head selects masks, Body selects bodys, and any other state selects pants.
        List<GameObject> items = category == CursorController.GameState.Head ? masks : category == CursorController.GameState.Body ? bodys : pants;
        items[i].GetComponentInChildren<Text>().enabled = false;
    }

    public void BuyAndEuqMask(int i)
    {
        // An owned item is equipped for free.
        if (!masks[i].GetComponentInChildren<Text>().enabled)
        {
            PlayerPrefs.SetInt("G_Mask", i);
            Debug.Log("Установил:"+i);
            return;
        }

        // The price comes from the shown text, so int.Parse throws if it is not a number; with
        // Money 500 and price 300, Money becomes 200.
        if (PlayerPrefs.GetInt("Money") >= 
            int.Parse(masks[i].GetComponentInChildren<Text>().text))
        {
            // The unary plus leaves this a plain subtraction.
            PlayerPrefs.SetInt("Money" , PlayerPrefs.GetInt("Money") -
                    +int.Parse(masks[i].GetComponentInChildren<Text>().text));
            PlayerPrefs.SetInt(i +"_MASK", 1);
            PlayerPrefs.SetInt("G_Mask", i);

            masks[i].GetComponentInChildren<Text>().enabled = false;

            Debug.Log("Купил:" + i);
        }
    }

    public void BuyAndEuqBody(int i)
    {
        if (!bodys[i].GetComponentInChildren<Text>().enabled)
        {
            PlayerPrefs.SetInt("G_Body", i);
            return;
        }

        // If Money falls short, nothing is saved and the price stays visible.
        if (PlayerPrefs.GetInt("Money") >=
            int.Parse(bodys[i].GetComponentInChildren<Text>().text))
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") -
                    +int.Parse(bodys[i].GetComponentInChildren<Text>().text));
            PlayerPrefs.SetInt(i + "_BODY", 1);
            PlayerPrefs.SetInt("G_Body", i);

            bodys[i].GetComponentInChildren<Text>().enabled = false;

        }
    }

    public void BuyAndEuqPants(int i)
    {
        if (!pants[i].GetComponentInChildren<Text>().enabled)
        {
            PlayerPrefs.SetInt("G_Pant", i);
            return;
        }

        // As with masks and bodys, a short balance changes nothing.
        if (PlayerPrefs.GetInt("Money") >=
            int.Parse(pants[i].GetComponentInChildren<Text>().text))
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") -
                    +int.Parse(pants[i].GetComponentInChildren<Text>().text));
            PlayerPrefs.SetInt(i + "_PANT", 1);
            PlayerPrefs.SetInt("G_Pant", i);
        
            pants[i].GetComponentInChildren<Text>().enabled = false;
          
        }
    }
}
