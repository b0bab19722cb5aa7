// Stand-in for the Melee Weapon Trail asset: keeps its on/off switches and draws no trail.
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
    /// <summary>Whether new trail points are made as the weapon moves.</summary>
    public bool Emit = true;
    /// <summary>Whether the trail is shown at all.</summary>
    public bool Use = true;
}
