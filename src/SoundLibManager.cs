using UnityEngine;

public class SoundLibManager : MonoBehaviour
{
    // Set in the scene.
    public AudioClip[] clips;
    public SoundPlayer[] players;
    private int _next;

    /// <summary>
    /// Plays the clip of that name on the player of that channel (-1: the next one in turn), looping
    /// unless oneShot.
    /// </summary>
    public SoundPlayer Play(string sound, int channel, bool oneShot, float pitch)
    {
        if (channel < 0)
        {
            channel = _next;
            _next = (_next + 1) % players.Length;
        }
        AudioSource source = players[channel].GetComponent<AudioSource>();
        source.clip = System.Array.Find(clips, clip => clip.name == sound);
        source.loop = !oneShot;
        source.pitch = pitch;
        source.Play();
        return players[channel];
    }
}
