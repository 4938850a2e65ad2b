/*
 * Marks a pooled gift pickup as golden or standard.
 */
using UnityEngine;

public class GiftDrop : MonoBehaviour
{
    public GiftType type;

    public enum GiftType
    {
        GOLDEN
        ,STANDARD
    }
}
