/*
 * One second after Start, fades to the "Game" scene through white with damping 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("LoadGame", 1.0f);
	}

    void LoadGame()
    {
        Initiate.Fade("Game", Color.white, 3.0f);
    }
}
