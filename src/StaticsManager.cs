/*
 * On Awake, caches the default layer id and half the main camera's view in world units; a size of
 * 5 and an aspect of 16/9 give 5 and about 8.89.
 */
using UnityEngine;

public class StaticsManager : MonoBehaviour
{
    public int layerIdDefault;
    public float halfScreenW;
    public float halfScreenH;
    // Set in the scene.
    public Shader shaderCostumesLocked;

    void Awake()
    {
        layerIdDefault = LayerMask.NameToLayer("Default");
        halfScreenH = Camera.main.orthographicSize;
        halfScreenW = halfScreenH * Camera.main.aspect;
    }
}
