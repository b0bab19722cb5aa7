/*
 * Callback signature that receives a BaseCameraEffect instance.
 */
using UnityEngine;

public delegate void IppEffectWillDestroy(BaseCameraEffect ie);
