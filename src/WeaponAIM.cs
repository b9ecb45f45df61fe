using UnityEngine;

/// <summary>
/// Holds a unit's weapon models and their grips for Player_Unit and the weapons. While the unit
/// aims (and is not throwing), the held weapon turns to AimTarget.
/// </summary>
public class WeaponAIM : MonoBehaviour
{
	public GameObject SubWeaponObject = null;
	public GameObject MainWeaponObject = null;
	public Transform SubWeaponLeft = null;
	public Transform SubWeaponRight = null;
	public Transform MainWeaponLeft = null;
	public Transform MainWeaponRight = null;
	// D: 대기 자세, S: 조준 자세, E: 반동(TweenPosition)
	public Transform SubWeaponDPosition = null;
	public Transform SubWeaponSPosition = null;
	public Transform SubWeaponEPosition = null;
	public Transform MainWeaponDPosition = null;
	public Transform MainWeaponSPosition = null;
	public Transform MainWeaponEPosition = null;
	public bool SubWeaponHold = false;
	public bool MainWeaponHold = false;
	public bool IsAiming = false;
	public bool Throw = false;
	public Vector3 AimTarget;

	void LateUpdate()
	{
		GameObject Held = MainWeaponHold ? MainWeaponObject : SubWeaponObject;
		if(IsAiming && !Throw && Held != null)
		{
			Held.transform.LookAt(new Vector3(AimTarget.x, Held.transform.position.y, AimTarget.z));
		}
	}
}
