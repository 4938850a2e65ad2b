/*
 * Base for pets shown in the wheel. Subclasses supply SetWheelBehaviour, and the shared helpers
 * move all child sprites onto the UI layer with a raised sorting order, or tint them with the
 * locked shader.
 */
using UnityEngine;

public abstract class Pet : MonoBehaviour
{
    public abstract void SetWheelBehaviour(bool set);

    public void SetSortingOrder(int sortingOrder)
    {
        var allRenderers = GetComponentsInChildren<SpriteRenderer>();
        foreach (var renderer in allRenderers) {
            // The value is added to each renderer's existing order, which keeps the relative
            // stacking of the parts.
            renderer.sortingOrder += sortingOrder;
        }
        
        var layer = LayerMask.NameToLayer("UI");
        gameObject.layer = layer;
        ChangeLayersRecursively(transform, layer);
    }

    public void SetInactive(Color color)
    {
        var allRenderers = GetComponentsInChildren<SpriteRenderer>();
        foreach (var renderer in allRenderers)
        {
            renderer.material.shader =
                ManagerInstance<StaticsManager>.script.shaderCostumesLocked;
            renderer.material.color = color;
        }
    }

    private void ChangeLayersRecursively(Transform trans, int layer)
    {
        trans.gameObject.layer = layer;
        foreach (Transform child in trans)
        {
            ChangeLayersRecursively(child, layer);
        }
    }
}
