using UnityEngine;


public class GoldPickup : MonoBehaviour 
{
    public playerMoney theMM;
    public int value = 1;

    // Use this for initialization
    void Start () 
    {
        theMM = FindObjectOfType<playerMoney>();


	}
	
	// Update is called once per frame
	void Update () 
    {
        
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only an object named exactly "Dice" adds coins; renaming it in the scene stops
        // collection.
        if (other.gameObject.name == "Dice")
        {
            theMM.AddMoney(value);
        }

    }
}
