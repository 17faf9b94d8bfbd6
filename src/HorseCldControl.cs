/*
 * Holds a fixed table of timed keyframes and looks up the one in effect at a given animation time.
 * createData must be called first to fill the table; until then getCldData returns null for every
 * time. Each CldData keyframe stores y, z and xRot values plus a second set with the _t suffix,
 * and fields left unset stay at 0. Lookup is a step function, not an interpolation: the returned
 * keyframe stays in effect until the next keyframe's animTime is reached.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class CldData
{
	/// <summary>
	/// Time at which this keyframe takes effect; createData pushes these in non-decreasing order,
	/// which getCldData relies on.
	/// </summary>
	public float animTime;
	public float y;
	public float z;
	public float xRot;
	public float y_t;
	public float z_t;
	public float xRot_t;
}
[Serializable]
public class HorseCldControl
{
	/// <summary>
	/// Keyframes in push order, filled by createData.
	/// </summary>
	protected UnityScript.Lang.Array arData;
	protected int idx;
	public HorseCldControl()
	{
		arData = new UnityScript.Lang.Array();
	}
	/// <summary>
	/// Walks the keyframes in order and returns the last one whose animTime is at or below
	/// aAnimTime, stopping at the first later one. E.g. 0.15 returns the 0.14 keyframe, any time
	/// from 0.94 up returns the last keyframe, and a negative time returns null.
	/// </summary>
	public virtual CldData getCldData(float aAnimTime)
	{
		CldData r = null;
		CldData cd;
		var enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(arData);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is CldData))
			{
				// Elements that are not already CldData are converted through the Boo runtime
				// before the cast.
				current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(CldData));
			}
			cd = (CldData) current;
			if (!(aAnimTime < cd.animTime))
			{
				r = cd;
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator, cd);
			}
			else
			{
				break;
			}
		}
		return r;
	}
	public virtual void createData()
	{
		CldData cd = null;
		cd = new CldData();
		// The first keyframe starts at 0, so any non-negative time finds a match.
		cd.animTime = 0;
		cd.xRot = 25;
		cd.xRot_t = -25;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.1f;
		cd.z = -1.3f;
		cd.xRot = 25;
		cd.xRot_t = -25;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.14f;
		cd.y = 1.8f;
		cd.xRot = -25;
		cd.xRot_t = -25;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.16f;
		cd.y = 3.5f;
		cd.z = 1.2f;
		cd.xRot = -25;
		cd.xRot_t = -25;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.18f;
		cd.y = 5.6f;
		cd.z = 1.7f;
		cd.y_t = 1;
		cd.z_t = 1;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.2f;
		cd.y = 7.4f;
		cd.z = 2.2f;
		cd.y_t = 1.5f;
		cd.z_t = 1;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.22f;
		cd.y = 8.5f;
		cd.z = 2.8f;
		cd.y_t = 2;
		cd.z_t = 1;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.24f;
		cd.y = 9.5f;
		cd.z = 3;
		cd.y_t = 2.5f;
		cd.z_t = 1;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.26f;
		cd.y = 10;
		cd.z = 3;
		cd.y_t = 3;
		cd.z_t = 1;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.28f;
		cd.y = 10.5f;
		cd.z = 3;
		cd.y_t = 3.5f;
		cd.z_t = 1;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.3f;
		cd.y = 11;
		cd.z = 3;
		cd.y_t = 3.5f;
		cd.z_t = 1;
		arData.Push(cd);
		cd = new CldData();
		// y reaches its largest value, 11.5, here and then falls.
		cd.animTime = 0.34f;
		cd.y = 11.5f;
		cd.z = 3.4f;
		cd.y_t = 4;
		cd.z_t = 1;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.38f;
		cd.y = 11;
		cd.z = 3;
		cd.y_t = 5;
		cd.z_t = 1;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.40f;
		cd.y = 10;
		cd.z = 3;
		cd.y_t = 6.5f;
		cd.z_t = 1;
		// xRot_t turns positive at 0.40, holds 30 and then 15, is 0 from 0.8 and goes to -20 at
		// 0.84.
		cd.xRot_t = 20;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.42f;
		cd.y = 9;
		cd.z = 3;
		cd.y_t = 7.5f;
		cd.z_t = 1.5f;
		cd.xRot_t = 30;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.45f;
		cd.y = 9;
		cd.z = 3;
		cd.y_t = 8;
		cd.z_t = 1;
		cd.xRot_t = 30;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.52f;
		cd.y = 8.5f;
		cd.z = 3;
		cd.y_t = 7.5f;
		cd.z_t = 1;
		cd.xRot_t = 30;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.55f;
		cd.y = 8;
		cd.z = 3;
		cd.y_t = 7;
		cd.z_t = 1;
		cd.xRot_t = 30;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.58f;
		cd.y = 7.5f;
		cd.z = 3;
		cd.y_t = 7;
		cd.z_t = 1;
		cd.xRot_t = 30;
		arData.Push(cd);
		// The 0.58 keyframe is pushed twice with equal values; lookup returns the second, so the
		// result is the same.
		cd = new CldData();
		cd.animTime = 0.58f;
		cd.y = 7.5f;
		cd.z = 3;
		cd.y_t = 7;
		cd.z_t = 1;
		cd.xRot_t = 30;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.6f;
		cd.y = 7;
		cd.z = 3;
		cd.y_t = 6.5f;
		cd.z_t = 1;
		cd.xRot_t = 30;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.62f;
		cd.y = 6;
		cd.z = 3;
		cd.y_t = 7;
		cd.z_t = 0.5f;
		cd.xRot_t = 15;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.65f;
		cd.y = 5;
		cd.z = 3;
		cd.y_t = 6.5f;
		cd.z_t = 0.5f;
		cd.xRot_t = 15;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.67f;
		cd.y = 4;
		cd.z = 3;
		cd.y_t = 6.5f;
		cd.z_t = 0.5f;
		cd.xRot_t = 15;
		arData.Push(cd);
		cd = new CldData();
		// xRot drops to -45 here, eases back to -25 by 0.76 and returns to 0 at 0.84.
		cd.animTime = 0.7f;
		cd.y = 1.5f;
		cd.z = 0.5f;
		cd.xRot = -45;
		cd.y_t = 6;
		cd.z_t = 2;
		cd.xRot_t = 15;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.72f;
		cd.y = 1;
		cd.z = 0.5f;
		cd.xRot = -45;
		cd.y_t = 6;
		cd.z_t = 2;
		cd.xRot_t = 15;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.74f;
		cd.y = 0.5f;
		cd.z = 1;
		cd.xRot = -30;
		cd.y_t = 5;
		cd.z_t = 2;
		cd.xRot_t = 15;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.76f;
		cd.y = 0.5f;
		cd.z = 1;
		cd.xRot = -25;
		cd.y_t = 4;
		cd.z_t = 2;
		cd.xRot_t = 15;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.8f;
		cd.y = 0;
		cd.z = 1;
		cd.xRot = -25;
		cd.y_t = 3.5f;
		cd.z_t = 2.5f;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.82f;
		cd.y = 0;
		cd.z = 1;
		cd.xRot = -25;
		cd.y_t = 2.5f;
		cd.z_t = 3.5f;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.84f;
		cd.y = 0.5f;
		cd.z = 2.5f;
		cd.y_t = 2;
		cd.z_t = 3;
		cd.xRot_t = -20;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.86f;
		cd.y = 0.5f;
		cd.z = 2.5f;
		cd.y_t = 1.5f;
		cd.z_t = 3.5f;
		cd.xRot_t = -20;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.88f;
		cd.y = 0.5f;
		cd.z = 2.5f;
		cd.y_t = 1.5f;
		cd.z_t = 3;
		cd.xRot_t = -20;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.9f;
		cd.y = 0.5f;
		cd.z = 2.5f;
		cd.y_t = 1;
		cd.z_t = 2;
		cd.xRot_t = -20;
		arData.Push(cd);
		cd = new CldData();
		// The last two keyframes set only z and z_t; every other field is 0.
		cd.animTime = 0.92f;
		cd.z = 1;
		cd.z_t = 3;
		arData.Push(cd);
		cd = new CldData();
		cd.animTime = 0.94f;
		cd.z = 1;
		cd.z_t = 3;
		arData.Push(cd);
	}
}
