// Stand-in for the analytics service, which is not rebuilt: each event is written to the log.
using UnityEngine;

public class AnalyticsManager : MonoBehaviour
{
    public void TrackEvent(string name, int value)
    {
        Debug.Log("analytics: " + name + " " + value);
    }
}
