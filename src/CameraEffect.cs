/*
 * Camera image effects that register with IppManager when they start and unregister when
 * destroyed. BaseCameraEffect's Start runs the subclass Init, enables the component only if Valid,
 * and hands it to the manager, which turns keepTime into a lifetime. CameraMaskEffect cycles
 * through mask textures at a set rate. The fade and twirl effects ease a value in or out over
 * holdTime with a quarter sine, choosing the direction by fParam, and call effectDestroyHandler on
 * every refresh once the time has run out.
 */
using UnityEngine;
using Assets.Core;

/// <summary>
/// Callback an effect raises with itself when it is being destroyed, or when a timed effect has run
/// past holdTime.
/// </summary>
public delegate void IppEffectWillDestroy(BaseCameraEffect bce);

abstract public class BaseCameraEffect : ImageEffectBase
{
    protected abstract void Init();
    public abstract bool Valid { get; }
    public abstract bool Depressible { get; }

    /// <summary>
    /// Lifetime in seconds read by IppManager.AddImageEffect; 0 means no expiry. The timed effects
    /// fall back to it when holdTime is 0.
    /// </summary>
    public float keepTime;
    public IppEffectWillDestroy effectDestroyHandler;
    /// <summary>
    /// When true, IppManager drops the entry on expiry without destroying the component.
    /// </summary>
    public bool selfDelete = false;
    /// <summary>
    /// For the fade and twirl effects, a value below 1 plays forward and 1 or above plays in
    /// reverse.
    /// </summary>
    public float fParam;

    public virtual void SetParam(float param)
    {
        fParam = param;
    }
    public virtual float GetParam()
    {
        return fParam;
    }

    /// <summary>
    /// Init must run before Valid is read, since the subclasses compute validity there.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        Init();
        this.enabled = Valid;
        if (IppManager.Instance != null)
        {
            IppManager.Instance.AddImageEffect(this);
        }
    }

    /// <summary>
    /// The handler fires before the manager entry is removed.
    /// </summary>
    protected virtual void OnDestroy()
    {
        if (effectDestroyHandler != null)
        {
            effectDestroyHandler(this);
        }
        if (IppManager.Instance != null)
        {
            IppManager.Instance.RemoveImageEffect(this);
        }        
    }
}

#region MotionEffect
[AddComponentMenu("Image Effects/DRAVEVAN/CameraMask")]
[ExecuteInEditMode]
public class CameraMaskEffect : BaseCameraEffect
{
    /// <summary>
    /// One mask is used per refresh interval, in array order.
    /// </summary>
    public Texture2D[] masks;
    public int fps = 30;

    private float _lastRefreshTime;
    private float _timeInterval;
    private int _index = 0;
    private bool _valid = false;
 

    /// <summary>
    /// _index keeps growing and is wrapped with a modulo at render time. With fps 30 the interval
    /// is about 0.033 s, so the mask advances at most once per frame, roughly 30 times a second.
    /// </summary>
    private void Update()
    {
        if (Time.realtimeSinceStartup - _lastRefreshTime > _timeInterval)
        {
            _index++;
            _lastRefreshTime = Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// When invalid, the interval stays 0.
    /// </summary>
    protected override void Init()
    {
        if (shader == null)
        {
            shader = Shader.Find("DRAVEVAN/IPP-Camera Mask");
        }

        _lastRefreshTime = Time.realtimeSinceStartup;
        _valid = CheckValid();

        if (_valid)
        {
            _timeInterval = 1.0f / fps;
        }
    }
    public override bool Valid
    {
        get { return _valid; }
    }
    public override bool Depressible
    {
        get { return true; }
    }
    
    /// <summary>
    /// fps 0 is invalid because it would make the interval infinite. A null mask anywhere in the
    /// array also invalidates the effect. An empty array is valid and leaves the picture unchanged.
    /// </summary>
    private bool CheckValid()
    {
        bool bRet = true;

        if( fps == 0 )
        {
            bRet = false;
        }
        else if (masks.Length > 0)
        {
            for (int i = 0; i < masks.Length; i++)
            {
                bRet = masks[i] != null;
                if (!bRet)
                {
                    break;
                }
            }
        }

        return bRet;
    }

    /// <summary>
     /// Called by camera to apply image effect
     /// </summary>
     /// <param name="source"></param>
     /// <param name="destination"></param>
     void OnRenderImage(RenderTexture source, RenderTexture destination)
     {
         // With 3 masks and _index 7, 7 % 3 selects mask 1.
         if (masks.Length > 0)
         {
             material.SetTexture("_MaskTex", masks[_index % masks.Length]);
             Graphics.Blit(source, destination, material);             
         }
         else
         {
             // With no masks the picture passes through unchanged.
             Graphics.Blit(source, destination);
         }
     }
}

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/DRAVEVAN/FadeInOut")]
public class FadeInOutEffect : BaseCameraEffect
{
    public int fps = 30;
    /// <summary>
    /// Seconds for a full fade; CheckValid replaces 0 with keepTime, or with 1 if that is also 0.
    /// </summary>
    public float holdTime = 0.50f;

    private float _beginTime;
    private float _lastRefreshTime;
    private float _timeInterval;
    private bool _valid = false;
    private float _alpha = 0.0f;

    /// <summary>
    /// Restarts the timer so the new direction plays in full.
    /// </summary>
    public override void SetParam(float param)
    {
        fParam = param;
        _beginTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Forward (fParam &lt; 1): alpha = sin(t / holdTime · π/2), rising from 0 to 1; with holdTime
    /// 0.5 and t 0.25, alpha = sin(π/4) ≈ 0.71. Reverse uses holdTime − t, so it falls from 1 to 0.
    /// Once t passes holdTime, t is held at holdTime and effectDestroyHandler is called on each
    /// refresh.
    /// </summary>
    private void Update()
    {
        if (Time.realtimeSinceStartup - _lastRefreshTime > _timeInterval)
        {
            if (fParam < 1.0f)
            {                
                _lastRefreshTime = Time.realtimeSinceStartup;
                float deltaTime = _lastRefreshTime - _beginTime;
                if (deltaTime > holdTime)
                {
                    if (effectDestroyHandler != null)
                    {
                        effectDestroyHandler(this);
                    }

                    deltaTime = holdTime;
                }

                _alpha = Mathf.Sin(deltaTime / holdTime * Mathf.PI / 2.0f);
                if (_alpha < 0.0f)
                {
                    _alpha = 0.0f;
                }
                else if (_alpha > 1.0f)
                {
                    _alpha = 1.0f;
                }
            }
            if (fParam >= 1.0f)
            {
                _lastRefreshTime = Time.realtimeSinceStartup;
                float deltaTime = _lastRefreshTime - _beginTime;
                if (deltaTime > holdTime)
                {
                    if (effectDestroyHandler != null)
                    {
                        effectDestroyHandler(this);
                    }

                    deltaTime = holdTime;
                }

                _alpha = Mathf.Sin((holdTime-deltaTime) / holdTime * Mathf.PI / 2.0f);
                if (_alpha < 0.0f)
                {
                    _alpha = 0.0f;
                }
                else if (_alpha > 1.0f)
                {
                    _alpha = 1.0f;
                }
            }
        }
    }

    /// <summary>
    /// Timing starts here, so the fade runs from Start unless SetParam restarts it.
    /// </summary>
    protected override void Init()
    {
        if (shader == null)
        {
            shader = Shader.Find("DRAVEVAN/IPP-Fade In-Out");
        }

        _beginTime = Time.realtimeSinceStartup;
        _lastRefreshTime = _beginTime;
        _valid = CheckValid();

        if (_valid)
        {
            _timeInterval = 1.0f / fps;
        }
    }

    public override bool Valid
    {
        get { return _valid; }
    }

    /// <summary>
    /// IppManager switches depressible effects off when the video setting is 0; the fade is exempt.
    /// </summary>
    public override bool Depressible
    {
        get { return false; }
    }

    /// <summary>
    /// Only fps 0 makes the effect invalid; a holdTime of 0 is replaced instead.
    /// </summary>
    private bool CheckValid()
    {
        bool bRet = true;

        if (fps == 0)
        {
            bRet = false;
        }
        if (holdTime == 0)
        {
            holdTime = keepTime;
            if (holdTime == 0)
            {
                holdTime = 1.0f;
            }
        }

        return bRet;
    }

    /// <summary>
    /// _Alpha carries the value eased in Update.
    /// </summary>
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        material.SetFloat("_Alpha", _alpha);
        Graphics.Blit(source, destination, material);
    }

}


/// <summary>
/// 类似漩涡效果
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Image Effects/DRAVEVAN/TwirlOrVortexMotion")]
public class TwirlMotionEffect : BaseCameraEffect
{   
    public int fps = 30;
    public float holdTime = 0.50f;

    /// <summary>
    /// Radius and angle each move from their org values to their tar values as the eased factor
    /// goes from 0 to 1.
    /// </summary>
    public Vector2 orgRadius = new Vector2(0.0f, 0.0f);
    public Vector2 tarRadius = new Vector2(0.80f, 0.80f);
    public float orgAngle = 0.0f;
    public float tarAngle = 360.0f;
    public Vector2 center = new Vector2(0.50f, 0.50f);     

    private float _beginTime;
    private float _lastRefreshTime;
    private float _timeInterval;
    private bool _valid = false;
    private Vector2 _radius = Vector2.zero;
    private float _angle = 0.0f;


    public override void SetParam(float param)
    {
        fParam = param;
        _beginTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Same timing as the fade, but the eased factor v interpolates radius and angle. With the
    /// defaults and v 0.5, the radius is (0.4, 0.4) and the angle 180. Values above 1 need no
    /// clamp, since sin cannot exceed 1.
    /// </summary>
    private void Update()
    {
        if (Time.realtimeSinceStartup - _lastRefreshTime > _timeInterval)
        {
            if (fParam < 1.0f)
            {
                _lastRefreshTime = Time.realtimeSinceStartup;
                float deltaTime = _lastRefreshTime - _beginTime;
                if (deltaTime > holdTime)
                {
                    if (effectDestroyHandler != null)
                    {
                        effectDestroyHandler(this);
                    }

                    deltaTime = holdTime;
                }

                float valtime = Mathf.Sin(deltaTime / holdTime * Mathf.PI / 2.0f);
                if (valtime < 0.0f)
                {
                    valtime = 0.0f;
                }
                _radius = orgRadius + (tarRadius - orgRadius) * valtime;
                _angle = orgAngle + (tarAngle - orgAngle) * valtime;
            }
            if (fParam >= 1.0f)
            {
                _lastRefreshTime = Time.realtimeSinceStartup;
                float deltaTime = _lastRefreshTime - _beginTime;
                if (deltaTime > holdTime)
                {
                    if (effectDestroyHandler != null)
                    {
                        effectDestroyHandler(this);
                    }

                    deltaTime = holdTime;
                }

                float valtime = Mathf.Sin((holdTime - deltaTime) / holdTime * Mathf.PI / 2.0f);
                if (valtime < 0.0f)
                {
                    valtime = 0.0f;
                }
                _radius = orgRadius + (tarRadius - orgRadius) * valtime;
                _angle = orgAngle + (tarAngle - orgAngle) * valtime;
            }
        }
    }

    protected override void Init()
    {
        if (shader == null)
        {
            shader = Shader.Find("DRAVEVAN/IPP-Twist");
        }

        _beginTime = Time.realtimeSinceStartup;
        _lastRefreshTime = _beginTime;
        _valid = CheckValid();

        if (_valid)
        {
            _timeInterval = 1.0f / fps;
        }
    }

    public override bool Valid
    {
        get { return _valid; }
    }

    public override bool Depressible
    {
        get { return true; }
    }

    private bool CheckValid()
    {
        bool bRet = true;

        if (fps == 0)
        {
            bRet = false;
        }
        if (holdTime == 0)
        {
            holdTime = keepTime;
            if (holdTime == 0)
            {
                holdTime = 1.0f;
            }
        }
        return bRet;
    }

    /// <summary>
    /// Draws the distortion with the current angle, center and radius.
    /// </summary>
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        ImageEffects.RenderDistortion(material, source, destination, _angle, center, _radius);
    }
}

#endregion
