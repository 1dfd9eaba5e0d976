/*
 * Maps a tween progress factor onto alpha by linear interpolation between from and to; from 1, to
 * 0 and factor 0.25 give 0.75.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/AlphaGroup")]
public class TweenAlphaGroup
{
	private Transform mTrans;

	public float alpha{get{return 0;}set{}}

	public float from = 1.0f;
	public float to = 1.0f;

	private void Awake () { }

	protected void OnUpdate (float factor, bool isFinished) { alpha  = Mathf.Lerp(from, to, factor); }
}
