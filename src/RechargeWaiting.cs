/*
 * While enabled, animates a label as the localized "buying" text followed by one to three dots.
 * OnEnable starts the coroutine and OnDisable stops it. The coroutine is started by its string
 * name so that StopCoroutine with the same name can stop it.
 */
using UnityEngine;
using System.Collections;

public class RechargeWaiting : MonoBehaviour
{
    public UILabel Label;

    int _flashIndex = 0;
    int _flashDirection = 1;

    void OnEnable()
    {
        PlayAnimation();
    }


    void PlayAnimation()
    {
        StartCoroutine("FlashText");
    }

    IEnumerator FlashText()
    {
        _flashIndex = 0;
        while (true)
        {
            // Each end value is shown twice, so starting from 0 the dot counts run
            // 1,2,3,3,2,1,1,2,3,3 and so on, one step every 0.3 s.
            _flashIndex += _flashDirection;

            if (_flashDirection == 1 && _flashIndex > 3)
            {
                _flashIndex = 3;
                _flashDirection = -1;
            }

            if (_flashDirection == -1 && _flashIndex < 1)
            {
                _flashIndex = 1;
                _flashDirection = 1;
            }

            RefreshText(_flashIndex);

            yield return new WaitForSeconds(0.3f);
        }
    }


    void OnDisable()
    {
        StopCoroutine("FlashText");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void RefreshText(int index)
    {
        Label.text = Localization.GetString("buying");

        for (int i = 0; i < index; i++)
        {
            Label.text += ".";
        }
    }

}
