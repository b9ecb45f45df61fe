using UnityEngine;

/// <summary>
/// A unit's weapon (a plain object, built by Player_Unit.Start from an Equip entry). WeaponChange
/// puts it in the unit's hands; WeaponAttack is called every frame of an attack until it returns
/// true. The attack all weapons share: after CurrentAimtime one shot every BulletSpeed seconds, each
/// with the weapon's and the unit's damage and a critical roll, until Bullet shots are fired or the
/// magazine is empty; then the unit hides and the attack ends once the animator is in
/// "Base Layer.Hide". A weapon changes only the parts it overrides.
/// </summary>
public class Player_Weapon
{
	public string Index;				// 장비 인덱스
	public string Name;					// 장비 이름(선택된 언어)
	public int Magazine;				// 장전된 탄
	public int MaxMagazine;				// 최대 예비 탄
	public int RemainMaxMagazine;		// 남은 예비 탄
	public float CurrentAimtime;		// 첫 발까지의 조준 시간
	public float ReloadTime;			// 재장전 시간
	public float BulletSpeed;			// 발사 간격(초)
	public float MinAngle;				// 최소 탄 퍼짐 각도
	public float CurrentAngle;			// 탄 퍼짐 각도
	public int Distance;				// 사거리
	public int Damage;					// 데미지
	public BasicEffect[] Effect;
	public int Passive;

	public string FireOnSoundIndex;		// 발사음 인덱스
	public string FireStartSoundIndex;	// 발사 개시음 인덱스
	public string FireOffSoundIndex;	// 발사 종료음 인덱스
	public AudioSource SoundPlay;
	public SoundStatus FireOnSoundStatus;
	public SoundStatus FireStartSoundStatus;
	public SoundStatus FIreOffSoundStatus;

	public ParticleSystem[] Muzzle = new ParticleSystem[0];
	public float WeaponTimer = -10f;	// 0 미만이면 다음 공격의 첫 프레임
	public int FireBullet = 0;			// 이번 공격에서 쏜 탄 수
	public AnimatorStateInfo CurrentBaseState;

	public Player_Weapon()
	{}

	/// <summary>
	/// Takes the weapon's values from its Equip entry. MuzzlePath is the muzzle under the unit's
	/// spine, the weapon model's name first (for example "Rifle_01/BulletShoot").
	/// </summary>
	public Player_Weapon(Equip equip, Transform T, string MuzzlePath)
	{
		this.Muzzle = T.FindChild("Bip002/Bip002 Pelvis/Bip002 Spine/Bip002 Spine1/" + MuzzlePath).GetComponentsInChildren<ParticleSystem>();
		this.Index = equip.EquipIndex;
		this.MaxMagazine = this.RemainMaxMagazine = equip.EquipMaxMagazine;
		this.Magazine = equip.EquipMagazine;
		this.CurrentAimtime = equip.EquipCurrentAimtime;
		this.ReloadTime = equip.EquipReloadTime;
		this.BulletSpeed = equip.EquipBulletSpeed;
		this.MinAngle = equip.EquipMinAngle;
		this.CurrentAngle = equip.EquipCurrentAngle;
		this.Distance = equip.EquipDistance;
		this.Damage = equip.EquipDamage;
		this.Effect = equip.EquipBasicEffect;
		this.Passive = equip.Passive;

		this.FireOnSoundIndex = equip.FireOnSound;
		this.FireStartSoundIndex = equip.FireStartSound;
		this.FireOffSoundIndex = equip.FireEndSound;
	}

	/// <summary>
	/// False for a weapon without a magazine: it spends no ammo and an empty magazine does not end
	/// its attack.
	/// </summary>
	public virtual bool UsesAmmo
	{
		get { return true; }
	}

	/// <summary>
	/// The main-weapon form: the sub weapon is put away and this one is held. The return value is
	/// not used.
	/// </summary>
	public virtual bool WeaponChange(WeaponAIM AimScript)
	{
		AimScript.SubWeaponObject.SetActive(false);
		AimScript.MainWeaponObject.SetActive(true);
		AimScript.SubWeaponHold = false;
		AimScript.MainWeaponHold = true;
		return false;
	}

	public virtual bool WeaponAttack(WeaponAIM AimScript, Player_Unit PU, int Bullet, GameMng IngameMng)
	{
		if(WeaponTimer < 0)
		{
			WeaponTimer = 0;
			PU.anim.SetTrigger("OtherTrigger");
			PU.anim.SetBool("Attack", true);
			AimScript.IsAiming = true;
			if(this.SoundPlay == null)
			{
				this.SoundPlay = PU.anim.gameObject.GetComponent<AudioSource>();
				FireOnSoundStatus = Ingame_Sound_Manager.AudioInjection(FireOnSoundIndex);
			}
			AttackStart(AimScript, PU);
		}
		CurrentBaseState = PU.anim.GetCurrentAnimatorStateInfo(0);
		WeaponTimer += Time.deltaTime;

		// At most one shot a frame, the n-th one BulletSpeed × n after the aim time.
		if(FireBullet < Bullet && WeaponTimer >= CurrentAimtime + BulletSpeed * FireBullet)
		{
			Ingame_Sound_Manager.Audio_Play(this.SoundPlay, FireOnSoundStatus);
			if(FireBullet == 0)
			{
				Recoil(AimScript).PlayForward();
			}
			for(int i = 0; i < Muzzle.Length; i++)
			{
				Muzzle[i].Play();
			}

			// The item damage buff is spent by the first shot that reads it. Range(0,100) <= chance
			// crits, so a chance of 0 still crits one roll in a hundred.
			int ShotDamage = this.Damage + PU.DefaultDamage + PU.ItemDamageBuff + ExtraDamage(PU);
			PU.ItemDamageBuff = 0;
			if(Random.Range(0, 100) <= PU.DefaultCritical + PU.CriticalBuff)
			{
				ShotDamage *= 2;
			}
			Fire(PU, IngameMng, ShotDamage);

			// NoBulletBuff is the percent chance that a shot costs no ammo.
			if(UsesAmmo && PU.NoBulletBuff < Random.Range(1, 101))
			{
				Magazine--;
			}
			FireBullet++;
		}

		if(FireBullet >= Bullet || UsesAmmo && Magazine <= 0)
		{
			Recoil(AimScript).enabled = false;
			AimScript.IsAiming = false;
			PU.anim.SetBool("Attack", false);
			PU.anim.SetTrigger("TurnEndTrigger");

			if(CurrentBaseState.fullPathHash == Animator.StringToHash("Base Layer.Hide"))
			{
				AttackEnd(AimScript, PU);
				WeaponTimer = -10f;
				FireBullet = 0;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// One shot: a pooled bullet from the muzzle along Aim, carrying the damage, the unit's reward
	/// buffs and drop rate, the range and the shooter.
	/// </summary>
	protected virtual void Fire(Player_Unit PU, GameMng IngameMng, int ShotDamage)
	{
		Bullet_Script B = IngameMng.PlayerBulletPool.Player_UseBullet();
		B.transform.position = B.StartPosition = Muzzle[0].transform.position;
		B.transform.rotation = Aim(PU, IngameMng);
		B.Damage = ShotDamage;
		B.RewardGold = PU.GetGoldBuff;
		B.RewardParticle = PU.GetParticleBuff;
		B.ItemDrop = PU.ItemDrop;
		B.Distance = Distance;
		B.MotherObj = PU.anim.transform.root.gameObject;
		B.DamageCount = 1;
	}

	/// <summary>
	/// The unit's facing with a random spread centred on it (Spread degrees wide) and 0 to 4
	/// degrees of pitch.
	/// </summary>
	protected virtual Quaternion Aim(Player_Unit PU, GameMng IngameMng)
	{
		float Angle = Spread(PU);
		return PU.anim.transform.rotation * Quaternion.Euler(Random.Range(0, 5), Random.Range(0f, Angle) - Angle * 0.5f, 0);
	}

	/// <summary>The spread of a main weapon, widened by panic.</summary>
	protected virtual float Spread(Player_Unit PU)
	{
		return CurrentAngle + PU.MainWeaponAngleDebuff;
	}

	/// <summary>The tween that kicks the weapon back on the first shot.</summary>
	protected virtual TweenPosition Recoil(WeaponAIM AimScript)
	{
		return AimScript.MainWeaponEPosition.GetComponent<TweenPosition>();
	}

	protected virtual int ExtraDamage(Player_Unit PU)
	{
		return 0;
	}

	protected virtual void AttackStart(WeaponAIM AimScript, Player_Unit PU)
	{}

	protected virtual void AttackEnd(WeaponAIM AimScript, Player_Unit PU)
	{}
}
