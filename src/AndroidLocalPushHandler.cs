/// <summary>
/// Derives from AbstractLocalPushHandler and adds no members of its own.
/// </summary>
public class AndroidLocalPushHandler : AbstractLocalPushHandler
{
}
