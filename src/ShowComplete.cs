using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The level's results window. Once the launched ragdoll comes to rest it pays the damage score as
/// money, opens the next level of the same mode and shows the score and the stars.
/// </summary>
public class ShowComplete : MonoBehaviour
{
    public static ShowComplete instance;

    public Text moneyScore;
    public int scoreComplete;
    public int scoreFail;

    Rigidbody2D head;
    bool complete;

    void Awake()
    {
        instance = this;
        retargedHead();
    }

    public void retargedHead()
    {
        head = GameObject.FindGameObjectWithTag("Player").transform.Find("Head").GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        // The Animator goes off when the ragdoll is handed to physics after the jump.
        if (complete || GameController.instance.currentController.GetComponent<Animator>().enabled || head.velocity.magnitude > 0.1f)
        {
            return;
        }
        complete = true;

        int money = GameController.instance.Score;
        var nameScene = SceneManager.GetActiveScene().name;
        PlayerPrefs.SetInt(nameScene + "M", money);
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + money);
        moneyScore.text = money.ToString();

        // Scene names are the level number and the mode: K destroys, P is the safe mode.
        var modeType = nameScene.Contains("P") ? "P" : "K";
        int level = int.Parse(nameScene.Split(modeType[0])[0]);
        PlayerPrefs.SetInt((level + 1) + modeType, 1);

        GetComponent<FadeGroup>().UnFade();
        ScoreDamageOut.instance.scoreDamageOut();
        StarsCalculate.instance.ShowStars(modeType == "P");
    }
}
