using UnityEngine;

/// <summary>
/// Today's quest: its price is paid in pets, the quest's own currency, found during the day.
/// </summary>
public class DailyQuestPurchase : MonoBehaviour
{
    // Set in the scene; the purchase date is written yyyy-MM-dd.
    public Price price = new Price();
    public int petsFound;
    public string purchaseDate = "";

    public Price GetPrice()
    {
        return price;
    }

    public int GetCurrentPriceCurrencyAmount()
    {
        return petsFound;
    }

    public bool BoughtPurchaseToday()
    {
        return purchaseDate == System.DateTime.Today.ToString("yyyy-MM-dd");
    }
}
