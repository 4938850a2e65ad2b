/// <summary>
/// Lazily creates one AndroidLocalPushHandler on the first GetInstance call and returns that same
/// instance afterwards; LocalPushMessage holds a notification's fields.
/// </summary>
public static class LocalPushHandler {
    private static AbstractLocalPushHandler _instance;

    public static AbstractLocalPushHandler GetInstance() {
        if ( _instance == null ) {
            _instance = new AndroidLocalPushHandler();
        }
        return _instance;
    }
}

public class LocalPushMessage {
        public string message;
        public string title;
        public int delayInSeconds;
        public string image;
        public int id;
}
