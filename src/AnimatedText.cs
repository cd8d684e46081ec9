using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class AnimatedText : MonoBehaviour
{
    public Text TextArea;
    public string[] MissionStateMent;
    // Use this for initialization
    int stringIndex = 0;
    int CharacterIndex = 0;
    void Start()
    {
        StartCoroutine("WaitForNextLetter");
    }
    IEnumerator WaitForNextLetter()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.15f);

            // Once the whole string is shown, the loop keeps ticking without advancing.
            // stringIndex is never changed, so only the first entry is typed.
            if (CharacterIndex > MissionStateMent[stringIndex].Length)
            {
                continue;
            }
            // Substring(0, n) is valid for n up to Length, hence the > check. For example, "Park"
            // shows "", "P", "Pa" and so on.
            TextArea.text = MissionStateMent[stringIndex].Substring(0, CharacterIndex);
            CharacterIndex++;
            // The whole statement is shown: it clears once, five seconds later.
            if (CharacterIndex > MissionStateMent[stringIndex].Length)
            {
                StartCoroutine("ClearingScreen");
            }
        }

    }
    IEnumerator ClearingScreen()
    {
        yield return new WaitForSeconds(5f);
        gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
