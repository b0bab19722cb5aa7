/*
 * Keeps a list of the box colliders on this object and its children that share its layer, so
 * EnableCollider can switch them on or off together. Start collects once, and CellTable calls
 * Collect again whenever it adds or removes cells.
 */
using UnityEngine;

public class ColliderController : MonoBehaviour
{
    private BoxCollider[] _colliders;

    // Use this for initialization
    void Start()
    {
        Collect();
    }

    public void Collect()
    {
        BoxCollider[] colliders = GetComponentsInChildren<BoxCollider>();
        BoxCollider selfCollider = GetComponent<BoxCollider>();

        _colliders = new BoxCollider[selfCollider ? colliders.Length + 1 : colliders.Length];
        colliders.CopyTo(_colliders, 0);
        if (selfCollider)
        {
            _colliders[colliders.Length] = selfCollider;
        }

        for (int index = 0; index < _colliders.Length; index++)
        {
            // Colliders on other layers become null slots, which EnableCollider skips.
            if (_colliders[index].gameObject.layer != gameObject.layer)
            {
                _colliders[index] = null;
            }
        }
    }

    public void EnableCollider(bool enable)
    {
        // Does nothing until Collect has run.
        if (_colliders != null)
        {
            for (int index = 0; index < _colliders.Length; index++)
            {
                if (_colliders[index] != null)
                {
                    _colliders[index].enabled = enable;
                }
            }
        }
    }
}
