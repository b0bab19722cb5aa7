/*
 * Plays a randomly chosen clip from Animations after a random wait between MinTimeInterval and
 * MaxTimeInterval, then draws a new wait. The int form of Random.Range excludes its upper bound,
 * so the index stays in range.
 */
using UnityEngine;

public class RandomAnimation : MonoBehaviour
{

    public string[] Animations;
    public float MinTimeInterval;
    public float MaxTimeInterval;

    private Animation _animation;
    private float _timeToPlay;

    void Start()
    {
        _animation = GetComponent<Animation>();
        _timeToPlay = Random.Range(MinTimeInterval, MaxTimeInterval);
    }

    void Update()
    {
        if (Animations.Length > 0)
        {
            _timeToPlay -= Time.deltaTime;
            if (_timeToPlay < 0)
            {
                int idx = Random.Range(0, Animations.Length);
                _animation.Play(Animations[idx]);
                _timeToPlay = Random.Range(MinTimeInterval, MaxTimeInterval);
            }
        }
    }
}
