/// <summary>
/// An empty abstract base; AndroidLocalPushHandler derives from it.
/// </summary>
public abstract class AbstractLocalPushHandler
{
}
