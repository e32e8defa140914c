/*
 * Reads the level number before P or K in the scene name. Below 10 it disables this button; from
 * 10 up it hides the second child instead. A name without a leading number throws.
 */
using garlavio.ad;
using UnityEngine;
using UnityEngine.UI;

public class FifteenLvl : MonoBehaviour
{

    void Start ()
    {
        var nameScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        string[] levelToInt;
        if (nameScene.Contains("P"))
        {
            levelToInt = nameScene.Split('P');
        }
        else
        {
            levelToInt = nameScene.Split('K');
        }
        Debug.Log("AAAA:" + levelToInt[0]);
        if (int.Parse(levelToInt[0]) < 10)
        {
            GetComponent<Button>().interactable = false;
        }
        else
        {
            transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    
    void Update ()
    {        

    }
}
