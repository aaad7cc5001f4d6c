/*
 * Keeps a gold count saved in PlayerPrefs under "CurrentMoney" and shows it in a text label. Start
 * loads the stored amount, or writes 0 when none exists, and hides the info panel. AddMoney and
 * RemoveMoney change the count, save it at once and refresh the label, and AddMoney also shows
 * "+amount". Update shows the MoneyCurrent object only while gold is above zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class playerMoney : MonoBehaviour {
    public GameObject MoneyCurrent;
    public Text moneyText;
    public Text addMoneytext;

    int currentGold;
    public int CurrentGold
    {
        get
        {
            return currentGold;
        }
        set
        {
            currentGold = value;
        }
    }


    public GameObject info;
    private void Start()
    {

        if (PlayerPrefs.HasKey("CurrentMoney"))
        {
            CurrentGold = PlayerPrefs.GetInt("CurrentMoney");
        }
        else
        {
            CurrentGold = 0;
            PlayerPrefs.SetInt("CurrentMoney", 0);
        }
        // Prepending string.Empty turns the int into text, so 25 becomes "25".
        moneyText.text = string.Empty + CurrentGold;
        info.SetActive(false);
    }

    private void Update()
    {
        if(CurrentGold <= 0)
        {
            MoneyCurrent.SetActive(false);
        }else
        {
            MoneyCurrent.SetActive(true);
        }
    }

    public void AddMoney(int goldToAdd)
    {
        CurrentGold += goldToAdd;
        PlayerPrefs.SetInt("CurrentMoney", CurrentGold);
        moneyText.text = string.Empty + CurrentGold;
        addMoneytext.text = "+" + goldToAdd;
    }

    public void RemoveMoney(int goldToRemove)
    {
        CurrentGold -= goldToRemove;
        PlayerPrefs.SetInt("CurrentMoney", CurrentGold);
        moneyText.text = string.Empty + CurrentGold;
    }

    public void InfoButton()
    {
        info.SetActive(true);
    }
    public void BackButton()
    {
        info.SetActive(false);
    }

}
