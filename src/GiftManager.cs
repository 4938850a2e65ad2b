using UnityEngine;

/// <summary>
/// The player's gifts, and the items that they can still unlock.
/// </summary>
public class GiftManager : MonoBehaviour
{
    public const int YOU_HAVE_IT_ALL = 1;

    // Set in the scene.
    public int totalItems;
    public int unlockedItems;

    public int giftsRegular;
    public int giftsGolden;

    public int GetStatus()
    {
        return GetAvailableItems() == 0 ? YOU_HAVE_IT_ALL : 0;
    }

    public int GetNumberOfAvailableGifts()
    {
        return giftsRegular + giftsGolden;
    }

    public void GiveGiftsRegular(int amount)
    {
        giftsRegular += amount;
    }

    public void GiveGiftsGolden(int amount, string item)
    {
        giftsGolden += amount;
    }

    public int GetTotalAmountOfItems()
    {
        return totalItems;
    }

    public int GetAvailableItems()
    {
        return totalItems - unlockedItems;
    }
}
