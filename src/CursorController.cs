/*
 * Drives a three-slot shop carousel for heads, bodies and pants. The cursor steps between x =
 * -355, 0 and 355. Stepping past an edge slides the active item strip (currentElement) instead,
 * while curentNumber tracks the selected item from 1 up to maxNumber. The Switch methods reset the
 * category, cursor and strip. UpdateShop then sets maxNumber and hides the prices of owned items,
 * and BuyElemnt passes the selected number to GarderobeUI.
 */
using UnityEngine;

public class CursorController : MonoBehaviour {

    public enum GameState 
    {
        Head,
        Body,
        Pants
    }
    /// <summary>
    /// The category the shop shows; UpdateShop and BuyElemnt branch on it, and Start uses whatever
    /// value it holds then.
    /// </summary>
    public GameState currentState;
    [SerializeField]
    private GameObject currentElement;

    [SerializeField]
    private GameObject head;
    [SerializeField]
    private GameObject body;
    [SerializeField]
    private GameObject pants;

    /// <summary>
    /// 1-based index of the selected item, kept between 1 and maxNumber by the move methods.
    /// </summary>
    private int curentNumber = 1;
    /// <summary>
    /// UpdateShop replaces this with 8 or 5, depending on the category.
    /// </summary>
    private int maxNumber = 9;
    void Start () {
        UpdateShop();
    }
	

    public void moveNext()
    {
        // Example after a switch: the cursor is at -355 on item 1. Two presses move it to 0 and
        // then 355 (items 2 and 3), and the next press slides the strip left instead while the
        // item becomes 4.
        if (gameObject.transform.localPosition.x < 355)
        {
            gameObject.transform.localPosition = new Vector2(gameObject.transform.localPosition.x + 355, gameObject.transform.localPosition.y);
        }
            
        else if(curentNumber < maxNumber)
        {
            // The head strip moves 365 units per item; the body and pants strips move 360.
            if (currentElement == head)
                currentElement.transform.localPosition = new Vector2(currentElement.transform.localPosition.x - (355 +10), currentElement.transform.localPosition.y);
            else
                currentElement.transform.localPosition = new Vector2(currentElement.transform.localPosition.x - (355+5), currentElement.transform.localPosition.y);
        }
            
        
           

        if(curentNumber < maxNumber)
            curentNumber += 1;

        Debug.Log(gameObject.transform.localPosition.x);
        Debug.Log(curentNumber);

    }
         public void movePrev()
         {
        // Mirrors moveNext: the cursor steps left until -355, then the strip slides right while
        // the item number is above 1.
        if (gameObject.transform.localPosition.x > -355)
        {
            gameObject.transform.localPosition = new Vector2(gameObject.transform.localPosition.x - 355, gameObject.transform.localPosition.y);
        }
        else if (curentNumber > 1)
        {
            if (currentElement == head)
                currentElement.transform.localPosition = new Vector2(currentElement.transform.localPosition.x + (355 + 10), currentElement.transform.localPosition.y);
            else
                currentElement.transform.localPosition = new Vector2(currentElement.transform.localPosition.x + (355 + 5), currentElement.transform.localPosition.y);

        }
           

        if (curentNumber > 1)
            curentNumber -= 1;

        Debug.Log(gameObject.transform.localPosition.x);
        Debug.Log(curentNumber);
    }

    public void SwitchElementHead()
    {
        currentState = GameState.Head;

        head.active = true;
        body.active = false;
        pants.active = false;

        currentElement = head;
        curentNumber = 1;
        // Puts the cursor back on the left slot and the strip at x = 0, the starting point the
        // move methods count from with curentNumber 1.
        gameObject.transform.localPosition = new Vector2(-355, gameObject.transform.localPosition.y);
        currentElement.transform.localPosition = new Vector2(0, currentElement.transform.localPosition.y);
        UpdateShop();
    }
    public void SwitchElementBody()
    {
        currentState = GameState.Body;

        head.active = false;
        body.active = true;
        pants.active = false;

        currentElement = body;
        curentNumber = 1;
        gameObject.transform.localPosition = new Vector2(-355, gameObject.transform.localPosition.y);
        currentElement.transform.localPosition = new Vector2(0, currentElement.transform.localPosition.y);
        UpdateShop();
    }
    public void SwitchElementPants()
    {
        currentState = GameState.Pants;

        head.active = false;
        body.active = false;
        pants.active = true;

        currentElement = pants;
        curentNumber = 1;
        gameObject.transform.localPosition = new Vector2(-355, gameObject.transform.localPosition.y);
        currentElement.transform.localPosition = new Vector2(0, currentElement.transform.localPosition.y);
        UpdateShop();
    }

    /// <summary>
    /// Runs i from 1 to maxNumber (1..8 for masks and shirts, 1..5 for pants). Items saved as
    /// "&lt;i&gt;_MASK", "&lt;i&gt;_BODY" or "&lt;i&gt;_PANT" = 1 have their price hidden.
    /// </summary>
    public void UpdateShop()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so only items saved as 1 (e.g. key
        // "3_BODY") lose their price; prices already hidden are not shown again here.
        if(currentState == GameState.Head)
        {
            maxNumber = 8;
            for(int i = 1; i <= maxNumber; i++)
            {
                if (PlayerPrefs.GetInt(i + "_MASK") == 1)
                {
                    GarderobeUI.instance.PriceDisable(i, currentState);
                }
            }
        }
        if (currentState == GameState.Body)
        {
            maxNumber = 8;
            for (int i = 1; i <= maxNumber; i++)
            {
                if (PlayerPrefs.GetInt(i + "_BODY") == 1)
                {
                    GarderobeUI.instance.PriceDisable(i, currentState);
                }
            }
        }

        if (currentState == GameState.Pants)
        {
            maxNumber = 5;
            for (int i = 1; i <= maxNumber; i++)
            {
                if (PlayerPrefs.GetInt(i + "_PANT") == 1)
                {
                    GarderobeUI.instance.PriceDisable(i, currentState);
                }
            }
        }
    }
    /// <summary>
    /// Each category calls its own GarderobeUI buy method with curentNumber; what the purchase does
    /// is left to that method.
    /// </summary>
    public void BuyElemnt()
    {
        if (currentState == GameState.Body)
        {
            GarderobeUI.instance.BuyAndEuqBody(curentNumber);
        }

        if (currentState == GameState.Head)
        {
            GarderobeUI.instance.BuyAndEuqMask(curentNumber);
        }
        if (currentState == GameState.Pants)
        {
            GarderobeUI.instance.BuyAndEuqPants(curentNumber);
        }
        
    }

}
