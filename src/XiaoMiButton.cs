/*
 * Hides its object and children on the first frame, because Update deactivates them.
 */
using UnityEngine;

public class XiaoMiButton : MonoBehaviour
{
    void Update()
    {
        gameObject.SetActiveRecursively(false);
    }

    void OnClick()
    {   
    }
}
