/*
 * Singleton that fades in up to three star images under stars, chosen by comparing
 * GameController.Score with thresholds on ShowComplete. ShowStars(false) rewards higher scores: at
 * least scoreComplete, 1.5 times and 2 times it. ShowStars(true) rewards lower scores: at most
 * scoreFail, 0.6 times and 0.4 times it, and it records the count in star. Both wait 0.5 seconds,
 * then raise alpha by 0.01 per frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StarsCalculate : MonoBehaviour {
    [SerializeField] GameObject stars;
    public static StarsCalculate instance;
    /// <summary>
    /// Set only by the finish path.
    /// </summary>
    public int star;
    void Awake()
    {
        instance = this;
    }


    public virtual void ShowStars(bool finish)
    {
        if (!finish)
        {
            StartCoroutine(IShowStars());
        }
        else
        {
            StartCoroutine(IShowStarsFinish());
        }
    }

    IEnumerator IShowStars()
    {
        yield return new WaitForSeconds(0.5f);
        // About 100 frames. All qualifying stars fade together.
        for (float i = 0f; i < 1f; i += 0.01f) {
            if (GameController.instance.Score >= ShowComplete.instance.scoreComplete)
            {
                stars.transform.GetChild(0).GetComponent<Image>().color = new Color(1f, 1f, 1f, i);
            }
            if (GameController.instance.Score >= ShowComplete.instance.scoreComplete * 1.5f)
            {
                stars.transform.GetChild(1).GetComponent<Image>().color = new Color(1f, 1f, 1f, i);
            }
            // With scoreComplete 1000 and a score of 1600, stars 0 and 1 fade in and star 2 stays
            // hidden.
            if (GameController.instance.Score >= ShowComplete.instance.scoreComplete * 2) {
                stars.transform.GetChild(2).GetComponent<Image>().color = new Color(1f, 1f, 1f, i);
            }
 
            yield return null;
        }
        yield return null;
    }

    IEnumerator IShowStarsFinish()
    {
        float scrF = ShowComplete.instance.scoreFail;
        // Later checks overwrite earlier ones. With scrF 1000 and a score of 500, star becomes 1,
        // then 2 (500 ≤ 600), but not 3 (500 > 400). A score above scrF leaves star unchanged.
        if (GameController.instance.Score <= scrF )
        {
            star = 1;
        }
        if (GameController.instance.Score <= scrF * 0.6f)
        {
            star = 2;
        }
        if (GameController.instance.Score <= scrF * 0.4f)
        {
            star = 3;
        }
        yield return new WaitForSeconds(0.5f);
        for (float i = 0f; i < 1f; i += 0.01f)
        {
            if (GameController.instance.Score <= scrF)
            {
                stars.transform.GetChild(0).GetComponent<Image>().color = new Color(1f, 1f, 1f, i);
            }
            if (GameController.instance.Score <= scrF * 0.6f)
            {
                stars.transform.GetChild(1).GetComponent<Image>().color = new Color(1f, 1f, 1f, i);
            }
            if (GameController.instance.Score <= scrF * 0.4f)
            {
                stars.transform.GetChild(2).GetComponent<Image>().color = new Color(1f, 1f, 1f, i);
            }
            yield return null;
        }
        yield return null;
    }
}
