/*
 * While a pointer is held down on this object, Update calls arrowInc (rotationDir "i") or arrowDec
 * ("d") on GameController's current controller every frame; any other rotationDir does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class Test : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{


    [SerializeField]
    private string rotationDir;

    bool pressed;

    void Start()
    {

    }
    public void OnPointerDown(PointerEventData eventData)
    {
        pressed = true;

    }
    /// <summary>
    /// This runs once per frame, so how fast the value changes depends on the frame rate.
    /// </summary>
    private void Update()
    {
        switch (rotationDir)
        {
            case "i":
                if (pressed)
                {
                    GameController.instance.currentController.arrowInc();
                }

                break;
            case "d":
                if (pressed)
                {
                    GameController.instance.currentController.arrowDec();
                }
                break;
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        pressed = false;
    }


}
