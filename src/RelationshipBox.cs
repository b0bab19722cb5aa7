using UnityEngine;

/// <summary>
/// The friends panel's input box: a title and a name field; OK sends the typed text to the
/// receiver's OK function, Cancel closes the box.
/// </summary>
public class RelationshipBox : MonoBehaviour
{
    public UILabel TitleLabel;
    public UIInput NameInput;
    private GameObject _receiver;
    private string _funOK;
    private string _funCancel;

    public void Show(bool show)
    {
        gameObject.SetActiveRecursively(show);
    }

    public void ShowBox(string title, GameObject receiver, string funOK, string funCancel)
    {
        _receiver = receiver;
        _funOK = funOK;
        _funCancel = funCancel;
        TitleLabel.text = title;
        NameInput.text = string.Empty;
        Show(true);
    }

    void OnOK()
    {
        _receiver.SendMessage(_funOK, NameInput.text, SendMessageOptions.DontRequireReceiver);
    }

    void OnCancel()
    {
        Show(false);
        if (_funCancel != null)
            _receiver.SendMessage(_funCancel, SendMessageOptions.DontRequireReceiver);
    }
}
