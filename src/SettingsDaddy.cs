/// <summary>
/// Build settings. ALL_COSTUMES_AVAILABLE is the paid edition's flag: this build is the free version.
/// </summary>
public static class SettingsDaddy
{
    public const float DROP_RATE_SCALE = 1;
    public const float GOLDEN_DROP_RATE_SCALE = 1;
    public const bool ALL_COSTUMES_AVAILABLE = false;
}
