using UnityEngine;
using UnityEngine.SceneManagement;

public class Fader : MonoBehaviour {

    public bool start = false;
    public float fadeDamp = 0.0f;
    public string fadeScene;
    public Color fadeColor;
    bool sceneLoaded = false;

    void Start()
    {
        fadeColor.a = 0;
    }

    // Raises the alpha by fadeDamp per second, loads fadeScene at full colour, then fades back out.
    void Update()
    {
        if (!start)
        {
            return;
        }
        DontDestroyOnLoad(gameObject);
        fadeColor.a += (sceneLoaded ? -fadeDamp : fadeDamp) * Time.deltaTime;
        if (!sceneLoaded && fadeColor.a >= 1)
        {
            sceneLoaded = true;
            SceneManager.LoadScene(fadeScene);
        }
        else if (sceneLoaded && fadeColor.a <= 0)
        {
            Destroy(gameObject);
        }
    }
}
