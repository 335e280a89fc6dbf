/*
 * Shows escalating damage. Each hit can push the rigidbody away from the blast, then spawns the
 * next effect prefab at the damage location.
 */
using UnityEngine;

public class DamageModel : MonoBehaviour
{

	public GameObject DamageLocation;
	public GameObject[] effects;
	public bool repeatLastEffect;
	protected int currentDamageindex = -1;
	public bool doForceOnDamage;
	public float forceOnDamageMagnitude = 1000;

	public void IncrementDamage (Vector3 explosionPosition, float damageForce)
	{
		if (doForceOnDamage && rigidbody != null) {
			Debug.Log (rigidbody);
			rigidbody.AddExplosionForce (forceOnDamageMagnitude, explosionPosition, 10000, 2);
		}
		
		if (effects.Length == 0)
			return;
			
		// With three effects, hits show 0, 1, 2, and later hits repeat 2 only if repeatLastEffect
		// is set.
		if (currentDamageindex < effects.Length - 1) {
			currentDamageindex++;
			DoDamageTransition (currentDamageindex);
		} else if (repeatLastEffect)
			DoDamageTransition (effects.Length - 1);
		
	}
	
	virtual public void DoDamageTransition (int currentDamageIndex)
	{
		GameObject effect = (GameObject)Instantiate (effects[currentDamageIndex], DamageLocation.transform.position, DamageLocation.transform.rotation);
		// Parenting keeps the effect moving with the damage location.
		effect.transform.parent = DamageLocation.transform;
	}
}
