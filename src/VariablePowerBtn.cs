using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VariablePowerBtn : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    
    bool flag = false;

    public void OnPointerDown(PointerEventData eventData)
    {
        
        flag = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        flag = false;
        GameController.instance.player.GetComponent<PlayerAnimatorController>().running();
        ProgressForce.instance.FadeForceBar();
    }

    void Update()
    {
        if (flag)
        {
            ProgressForce.instance.ChangeForce();
        }
    }
}
