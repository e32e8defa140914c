/*
 * A rewarded-ad button whose inspector index i picks its action: unlock and load the next level,
 * grant coins, show an interstitial, or multiply the level's coin reward. The button is clickable
 * only while AdsMaster reports a reward ready, and the rewarded actions run in the ShowReward
 * callback only on success. A PlayerPrefs counter, ShowX, raised in every Awake, chooses both the
 * multiplier sprite and the matching payout in ShowAdToX2, so those two tables must stay in step.
 */
using garlavio.ad;
using UnityEngine;
using UnityEngine.UI;

public class AutoOnClick : MonoBehaviour
{
	[SerializeField]
	private int i;
	public Sprite x2;
	public Sprite x3;
	public Sprite x4;
	Button btn;
	int score;


	void Awake()
	{
		// Every instance bumps ShowX on wake, whatever i is; score keeps that value for the later
		// ShowAdToX2 callback.
		PlayerPrefs.SetInt("ShowX", PlayerPrefs.GetInt("ShowX") + 1);
		score = PlayerPrefs.GetInt("ShowX");
		btn = GetComponent<Button>();
		switch (i)
		{
			case 0:
				btn.onClick.AddListener(ShowNextLevel);
				break;
			case 1:
				btn.onClick.AddListener(ShowMoney);
				break;
			case 2:
				btn.onClick.AddListener(ShowInt);
				break;
			case 3:
				btn.onClick.AddListener(ShowAdToX2);
				// Odd counts up to 9 show x2; 2, 6, 8 and 10 show x3; 4 shows x4; any other value,
				// including above 10, falls back to x2.
				if (score == 1 || score == 3 || score == 5 || score == 7 || score == 9)
				{
					GetComponent<Image>().sprite = x2;
					Debug.Log("X2");
				}
				else if (score == 2 || score == 6 || score == 8 || score == 10)
				{
					GetComponent<Image>().sprite = x3;
					Debug.Log("X3");
				}
				else if (score == 4)
				{
					GetComponent<Image>().sprite = x4;
					Debug.Log("X4");
				}
				else
				{
					GetComponent<Image>().sprite = x2;
					Debug.Log("X2");
				}
				break;
		}
	}

	private void Update()
	{
		if (AdsMaster.HasReward())
		{
			btn.interactable = true;
		}
		else
		{
			btn.interactable = false;
		}
	}

	void ShowNextLevel()
	{
		AdsMaster.ShowReward(success =>
		{
			if (success == true)
			{
				var nameScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
				string [] levelToInt;
				var modeType = string.Empty;
				if (nameScene.Contains("P"))
				{
					// Scene names are a level number followed by P or K. For "7P" the split yields
					// "7", so key "8P" is set to 1, which LevelButton reads as unlocked, and that
					// level is loaded.
					levelToInt = nameScene.Split('P');
					modeType = "P";
				}
				else
				{
					levelToInt = nameScene.Split('K');
					modeType = "K";
				}
				PlayerPrefs.SetInt((int.Parse(levelToInt[0]) + 1) + modeType, 1);
				GameController.instance.LoadFirstLevel((int.Parse(levelToInt[0]) + 1) + modeType);
			}
		});
		Debug.Log("SNL");
	}

	void ShowMoney()
	{
		AdsMaster.ShowReward(success =>
		{
			if (success == true)
			{
				// The payout cycles through five fixed amounts as ShowADToMoney goes 0, 1, 2, 3, 4
				// and back to 0; any other stored value grants nothing.
				switch (PlayerPrefs.GetInt("ShowADToMoney"))
				{
					case 0:
						PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 999);
						ShowMoneyWindow.instance.ShowInfoWindow(999);
						PlayerPrefs.SetInt("ShowADToMoney", 1);
						break;
					case 1:
						PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 639);
						ShowMoneyWindow.instance.ShowInfoWindow(639);
						PlayerPrefs.SetInt("ShowADToMoney", 2);
						break;
					case 2:
						PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 845);
						ShowMoneyWindow.instance.ShowInfoWindow(845);
						PlayerPrefs.SetInt("ShowADToMoney", 3);
						break;
					case 3:
						PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 723);
						ShowMoneyWindow.instance.ShowInfoWindow(723);
						PlayerPrefs.SetInt("ShowADToMoney", 4);
						break;
					case 4:
						PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 820);
						ShowMoneyWindow.instance.ShowInfoWindow(820);
						PlayerPrefs.SetInt("ShowADToMoney", 0);
						break;
				}
			}
		});
		Debug.Log("SM");
	}

	void ShowInt()
	{
		if (AdsMaster.HasReward())
		{
			AdsMaster.ShowInterstitial(null, null);
		}

		Debug.Log("SI");
	}

	public void ShowAdToX2()
	{
		AdsMaster.ShowReward(success =>
		{
			if (success == true)
			{
				// The key "scene name + M" holds the level's coin reward M. The x2 tier adds M and
				// shows 2M; x3 adds 2M and shows 3M; x4 adds 3M, shows 4M and resets ShowX to 0,
				// so the next wake starts again at 1. Example: M = 50 on x4 adds 150 and shows
				// 200.
				if(score == 1 || score == 3 || score == 5 || score == 7 || score == 9)
				{
					PlayerPrefs.SetInt("ShowX", PlayerPrefs.GetInt("ShowX") + 1);
					PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "M"));
					ShowComplete.instance.moneyScore.text = (PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "M") + PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "M")).ToString();
				}
				else if(score == 4)
				{
					PlayerPrefs.SetInt("ShowX", 0);
					PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "M") * 3);
					ShowComplete.instance.moneyScore.text = (PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "M") + PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "M") * 3).ToString();
				}
				else if(score == 2 || score == 6 || score == 8 || score == 10)
				{
					PlayerPrefs.SetInt("ShowX", PlayerPrefs.GetInt("ShowX") + 1);
					PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "M") * 2);
					ShowComplete.instance.moneyScore.text = (PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "M") + PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "M") * 2).ToString();
				}
				else
				{
					PlayerPrefs.SetInt("ShowX", PlayerPrefs.GetInt("ShowX") + 1);
					PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "M"));
					ShowComplete.instance.moneyScore.text = (PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "M") + PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "M")).ToString();
				}
				// Hiding the button lets the bonus be claimed only once while this screen is
				// shown.
				gameObject.SetActive(false);
			}
		});
	}
}
