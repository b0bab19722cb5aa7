/*
 * Sizes an underline and a click collider to a label's text and forwards clicks as a named
 * message. Start takes the label's x scale as the font size and calls Reset. Reset reads the
 * current text, so later text changes show only after it is called again.
 */
using UnityEngine;

public class Hyperlink : MonoBehaviour
{
    public UILabel Label;
    public UISlicedSprite Underline;
    public BoxCollider Collider;
    public GameObject EventReceiver;
    public string functionName;
    public int size = 27;
    public Color LineColor = Color.green;
    public bool isHyperLink = true;
    public bool isCollider = true;

    void Start()
    {
        Transform tran = Label.transform;
        size = (int)tran.localScale.x;      
        // Places the underline half a font size below the label's origin.
        Underline.transform.localPosition = new Vector3(0,-size/2,0);
        Underline.color = Label.color;
        Reset();
    }

    void OnClick()
    {
        if (isHyperLink && isCollider)
        {
            Send();
        }
    }
    void Send()
    {
        if (string.IsNullOrEmpty(functionName)) return;

        if (EventReceiver == null)
        {
            // Without a receiver the message goes to this object itself; the clicked object is
            // passed as the argument.
            EventReceiver = gameObject;            
        }

        EventReceiver.SendMessage(functionName, gameObject,
            SendMessageOptions.DontRequireReceiver);
    }

    public void Reset()
    {
        float width = 0;
        if (!string.IsNullOrEmpty(Label.text))
        {
            width = Label.relativeSize.x;
        }
        float height = Label.relativeSize.y;

        if (isHyperLink)
        {
            Underline.enabled = true;
            // relativeSize.x 4 at size 27 gives an underline and collider 108 wide, with the
            // collider centred at x = 54, so both start at the label's origin.
            Underline.transform.localScale = new Vector3(width * size, 3, 1);          
        }
        else
        {
            Underline.enabled = false;
        }

        if (isCollider)
        {
            Collider.enabled = true;
            Collider.center = new Vector3(width * size / 2, 0, 0);
            Collider.size = new Vector3(width * size, size , 1); 
        }
        else
        {
            Collider.enabled = false;
        }

    }
}
