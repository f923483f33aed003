/*
 * Rotates the object by writing interpolated Euler angles to its cached local transform whenever
 * the UITweener base reports a new factor, and can ask a parent UITable to reposition. Begin
 * starts from the object's current rotation. For a zero or negative duration, Begin jumps straight
 * to the end value and disables the component.
 */
using AnimationOrTween;
using Assets.Scripts.Script.Internet.Proto;
using Entity.Response;
using Entity.Response.Http;
using Game.Utils;
using Ps;
using UnityEngine;


/// <summary>
/// Tween the object's rotation.
/// </summary>

[AddComponentMenu("NGUI/Tween/Tween Rotation")]
public class TweenRotation : UITweener
{
	[SerializeField] private Vector3 from = Vector3.zero;
	[SerializeField] private Vector3 to;
	[SerializeField] private bool updateTable = false;

	private Transform mTrans;
	private UITable mTable;

	/// <summary>
	/// Tween's current value.
	/// </summary>

	public Vector3 value { get { return mTrans != null ? mTrans.localEulerAngles : Vector3.zero; } set { if (mTrans != null) mTrans.localEulerAngles = value; } }

	/// <summary>
	/// Cache the transform.
	/// </summary>

	void Awake() { mTrans = transform; }

	/// <summary>
	/// Tween the value.
	/// </summary>

	protected override void OnUpdate(float factor, bool isFinished)
	{
		// This is a linear blend of Euler angles, not a quaternion slerp: from (0,0,0) to (0,90,0)
		// at factor 0.5 gives (0,45,0).
		value = from * (1f - factor) + to * factor;

		if (!updateTable) return;

		if (mTable == null)
		{
			mTable = NGUITools.FindInParents<UITable>(gameObject);

			if (mTable == null)
			{
				updateTable = false;
				return;
			}
		}
		mTable.repositionNow = true;
	}

	/// <summary>
	/// Start the tweening operation.
	/// </summary>
	public static new TweenRotation Begin(GameObject go, float duration, Vector3 euler)
	{
		TweenRotation comp = UITweener.Begin<TweenRotation>(go, duration);
		comp.from = comp.value;
		comp.to = euler;


		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}

	void OnDisable()
	{
		gameObject.SetActive(false);

	}
}
