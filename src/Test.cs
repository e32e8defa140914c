using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// While a pointer is held on this element, calls arrowInc ("i") or arrowDec ("d") every frame.
/// Other rotationDir values do nothing.
/// </summary>
public class Test : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{


    [SerializeField]
    private string rotationDir;

    bool flag;

    void Start()
    {

    }
    public void OnPointerDown(PointerEventData eventData)
    {
        flag = true;

    }
    private void Update()
    {
        switch (rotationDir)
        {
            case "i":
                if (flag)
                {
                    GameController.instance.currentController.arrowInc();
                }

                break;
            case "d":
                if (flag)
                {
                    GameController.instance.currentController.arrowDec();
                }
                break;
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        // Releasing the pointer stops the repeated calls.
        flag = false;
    }


}
