/*
 * Reads and writes the volume of the AudioSource on its own object.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
    public float volume
    {
        get { return GetComponent<AudioSource>().volume; }
        set { GetComponent<AudioSource>().volume = value; }
    }
}
