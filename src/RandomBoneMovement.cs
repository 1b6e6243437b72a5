/*
 * Scatters every bone of a Spine skeleton along its own random parabola over time. Start records
 * each bone's starting local position in a BoneMovementData, together with a random launch angle
 * and speed. Update advances a shared clock and moves every bone along its curve.
 */
#pragma warning disable 0168 // variable declared but not used.
#pragma warning disable 0219 // variable assigned but not used.
#pragma warning disable 0414 // private field assigned but not used.
using UnityEngine;
using Spine;
using Spine.Unity;
using System.Collections.Generic;

public class BoneMovementData
{
	public int id;
	public float startPointX;
	public float startPointY;
	public float angle;
	public float velocity;
	public float angleCos;
	public float angleTan;
	public float motion_b;
	private float gravity = 7f;
	public float rotation;
	
	public BoneMovementData (int boneId, float boneStartPointX, float boneStartPointY)
	{
		id = boneId;
		startPointX = boneStartPointX;
		startPointY = boneStartPointY;
		angle = Random.Range (0f, Mathf.PI);
		velocity = Random.Range (0.1f, 0.2f);
		
		angleCos = Mathf.Cos (angle);
		angleTan = Mathf.Tan (angle);
		
		// Coefficient of the x² term in the path y = tan(a)·x + b·x², where b = -g / (2v²cos²a).
		// Example: a = π/4 and v = 0.1 give b = -7 / (2 · 0.01 · 0.5) = -700. Angles near π/2 make
		// cos small, so tan and b both become very large.
		motion_b = -1 * gravity / (2f * Mathf.Pow (velocity, 2f) * Mathf.Pow (Mathf.Cos (angle), 2f));
		rotation = Random.Range (-10f, 10f);
	}
	
}

public class RandomBoneMovement : MonoBehaviour
{
	private SkeletonAnimation skeletonAnimation;
	private List<BoneMovementData> boneMovementData = new List<BoneMovementData> ();
	private float t;
	
	private float curveX;
	private float curveY;

	/// <summary>
	/// At time t, curveX = v·t·cos a. The bone moves by -curveX on x, so angles below π/2 drift
	/// left. With the example values at t = 1, curveX ≈ 0.0707 and curveY ≈ 0.0707 - 700 · 0.005 ≈
	/// -3.43.
	/// </summary>
	private void ParabolicMovement (BoneMovementData bd)
	{
		
		curveX = bd.velocity * t * bd.angleCos;
		curveY = bd.angleTan * curveX + bd.motion_b * Mathf.Pow (curveX, 2);
		
		skeletonAnimation.skeleton.bones.Items [bd.id].x = bd.startPointX - curveX;
		skeletonAnimation.skeleton.bones.Items [bd.id].y = bd.startPointY + curveY;
		
	}
	
	void Start ()
	{
		skeletonAnimation = GetComponent<SkeletonAnimation> ();
		for (int i = 0; i < skeletonAnimation.skeleton.bones.Count; i++) {
			boneMovementData.Add (new BoneMovementData (i, skeletonAnimation.skeleton.bones.Items [i].x, skeletonAnimation.skeleton.bones.Items [i].y));
		}
	}

	void Update ()
	{

		// t is shared by all bones and never reset, so the bones only move further from their
		// start.
		t = t + Time.deltaTime;
		for (int i = 0; i < boneMovementData.Count; i++) {
			ParabolicMovement (boneMovementData [i]);
		}
	}

}
