/*
 * Shows the saved outfit on wake: it reads the mask, body and pants indices from PlayerPrefs,
 * hides every item in each list, then activates the item at each saved index.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterGarderobe : MonoBehaviour
{
    int currentMask;
    int currentBody;
    int currentPants;

    [SerializeField]
    List<GameObject> masks = new List<GameObject>();
    [SerializeField]
    List<GameObject> bodys = new List<GameObject>();
    [SerializeField]
    List<GameObject> pants = new List<GameObject>();

    private void Awake()
    {
        UpdateCharacter();
    }

    void UpdateCharacter()
    {
        currentMask = PlayerPrefs.GetInt("G_Mask");
        currentBody = PlayerPrefs.GetInt("G_Body");
        currentPants = PlayerPrefs.GetInt("G_Pant");

        foreach (GameObject g in masks)
            g.SetActive(false);

        foreach (GameObject g in bodys)
            g.SetActive(false);

        foreach (GameObject g in pants)
            g.SetActive(false);

        // GetInt gives 0 for a missing key, so element 0 of each list shows until a choice is
        // saved; a saved index must be inside its list.
        masks[currentMask].SetActive(true);
        bodys[currentBody].SetActive(true);
        pants[currentPants].SetActive(true);
    }

}
