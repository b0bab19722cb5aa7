/*
 * Fetches this object's Camera after each render and does nothing more with it.
 */
using UnityEngine;

public class CamElite : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    private void OnPostRender()
    {
        Camera cam = GetComponent<Camera>();
    }
}
