using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLevel : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Invoke uses scaled time, so the menu loads ten seconds of game time after this starts.
        Invoke("NextScene", 10f);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void NextScene()
    {
        SceneManager.LoadScene("mainmenu");
    }
}
