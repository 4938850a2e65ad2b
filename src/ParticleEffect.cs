/*
 * Empty abstract component that gives effect scripts a shared base type.
 */
using UnityEngine;

public abstract class ParticleEffect : MonoBehaviour
{
}
