/*
 * Drives a menu with three panels and a normal or hard look, keeping the mode in PlayerPrefs under
 * "hard?". Start reads the stored flag, creating it as 0 when absent, maps 1 to Hard and anything
 * else to Normal, and opens the Main panel. Update re-applies both states every frame by toggling
 * the panel objects and the background sets, so the button handlers only need to change the enum
 * fields. The normal and hard buttons save the flag, switch the mode and return to Main.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour
{
    public enum PlayStates { Normal, Hard }
    public PlayStates playstate;
    public GameObject BG;
    public GameObject COLLIDER;
    public GameObject BASEC;

    public GameObject H_BG;
    public GameObject H_BASEC;

    public enum MenuStates { Main, Options, Level }

    public MenuStates currentstate;
    public GameObject mainMenu;
    public GameObject optionsMenu;
    public GameObject LevelMenu;
    public int hardmode;

    // Use this for initialization
    void Start ()
    {
        if (PlayerPrefs.HasKey("hard?"))
        {
            hardmode = PlayerPrefs.GetInt("hard?");
        }
        else
        {
            hardmode = 0;
            PlayerPrefs.SetInt("hard?", hardmode);
        }
        // Any stored value other than 1 counts as Normal, so 0 and 2 both give the normal layout.
        if (hardmode == 1)
        {
            playstate = PlayStates.Hard;
        }
        else
        {
            playstate = PlayStates.Normal;
        }

        currentstate = MenuStates.Main;

    }

    // Update is called once per frame
    void Update ()
    {

        // Exactly one panel is active per state; a new MenuStates value needs its own case here,
        // or the panels keep whatever they last showed.
        switch (currentstate)
        {
            case MenuStates.Main:
                mainMenu.SetActive(true);
                optionsMenu.SetActive(false);
                LevelMenu.SetActive(false);
                break;
            case MenuStates.Options:
                mainMenu.SetActive(false);
                optionsMenu.SetActive(true);
                LevelMenu.SetActive(false);
                break;
            case MenuStates.Level:
                mainMenu.SetActive(false);
                optionsMenu.SetActive(false);
                LevelMenu.SetActive(true);
                break;
        }

        switch (playstate)
        {
            case PlayStates.Normal:
                BG.gameObject.SetActive(true);
                COLLIDER.gameObject.SetActive(true);
                BASEC.gameObject.SetActive(true);

                H_BG.gameObject.SetActive(false);
                H_BASEC.gameObject.SetActive(false);
                break;
            // BASEC stays active in both modes; only COLLIDER and the two background sets change.
            case PlayStates.Hard:

                BG.gameObject.SetActive(false);               
                COLLIDER.gameObject.SetActive(false);
                BASEC.gameObject.SetActive(true);

                H_BG.gameObject.SetActive(true);
                H_BASEC.gameObject.SetActive(true);
                break;
        }

    }

    public void onLevelSelect()
    {
        currentstate = MenuStates.Level;
    }

    public void onCharcherSelect()
    {
        currentstate = MenuStates.Options;
    }

    public void onBackButton()
    {
        currentstate = MenuStates.Main;
    }

    public void onNormalButton()
    {
        hardmode = 0;
        PlayerPrefs.SetInt("hard?", hardmode);
        playstate = PlayStates.Normal;
        currentstate = MenuStates.Main;
    }

    public void onHardButton()
    {
        hardmode = 1;
        PlayerPrefs.SetInt("hard?", hardmode);
        playstate = PlayStates.Hard;
        currentstate = MenuStates.Main;
    }
    
}
