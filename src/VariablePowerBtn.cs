/*
 * While the pointer is held, force grows each frame through ProgressForce. Releasing it starts the
 * player's running animation and fades the force bar.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VariablePowerBtn : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    
    bool pressed = false;

    public void OnPointerDown(PointerEventData eventData)
    {
        
        pressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pressed = false;
        GameController.instance.player.GetComponent<PlayerAnimatorController>().running();
        ProgressForce.instance.FadeForceBar();
    }

    void Update()
    {
        if (pressed)
        {
            ProgressForce.instance.ChangeForce();
        }
    }
}
