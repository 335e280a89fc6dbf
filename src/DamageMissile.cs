/*
 * Drives a homing missile that speeds up along its own forward axis each frame, locks onto a
 * cached acquirable object in range, then turns toward it. It explodes when close, when it starts
 * pulling away after closing in, or on touching terrain, and damages DamageModel objects within
 * the blast radius. Target and damage lists are cached once at start, so objects tagged later are
 * ignored.
 */
using System.Collections.Generic;
using UnityEngine;

public class DamageMissile:MonoBehaviour
{

	public GameObject missileExplosion;
	public GameObject acquirableParent;
	protected GameObject[] damageableGameObjects;
	protected GameObject trackingTarget;
	protected bool hasExploded = false;
	/// <summary>
	/// Counts frames, not seconds, and reaching 4 marks the missile as clear of the aircraft.
	/// </summary>
	protected float missileTime = 0;
	public float missileMaxSpeed = 3000;
	public float missileSpeed = 1000;
	public float acquisionRadius = 100000;
	public float damageRadius = 50;
	public string acquirableTagString = "acquirable";
	protected List<GameObject> acquirableGameObjects = new List<GameObject> ();
	protected MissileState missileState = MissileState.NOT_TRACKING;
	protected bool isClearOfAircraft = false;
	protected float lastTrackingMagnitude;
	protected bool hasTrackedTowardTarget = false;
	
	void Start ()
	{
		// Removes the missile after 10 seconds even if it never explodes.
		Destroy (gameObject, 10);
		StoreGameObjectsTaggedForDamage ();
		StoreGameObjectsTaggedForAcquision ();
		
	}
	
	void Update ()
	{
		DoMissileSpeed ();
		if (missileState == MissileState.NOT_TRACKING) {
			FindTargetInAcquirableObjects ();
		}
		
		// Also runs in the same frame a target is first acquired.
		if (missileState == MissileState.TRACKING) {
			DoMissileDirection ();     
			ExplodeIfCloseToTarget ();
			ExplodeIfMovingAwayFromTarget ();
		}
			
		missileTime++;
		if (missileTime == 4) {
			isClearOfAircraft = true;
		}
	}
	
	private void ExplodeIfCloseToTarget ()
	{
		if ((trackingTarget.transform.position - transform.position).magnitude < damageRadius)
			Explode ();	
	}
	
	private void ExplodeIfMovingAwayFromTarget ()
	{
		float magnitude = (trackingTarget.transform.position - transform.position).magnitude;
		// Negative when the missile got closer since the last frame.
		float distanceClosed = magnitude - lastTrackingMagnitude;
			
		if (distanceClosed < 0) {
			hasTrackedTowardTarget = true; 
		}
			
		// Fires once the distance grows again after at least one closing frame, so distances of
		// 500, 480, 490 explode at 490.
		if (((lastTrackingMagnitude - magnitude) < 0) && hasTrackedTowardTarget) {
			Explode ();
		}
			
		lastTrackingMagnitude = magnitude;		
	}
	
	private void FindTargetInAcquirableObjects ()
	{
		if (!isClearOfAircraft)
			return;
			
		foreach(GameObject acquirableGameObject in acquirableGameObjects) {
			float dist = (acquirableGameObject.transform.position - transform.position).magnitude;
							
			// Takes the first match in list order, not the nearest.
			if (dist < acquisionRadius) {
				trackingTarget = acquirableGameObject;	
				lastTrackingMagnitude = dist;
				missileState = MissileState.TRACKING;
				return;
			}
		}		
	}
	
	private void StoreGameObjectsTaggedForAcquision ()
	{
		GameObject[] allGameObjects = GameObject.FindGameObjectsWithTag (acquirableTagString);
		
		foreach(GameObject go in allGameObjects) {
			// Skips the launching object so the missile cannot target it.
			if (go == acquirableParent)
				continue;

			acquirableGameObjects.Add (go);
		}
	}
	
	private void StoreGameObjectsTaggedForDamage ()
	{
		damageableGameObjects = GameObject.FindGameObjectsWithTag ("damageable");
	}
	
	private void DoMissileSpeed ()
	{
		rigidbody.velocity = transform.TransformDirection (missileSpeed * Vector3.forward);
		if (missileSpeed < missileMaxSpeed) {
			// Gains one unit per frame, so going from 1000 to 3000 takes 2000 frames.
			missileSpeed++;
		}
	}
	
	protected void DoMissileDirection ()
	{
		Quaternion rotation = Quaternion.LookRotation (trackingTarget.transform.position - transform.position);
		// Turn rate grows with speed: at 1000 and 60 fps the blend step is about 0.17 per frame.
		transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * missileSpeed * 0.01f);
	}

	
	public void OnTriggerEnter (Collider collider)
	{
		if (hasExploded)
			return;
		
		if (collider.gameObject.tag == "Terrain" || collider.gameObject.name == "Terrain") {
			Explode ();
		}
	}
	
	private void Explode ()
	{
		// Stops a second explosion when the proximity, retreat and terrain checks overlap.
		if (hasExploded) {
			return;
		}
		Instantiate (missileExplosion, transform.position, Quaternion.identity);
		hasExploded = true;
		foreach(GameObject go in damageableGameObjects) {
			if ((go.transform.position - transform.position).magnitude < damageRadius) {
				// Looks for a DamageModel on the object first, then on its parents.
				DamageModel dm = go.GetComponent<DamageModel> ();
				if (dm != null)
					dm.IncrementDamage (gameObject.transform.position, 0);
				else {
					dm = go.GetComponentInParent<DamageModel> ();								
					if (dm != null) {
						dm.IncrementDamage (gameObject.transform.position, 0);
					}
				}
			}
			
		}
		
		Destroy (gameObject);
	}
	
	public void OnDestroy ()
	{

	}

	protected enum MissileState
	{
		TRACKING,
		NOT_TRACKING
	};
}
