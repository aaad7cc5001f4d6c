using System.Collections.Generic;
using UnityEngine;

public class chrachterSelect : MonoBehaviour {

        List<GameObject> models;
        int SelectionIndex;

    // Use this for initialization
    void Start ()
    {
        // This shares the "CharacterSelected" key with CharacterPick, and a missing key shows
        // child 0.
        SelectionIndex = PlayerPrefs.GetInt("CharacterSelected");
        models = new List<GameObject>();

        //fill list with child objects, and deactivate them.
        foreach(Transform child in transform)
        {
            models.Add(child.gameObject);
            child.gameObject.SetActive(false);
        }

        models[SelectionIndex].SetActive(true);
    }
    public void Select(int index)
    {
        //Deactivate old model and define new index
        if (index < 0 | index >= models.Count)
        {
            return;
        }

        // The value is stored even when the check below returns early.
        PlayerPrefs.SetInt("CharacterSelected", index);

        if (index == SelectionIndex)
        {
            return;
        }

        // Out-of-range indexes have already returned, so only existing models are toggled.
        models[SelectionIndex].SetActive(false);
        SelectionIndex = index;
        models[SelectionIndex].SetActive(true);
    }
}
