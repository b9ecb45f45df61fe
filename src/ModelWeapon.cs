using UnityEngine;

// On the first child of a Bridge unit model: the weapon shown in the unit's hands and its grips.
// Bridge_Manager.UnitInfoWeaponUISetting fills it and WeaponReset clears it.
public class ModelWeapon : MonoBehaviour {

	public GameObject WeaponObject;
	public Transform WeaponLeft;
	public Transform WeaponRight;
	public Transform WeaponPosition;
}
