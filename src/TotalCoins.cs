using UnityEngine;

public class TotalCoins : MonoBehaviour
{
    public static TotalCoins staticInstance;

    void Awake()
    {
        staticInstance = this;
    }

    // The coins are kept in PlayerPrefs, so a purchase stays paid for between scenes.
    public void deductCoins(int coins)
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - coins);
    }
}
