/*
 * Shows one child of this object at a time as the chosen model, letting the left and right buttons
 * step through them and saving the chosen position in PlayerPrefs under "CharacterSelected". Start
 * gathers the children into an array, hides them all and shows the one at the saved index.
 * ToggleLeft and ToggleRight hide the current child, move the index with wraparound and show the
 * new one. Update greys out Left at index 0 and Right at index 8, and PlayButton writes the index
 * back.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterPick : MonoBehaviour {


    GameObject[] characterList;
    int index;
    public Button Left;
    public Button Right;

    private void Start()
    {
        // GetInt returns 0 when the key has never been set, so the first child shows on a first
        // run.
        index = PlayerPrefs.GetInt("CharacterSelected");
        characterList = new GameObject[transform.childCount];
        //fill array with mod;
        for (int i = 0; i < transform.childCount; i++)
        {

            characterList[i] = transform.GetChild(i).gameObject;
        }

        //toggle off all models
        foreach (GameObject go in characterList)
        {
            go.SetActive(false);

        }
        //toggle on active index
        if (characterList[index])
        {
            characterList[index].SetActive(true);
        }
    }

    private void Update()
    {
        if (index == 0)
        {
            Left.interactable = false;
        }
        else
        {
            Left.interactable = true;
        }
        if (index == 8)
        {
            Right.interactable = false;
        }
        else
        {
            Right.interactable = true;
        }
    }

    public void ToggleLeft()
    {
        characterList[index].SetActive(false);
        index--;
        if (index < 0)
        {
            // Wraps from the first child to the last; with 9 children, index -1 becomes 8.
            index = characterList.Length - 1;
        }

        characterList[index].SetActive(true);
    }

    public void ToggleRight()
    {
        //toggle off
        characterList[index].SetActive(false);
        //change index
        index++;
        if (index == characterList.Length)
        {
            index = 0;
        }
        //toggle on
        characterList[index].SetActive(true);
    }
    public void PlayButton()
    {
        PlayerPrefs.SetInt("CharacterSelected", index);
    }

}
