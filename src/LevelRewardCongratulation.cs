/*
 * Plays sound E27 on start and, once DisappearTime seconds of real time have passed, shows the
 * LevelRewardUI block.
 */
using UnityEngine;

public class LevelRewardCongratulation : MonoBehaviour
{
    public GameObject Background;

    public float DisappearTime;
    private float _coldTime;

    // Use this for initialization
    void Start()
    {
        // Real time is used, so the delay runs regardless of Time.timeScale.
        _coldTime = Time.realtimeSinceStartup + DisappearTime;

        AudioManager.Instance.PlayEffect("E27");
    }

    // Update is called once per frame
    void Update()
    {
        float time = Time.realtimeSinceStartup;
        if (time > _coldTime)
        {
            MainUI.Instance.ShowUIBlock("LevelRewardUI", true);
        }
    }
}
