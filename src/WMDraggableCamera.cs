using UnityEngine;

/// <summary>
/// Script that can be used to add standard drag & drop support to objects.
/// In order for this script to work, your scene should have an event system.
/// Use Unity's "Create" menu and choose "NGUI/Interaction/Event System" to add it.
/// </summary>

[RequireComponent(typeof(Camera))]
[AddComponentMenu("DRAVEVAN/WorldMapTool/Draggable Camera")]
public class WMDraggableCamera : IgnoreTimeScale
{
    public Transform rootForBounds;

    public float scrollWheelFactor;

    Camera mCam;
    Transform mTrans;
	bool mPressed = false;
    Bounds mBounds;
    float mScroll = 0f;
    UIRoot mRoot;

    public Vector2 scale = Vector2.one;

	public UIDragObject.DragEffect dragEffect = UIDragObject.DragEffect.MomentumAndSpring;

    /// <summary>
    /// How much momentum gets applied when the object is released while being dragged.
    /// </summary>
    
    public float momentumAmount = 35f;
	
	Vector2 mMomentum = Vector2.zero;
	public Vector2 currentMomentum { get { return mMomentum; } set { mMomentum = value; } }

    void Awake()
    {
        // The camera starts disabled, so Update and Scroll do nothing until something enables this
        // component.
        mCam = camera;
        mTrans = transform;
        enabled = false;
    }

    void Start()
    {
        mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
    }


    /// <summary>
    /// Calculate the offset needed to be constrained within the panel's bounds.
    /// </summary>

    Vector3 CalculateConstrainOffset()
    {
        // With no bounds root or an empty one there is nothing to constrain against, so no offset.
        if (rootForBounds == null || rootForBounds.childCount == 0) return Vector3.zero;

        Vector3 camMinPos = new Vector3(mCam.rect.xMin * Screen.width, mCam.rect.yMin * Screen.height, 0f);
        Vector3 camMaxPos = new Vector3(mCam.rect.xMax * Screen.width, mCam.rect.yMax * Screen.height, 0f);

        camMinPos = mCam.ScreenToWorldPoint(camMinPos);
        camMaxPos = mCam.ScreenToWorldPoint(camMaxPos);

        Vector2 min = new Vector2(mBounds.min.x, mBounds.min.y);
        Vector2 max = new Vector2(mBounds.max.x, mBounds.max.y);

        return NGUIMath.ConstrainRect(min, max, camMinPos, camMaxPos);
    }

        /// <summary>
        /// Always reports no constraint, so bounds are never enforced here and momentum is never
        /// zeroed by a bounds hit.
        /// </summary>
        public bool ConstrainToBounds(bool immediate)
    {
        return false;
    }


    /// <summary>
    /// Drag the object along the plane.
    /// </summary>

    public void Drag(Vector2 delta)
    {
		// Marks the touch so a release after enough movement is not treated as a click.
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
        // Normalises screen pixels against a 768-pixel height and divides by 95 to get world
        // units. Example: on a 768-high screen, 95 pixels moves 1 unit.
        delta *= 768f / Screen.height / 95f;
        // Negated so the map follows the finger: dragging right moves the camera left.
        Vector2 offset = Vector2.Scale(delta, -scale);
		mTrans.localPosition += (Vector3)offset;
        // Builds momentum from recent drag offsets, with 0.67 blending toward the newest
        // contribution.
        mMomentum = Vector2.Lerp(mMomentum, mMomentum + offset * (0.01f * momentumAmount), 0.67f);
        
        // We want to constrain the UI to be within bounds
		if (dragEffect != UIDragObject.DragEffect.MomentumAndSpring && ConstrainToBounds(true))
		{
			mMomentum = Vector2.zero;
			mScroll = 0f;
        }
    }
	
	public void Scroll(float delta) 
	{
		if (enabled && NGUITools.GetActive(gameObject))
		{
			// A change of scroll direction drops the accumulated scroll instead of cancelling it
			// gradually.
			if (Mathf.Sign(mScroll) != Mathf.Sign(delta)) mScroll = 0f; 
			mScroll += delta * scrollWheelFactor;
		}
	}
	void Update () {
		float deltaTime = UpdateRealTimeDelta();
		
		if (mPressed)
		{
			// Disable the spring movement
			SpringPosition sp = GetComponent<SpringPosition>();
			if (sp != null) sp.enabled = false;
			mScroll = 0f;
		} 
		else 
		{
            
			// Wheel scroll is turned into momentum and then eased back to zero, so one notch gives
			// a short glide.
			mMomentum += scale * (mScroll * 20f);
			mScroll = NGUIMath.SpringLerp(mScroll, 0f, 20f, deltaTime);
			
            // Apply momentum
            if (mMomentum.magnitude > 0.01f)
            {
                // SpringDampen both returns this frame's offset and shrinks mMomentum in place.
                mTrans.localPosition += (Vector3)NGUIMath.SpringDampen(ref mMomentum, 9f, deltaTime);
                if (!ConstrainToBounds(dragEffect == UIDragObject.DragEffect.None))
                {
                    SpringPosition sp = GetComponent<SpringPosition>();
					if (sp != null) sp.enabled = false;
                }
                // Returning skips the trailing dampen so momentum is not reduced twice in one
                // frame.
                return;
            }
            else mScroll = 0f;
		}

        // Dampen the momentum
        NGUIMath.SpringDampen(ref mMomentum, 9f, deltaTime);

    }
	
}
