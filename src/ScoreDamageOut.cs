/*
 * Singleton label that counts up to GameController.Score over 101 frames, prefixed by the
 * localized "SCORE DAMAGE" text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
public class ScoreDamageOut : MonoBehaviour
{

    public static ScoreDamageOut instance;
    // Use this for initialization
    Text text;
    void Awake()
    {
        // Whichever instance woke last is the one reached through instance.
        instance = this;
        text = GetComponent<Text>();
    }
    public void scoreDamageOut()
    {
        StartCoroutine(IscoreDamageOut());
    }

    IEnumerator IscoreDamageOut()
    {
        for (int i = 0; i <= 100; i++)
        {
            // At i = 50 and a score of 300, the label shows 150.
            text.text = LanguageManager.Instance.GetTextValue("SCORE DAMAGE") + ":" + GameController.instance.Score * i / 100;
            yield return null;
        }
    }
}
