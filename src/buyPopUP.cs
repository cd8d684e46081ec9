/*
 * Confirmation popup for buying the currently selected bike with coins. Yes stores ownership,
 * deducts the cost and hides the purchase UI, while No only closes the popup.
 */
using UnityEngine.UI;
using UnityEngine;

public class buyPopUP : MonoBehaviour
{
    public Text costText;

    public GameObject lockImage;

    public GameObject BuyButton;

    public GameObject PriceText;

    public static int BIKECost;

    private void OnEnable()
    {
        // Rebuilt on every enable, so the price shown tracks the latest static BIKECost: 500 shows
        // "500 Coins ?".
        this.costText.text = string.Empty + buyPopUP.BIKECost + " Coins ?";
    }

    public void onYesClick()
    {
        // Uses the same PlayerPrefs key pattern as BikeSelection, so that panel treats the bike as
        // owned afterward.
        PlayerPrefs.SetInt("isBIKE" + BikeSelection.BIKEIndex + "Purchased", 1);
        TotalCoins.staticInstance.deductCoins(buyPopUP.BIKECost);
        this.lockImage.SetActive(false);
        this.BuyButton.SetActive(false);
        this.PriceText.SetActive(false);
        base.gameObject.SetActive(false);
    }

    public void onNoClick()
    {
        base.gameObject.SetActive(false);
    }
}
