/*
 * Removes its own game object as soon as it starts.
 */
using UnityEngine;

public class RuntimeDestroy : MonoBehaviour
{
    void Start()
    {
        GameObject.Destroy(gameObject);
    }

    void Update()
    {

    }
}
