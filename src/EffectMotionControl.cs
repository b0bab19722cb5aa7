/*
 * Moves an effect object in a straight line toward the end transform and calls OnHittingPoint
 * once, guarded by the inherited Triggered flag. Start sets the speed so the trip takes interval
 * seconds, scaled by the battle speed factor when BattleModule exists. It also records which side
 * of the target the object starts on. Each frame, updateMotion steps toward end and fires the hit
 * when the object crosses the target's X or comes within the offset threshold. With bMove off, the
 * hit fires on the first update without any movement.
 */
using UnityEngine;

public class EffectMotionControl : EffectControlBase
{
    float speed = 0.1f;
    public float interval = 1.0f;
    public Transform end;
    /// <summary>
    /// Compared with the squared distance, so an offset of 4 stops the motion within 2 units of the
    /// target.
    /// </summary>
    public float offset;
    public bool bMove;
    private float distance;
    /// <summary>
    /// Fixed at Start from the starting X, and used to decide which direction of X crossing fires
    /// the hit.
    /// </summary>
    private bool isTargetInLeft;
    void Start()
    {

        // When end is assigned after Start, speed stays at the unscaled 0.1 and isTargetInLeft
        // stays false.
        if (end == null)
        {
            return;
        }

        Vector3 start = gameObject.transform.position;
        float dis= Vector3.Distance(start, end.position);
        // For example, a distance of 6 with an interval of 1.5 gives 4 units per second; a speed
        // factor of 1.382 then makes it 5.528.
        speed = dis/ interval;

        if (Assets.Core.Module<Assets.GameLogic.GameModules.BattleModule.BattleModule>.Instance != null)
        {
            speed = speed * Assets.Core.Module<Assets.GameLogic.GameModules.BattleModule.BattleModule>.Instance.speedFactor;    
        }
        
        distance = dis;
        if (start.x> end.position.x)
        {
            isTargetInLeft = true;
        }
    }

    void Update ()
	{
        updateMotion();
	}

    public override void init()
    {
        base.init();

    }

    public override void updateMotion()
    {
        if (end == null)
        {
            return;
        }
        if (bMove)
        {
            Vector3 start = gameObject.transform.position;
            float d = Vector3.Distance(start, end.position);
            if (d * d > offset)
            {
                // Each velocity component is speed times the unit direction toward end, so each
                // frame moves speed times deltaTime along that line.
                float speedX = speed * (end.position.x - start.x) / d;
                float speedZ = speed * (end.position.z - start.z) / d;
                float speedY = speed * (end.position.y - start.y) / d;

                float dx = speedX * Time.deltaTime;
                float dz = speedZ * Time.deltaTime;
                float dy = speedY * Time.deltaTime;

                Vector3 change = new Vector3(dx, dy, dz);
                start += change;
                gameObject.transform.position = start;
                gameObject.transform.LookAt(end);

                // A step can carry the object past the target. The crossing test fires the hit on
                // the frame the object passes the target's X on the side it started from.
                if (Triggered == false && isTargetInLeft ==true)
                {
                    if (start.x < end.position.x)
                    {
                        OnHittingPoint();
                        Triggered = true;
                    }
                }
                else if (Triggered == false && isTargetInLeft == false)
                {
                    if (start.x > end.position.x)
                    {
                        OnHittingPoint();
                        Triggered = true;
                    }
                }

            }
            else
            {
                // Inside the threshold the object no longer moves, and the hit fires once if it
                // has not already.
                if (Triggered == false)
                {
                    OnHittingPoint();
                    Triggered = true;
                }
            }
        }
        else
        {
            if (Triggered == false)
            {
                OnHittingPoint();
                Triggered = true;
            }
        }
    }

    
}
