using UnityEngine;

/// <summary>
/// The bat as a pet: on the wheel it keeps hanging, as its disturbed check is switched off.
/// </summary>
public class BatDaddyBehaviour : Pet
{
    public override void SetWheelBehaviour(bool set)
    {
        if (set)
        {
            GetComponent<BatDaddyDisturbed>().enabled = false;
        }
    }
}
