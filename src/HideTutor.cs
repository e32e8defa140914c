/*
 * Hides its own game object when the Button on it is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideTutor : MonoBehaviour
{
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(Hide);
    }

    void Hide() 
    {
        gameObject.SetActive(false);
    }
}
