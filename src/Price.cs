/// <summary>
/// A cost amount, serializable so it can sit inside a component's fields.
/// </summary>
[System.Serializable]
public class Price
{
    public int costAmount;

    public int GetCostAmount()
    {
        return costAmount;
    }
}
