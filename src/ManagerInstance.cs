using UnityEngine;

/// <summary>
/// The scene's live T, found once and kept while it lives.
/// </summary>
public static class ManagerInstance<T> where T : Object
{
    private static T _script;

    public static T script
    {
        get
        {
            if (!_script)
            {
                _script = Object.FindObjectOfType<T>();
            }
            return _script;
        }
    }

    public static bool HasInstance()
    {
        return script;
    }
}
