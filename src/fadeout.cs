using UnityEngine;

/// <summary>
/// Full-screen overlay drawn with OnGUI that fades toward a target color and calls a one-shot
/// callback when it arrives.
/// </summary>
public class fadeout : MonoBehaviour
{
	public delegate void StopCallBack();
	public StopCallBack stopCallBack;
    private Texture2D m_FadeTexture; //the texture which causes the fading effect
    private GUIStyle  m_BackgroundStyle = new GUIStyle();
    private Color     m_CurrentScreenOverlayColor = new Color(0f, 0f, 0f, 0.0f); // default starting color: black and fully transparrent
    private Color     m_TargetScreenOverlayColor = new Color(0f, 0f, 0f, 0.0f); // default target color: black and fully transparrent
    private Color     m_DeltaColor = new Color(0f, 0f, 0f, 0.0f); // the delta-color is basically the "speed / second" at which the current color should change
    /// <summary>
    /// In OnGUI, a lower GUI.depth draws on top, so -1000 keeps the overlay above other GUI.
    /// </summary>
    private int       m_FadeGUIDepth = -1000; // make sure this texture is drawn on top of everything
	           
	/// <summary>
    // On application start up, initialize the fadeout utilities
    /// </summary>
    void Awake()
    {
        m_FadeTexture = new Texture2D(2, 2);
        m_BackgroundStyle.normal.background = m_FadeTexture;
        SetScreenOverlayColor(m_CurrentScreenOverlayColor);
		Instance = this;
    }
    
    /// <summary>
	/// Draw the fading background.
    /// </summary>
    void OnGUI()
    {
        if (m_CurrentScreenOverlayColor != m_TargetScreenOverlayColor)
        {
            // if the difference between the current alpha and the desired alpha is smaller than delta-alpha * deltaTime, then we're pretty much done fading:
            if (Mathf.Abs(m_CurrentScreenOverlayColor.a - m_TargetScreenOverlayColor.a) < Mathf.Abs(m_DeltaColor.a) * Time.deltaTime)
            {
                m_CurrentScreenOverlayColor = m_TargetScreenOverlayColor;
                SetScreenOverlayColor(m_CurrentScreenOverlayColor);
                m_DeltaColor = new Color(0f, 0f, 0f, 0f);
            }
            else
            {
                SetScreenOverlayColor(m_CurrentScreenOverlayColor + m_DeltaColor * Time.deltaTime);
                
                bool overshooting = false;
                // Only alpha is compared, so the RGB channels stop with the same snap.
                if (m_DeltaColor.a > 0f) // if we're fading IN
                {
                    if (m_CurrentScreenOverlayColor.a > m_TargetScreenOverlayColor.a)
                        overshooting = true; // ... but we've already reached the target, then we can stop now
                }
                else // if we're fading OUT
                {
                    if (m_CurrentScreenOverlayColor.a < m_TargetScreenOverlayColor.a)
                        overshooting = true; // ... and we've already reached the target, then we can stop now
                }
                
                if (overshooting)
                {
                    m_CurrentScreenOverlayColor = m_TargetScreenOverlayColor;
                    SetScreenOverlayColor(m_CurrentScreenOverlayColor);
                    m_DeltaColor = new Color(0f, 0f, 0f, 0f);
                }
            }
        }
        else
		if(stopCallBack != null)
		{
			stopCallBack();
			stopCallBack = null;
		}

        if (m_CurrentScreenOverlayColor.a > 0) // only draw the texture when it's (even slightly) visible
        {
            GUI.depth = m_FadeGUIDepth;
            // The rect extends past the screen edges so the overlay leaves no uncovered border.
            GUI.Label(new Rect(-10, -10, Screen.width + 100, Screen.height + 10), m_FadeTexture, m_BackgroundStyle);
        }
        else if (stopCallBack == null)
		{
            // When the overlay is transparent and no callback is pending, the component disables
            // itself; StartFade enables it again.
            enabled = false;     // do not draw anything if the texture is entirely transparent
		}
    }
    
    /// <summary>
    /// set the color of the background texture, which is also the color of the fading effect
    /// </summary>
    public void SetScreenOverlayColor(Color newScreenOverlayColor)
    {
        m_CurrentScreenOverlayColor = newScreenOverlayColor;
        
        // a 2x2 texture with a bilinear filter just gives a nicer gradient than a 1x1 texture would
        m_FadeTexture.SetPixel(0, 0, m_CurrentScreenOverlayColor);
        m_FadeTexture.SetPixel(0, 1, m_CurrentScreenOverlayColor);
        m_FadeTexture.SetPixel(1, 0, m_CurrentScreenOverlayColor);
        m_FadeTexture.SetPixel(1, 1, m_CurrentScreenOverlayColor);
        m_FadeTexture.Apply();
    }
    
    /// <summary>
    /// fade-out over a certain time
    /// </summary>
    public void StartFade(Color newScreenOverlayColor, float fadeDuration, StopCallBack scb)
    {
        // if fadeDuration is 0, then we can't do any fading at all => set the overlay color instantaneously
		stopCallBack = scb;
        enabled = true;
		// With zero duration the target color is set directly and no fading delta remains.
		if (fadeDuration <= 0)
        {
            m_TargetScreenOverlayColor = newScreenOverlayColor;
            m_DeltaColor = new Color(0f, 0f, 0f, 0f);
            SetScreenOverlayColor(newScreenOverlayColor);
        }
        else
        {
			// calculate the difference between the current overlay color and the desired overlay color and set the color change per
			// per second to be -(the difference) so the color fades to the target.
			m_TargetScreenOverlayColor = newScreenOverlayColor;
            // Rate per second. From alpha 0 to 1 over 0.4s, delta alpha is 2.5 per second.
            m_DeltaColor = ((m_TargetScreenOverlayColor - m_CurrentScreenOverlayColor) / fadeDuration);
        }
    }
	
	public static fadeout			Instance	= null;
}
