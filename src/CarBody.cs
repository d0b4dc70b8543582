/*
 * Breaks a vehicle apart as it takes damage and blows it apart when it is destroyed. InitInfo must
 * run first: it caches the car's Rigidbody, which RigidbodyForce reads for every launched piece,
 * and divides HP into equal damage periods per breakable part, per diamond break step (type "2")
 * or per passenger plus one (type "3"); type "1" instead spawns ten hidden diamonds. UpdateInfo
 * adds up incoming damage and, for each full period crossed, detaches the next part, diamond batch
 * or passenger. Explosion throws off wheels, bodies, weapons, diamonds and characters at once,
 * then launches the main body.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class CarBody : MonoBehaviour
{
	public List<GameObject> Bodys;

	public List<GameObject> BreakableStuffs;

	public List<GameObject> Wheels;

	/// <summary>
	/// Maintained through AddWeapons and RemoveWeapons; Explosion disables each helper and launches
	/// its WeaponObj.
	/// </summary>
	public List<WeaponHelper> Weapons = new List<WeaponHelper>();

	private GameObject DiamondLights;

	private Rigidbody mRigidBody;

	private float HP;

	private string VehicleType = string.Empty;

	/// <summary>
	/// Damage that detaches one BreakableStuffs entry; loseHPNormal holds damage not yet spent on a
	/// break.
	/// </summary>
	private float peroidHPNormal;

	private float loseHPNormal;

	/// <summary>
	/// Remaining diamond break steps; UpdateInfo subtracts whole step counts, so it can drop below
	/// zero.
	/// </summary>
	private int DiamondBreakCount;

	private float peroidHPDiamond;

	private float loseHPDiamond;

	/// <summary>
	/// Diamonds per break step by integer division, e.g. 10 diamonds over 3 steps gives 3, leaving
	/// a remainder of 1.
	/// </summary>
	private int BreakDiamondCountOnce;

	private int DiamondCarAward;

	private List<GameObject> BreakableDiamonds = new List<GameObject>();

	private float peroidHPCharactor;

	private float loseHPCharactor;

	/// <summary>
	/// Multiplies each ejected character's local scale in ExplosionCharacter.
	/// </summary>
	private float CharacterFlyOutScale = 1f;

	public void InitInfo(float Hp, string vehicleType, int breakCount, float cfos)
	{
		mRigidBody = GetComponent<Rigidbody>();
		HP = Hp;
		VehicleType = vehicleType;
		// Float division, so an empty BreakableStuffs list gives infinity for positive HP and
		// UpdateInfo never breaks a body part.
		peroidHPNormal = HP / BreakableStuffs.Count;
		switch (VehicleType)
		{
		case "2":
			// With breakCount of zero or less the diamond fields stay zero, and UpdateInfo's
			// DiamondBreakCount check skips diamond breaking.
			if (breakCount > 0)
			{
				DiamondCarAward = (int)GlobalTemplate.Tem("DiamondCarAward").value;
				DiamondBreakCount = breakCount;
				peroidHPDiamond = HP / DiamondBreakCount;
				InitDiamonds();
				BreakDiamondCountOnce = BreakableDiamonds.Count / DiamondBreakCount;
			}
			break;
		case "1":
			AddDiamonds();
			break;
		case "3":
		{
			Car car = GetComponent<Car>();
			// The extra period means the last one passes with no passenger left; e.g. HP 90 with 2
			// passengers gives 30, so passengers leave at 30 and 60 damage.
			peroidHPCharactor = HP / (car.mPassengers.Count + 1);
			break;
		}
		}
		CharacterFlyOutScale = cfos;
	}

	private void BreakBodysByLoseHp()
	{
		if (BreakableStuffs.Count > 0)
		{
			// Always takes the head and removes it, so parts break in list order.
			GameObject stuff = BreakableStuffs[0];
			stuff.AddComponent<Rigidbody>();
			stuff.AddComponent<BoxCollider>();
			Transform smoke = GameManager.getInstance().PlayITOEffect("SmokeDarkSoftTrail", stuff.transform.parent, 0f);
			smoke.position = stuff.transform.position;
			Vector3 localScale = stuff.transform.localScale;
			localScale *= 1f;
			stuff.transform.localScale = localScale;
			stuff.transform.parent = GameManager.getInstance().RootParent3D;
			// Sideways push grows with the part's x offset from the car plus up to 2 units of
			// noise, times 3.
			RigidbodyForce(force: new Vector3((stuff.transform.position.x - base.transform.position.x + Random.Range(-1f, 1f) * 2f) * 3f, 13f, 7f), r: stuff.GetComponent<Rigidbody>(), point: new Vector3(0f, 0.3f, -1.5f));
			BreakableStuffs.Remove(stuff);
		}
	}

	private void AddDiamonds()
	{
		int diamondCount = 10;
		BreakableDiamonds.Clear();
		GameObject diamond = null;
		for (int i = 0; i < diamondCount; i++)
		{
			// Scattered within 3 local units of the car and hidden until ExplosionDiamonds shows
			// them.
			diamond = YHUtils.Instantiate("Entities/MapElement/Diamond/Diamonds", base.gameObject.transform);
			diamond.transform.localPosition = new Vector3(Random.Range(-3f, 3f), 0f, Random.Range(-3f, 3f));
			diamond.transform.localEulerAngles = Vector3.one * Random.Range(0f, 360f);
			diamond.transform.localScale = Vector3.one * 1.5f;
			diamond.SetActive(false);
			BreakableDiamonds.Add(diamond);
		}
	}

	private void ExplosionDiamonds()
	{
		// The count is taken up front because each pass removes index 0 from the list.
		int count = BreakableDiamonds.Count;
		// The host's transform is the target FlyDiamond pulls the diamonds toward.
		Transform parent = GameManager.getInstance().GetGameWorld().GetHost().transform;
		Vector3 force = Vector3.zero;
		for (int i = 0; i < count; i++)
		{
			GameObject diamond = BreakableDiamonds[0];
			diamond.SetActive(true);
			Rigidbody rigidbody = diamond.AddComponent<Rigidbody>();
			diamond.AddComponent<BoxCollider>();
			Vector3 localScale = diamond.transform.localScale;
			localScale *= 3f;
			diamond.transform.localScale = localScale;
			diamond.transform.parent = GameManager.getInstance().RootParent3D;
			force.x = diamond.transform.position.x - base.transform.position.x + Random.Range(-3f, 3f);
			force.y = 8f + Random.Range(-6f, 5f);
			force.z = 2f + Random.Range(2f, 5f);
			RigidbodyForce(rigidbody, force, new Vector3(0f, 0.3f, -1.5f));
			BreakableDiamonds.Remove(diamond);
			FlyDiamond(diamond, parent);
		}
	}

	private void InitDiamonds()
	{
		BreakableDiamonds.Clear();
		// Kept so Explosion can hide it.
		DiamondLights = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "DiamondLights");
		Transform diamonds = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "Diamonds").transform;
		foreach (Transform diamond in diamonds)
		{
			BreakableDiamonds.Add(diamond.gameObject);
		}
		SortDiamonds();
	}

	private void SortDiamonds()
	{
		// Highest y first, so diamonds break from the top down.
		BreakableDiamonds.Sort(delegate(GameObject m1, GameObject m2)
		{
			if (m1.transform.position.y > m2.transform.position.y)
			{
				return -1;
			}
			return (m1.transform.position.y < m2.transform.position.y) ? 1 : 0;
		});
	}

	private void BreakDiamondByLoseHp()
	{
		// Once DiamondBreakCount is zero or below, the call takes every remaining diamond; with 10
		// diamonds in 3 steps of 3, the third step sees 0 and takes the last 4.
		int breakCount = ((DiamondBreakCount > 0) ? BreakDiamondCountOnce : BreakableDiamonds.Count);
		Transform parent = GameManager.getInstance().GetGameWorld().GetHost().transform;
		Vector3 force = Vector3.zero;
		for (int i = 0; i < breakCount; i++)
		{
			GameObject diamond = BreakableDiamonds[0];
			Rigidbody rigidbody = diamond.AddComponent<Rigidbody>();
			diamond.AddComponent<BoxCollider>();
			Vector3 localScale = diamond.transform.localScale;
			localScale *= 3f;
			diamond.transform.localScale = localScale;
			diamond.transform.parent = GameManager.getInstance().RootParent3D;
			force.x = diamond.transform.position.x - base.transform.position.x + Random.Range(-3f, 3f);
			force.y = 8f + Random.Range(-6f, 5f);
			force.z = 2f + Random.Range(2f, 5f);
			RigidbodyForce(rigidbody, force, new Vector3(0f, 0.3f, -1.5f));
			BreakableDiamonds.Remove(diamond);
			FlyDiamond(diamond, parent);
		}
	}

	private void BreakPassengersByLoseHp()
	{
		Car car = GetComponent<Car>();
		if (car.mPassengers.Count > 0)
		{
			GameObject passenger = car.mPassengers[0];
			ExplosionCharacter(passenger);
			car.mPassengers.Remove(passenger);
		}
	}

	/// <summary>
	/// h is damage taken since the last call; each track carries its leftover damage forward.
	/// </summary>
	public void UpdateInfo(float h)
	{
		loseHPNormal += h;
		if (loseHPNormal >= peroidHPNormal)
		{
			// E.g. a period of 25 and 60 accumulated gives 2 breaks and leaves 10.
			int breaks = (int)(loseHPNormal / peroidHPNormal);
			loseHPNormal -= peroidHPNormal * breaks;
			for (int i = 0; i < breaks; i++)
			{
				BreakBodysByLoseHp();
			}
		}
		switch (VehicleType)
		{
		case "2":
		{
			loseHPDiamond += h;
			if (!(loseHPDiamond >= peroidHPDiamond) || DiamondBreakCount <= 0)
			{
				break;
			}
			int diamondBreaks = (int)(loseHPDiamond / peroidHPDiamond);
			loseHPDiamond -= peroidHPDiamond * diamondBreaks;
			// Award is capped at the steps that remain, e.g. 1 step left and 2 crossed pays one
			// award.
			int awardedBreaks = ((DiamondBreakCount >= diamondBreaks) ? diamondBreaks : DiamondBreakCount);
			// Decremented before the loop so the call on the final step sees zero or less and
			// takes the leftover diamonds.
			DiamondBreakCount -= diamondBreaks;
			GameManager.getInstance().GainDiamondCount += DiamondCarAward * awardedBreaks;
			for (int k = 0; k < diamondBreaks; k++)
			{
				BreakDiamondByLoseHp();
			}
			break;
		}
		case "3":
		{
			loseHPCharactor += h;
			if (!(loseHPCharactor >= peroidHPCharactor))
			{
				break;
			}
			int passengerBreaks = (int)(loseHPCharactor / peroidHPCharactor);
			loseHPCharactor -= peroidHPCharactor * passengerBreaks;
			for (int j = 0; j < passengerBreaks; j++)
			{
				BreakPassengersByLoseHp();
			}
			break;
		}
		}
	}

	public void AddWeapons(WeaponHelper helper)
	{
		Weapons.Add(helper);
	}

	public void RemoveWeapons(WeaponHelper helper)
	{
		if (Weapons.Contains(helper))
		{
			Weapons.Remove(helper);
		}
	}

	/// <summary>
	/// After about 1.5 to 2 seconds the diamond scales to 3 while drifting toward the target, then
	/// is destroyed halfway through that scale time, before the tween finishes.
	/// </summary>
	private void FlyDiamond(GameObject diamond, Transform target)
	{
		float delay = 1.75f + Random.Range(-0.25f, 0.25f);
		float scaleDuration = 0.75f + Random.Range(-0.1f, 0.1f);
		Vector3 offset = new Vector3(0f, 1.5f, 4f);
		DOTween.Sequence().AppendInterval(delay).AppendCallback(delegate
		{
			diamond.transform.DOScale(Vector3.one * 3f, scaleDuration).OnUpdate(delegate
			{
				// Each update closes 8 × deltaTime of the remaining gap to a point 1.5 above and 4
				// ahead of the target in world axes.
				diamond.transform.position += (target.transform.position + offset - diamond.transform.position) * Time.deltaTime * 8f;
			});
		})
			.AppendInterval(scaleDuration / 2f)
			.AppendCallback(delegate
			{
				SampleSound2D.PlayEffect("9038");
				Object.Destroy(diamond);
			});
	}

	/// <summary>
	/// Driving components are disabled first so they stop acting on the car's Rigidbody before the
	/// launch forces apply.
	/// </summary>
	public void Explosion()
	{
		GetComponent<SuspensionSportcar>().enabled = false;
		GetComponent<Car>().enabled = false;
		GetComponent<CenterOfMassRuntimeChanger>().enabled = false;
		if (DiamondLights)
		{
			DiamondLights.SetActive(false);
		}
		for (int i = 0; i < 3; i++)
		{
			Transform screw = GameManager.getInstance().PlayITOEffect("screw", base.transform, 2f);
			screw.position = base.transform.position;
		}
		SampleSound2D.PlayEffect("9020");
		foreach (GameObject wheel in Wheels)
		{
			ExplosionWheel(wheel);
		}
		foreach (GameObject body in Bodys)
		{
			Explosion(body, new Vector3(body.transform.position.x - base.transform.position.x + Random.Range(-1f, 1f) * 2f, 13f, 7f), new Vector3(0f, 0.3f, -1.5f));
		}
		foreach (WeaponHelper weapon in Weapons)
		{
			weapon.DisabledHelper();
			// Weapons get a stronger sideways factor of 5 and a force point much further back than
			// other parts.
			Explosion(weapon.WeaponObj, new Vector3((weapon.WeaponObj.transform.position.x - base.transform.position.x) * 5f, 15f, 15f), new Vector3(0f, 7.5f, -30f));
		}
		if (VehicleType == "1")
		{
			ExplosionDiamonds();
		}
		Car car = GetComponent<Car>();
		foreach (GameObject character in car.mCharacters)
		{
			ExplosionCharacter(character);
		}
		foreach (GameObject passenger in car.mPassengers)
		{
			ExplosionCharacter(passenger);
		}
		ExplosionMainBody();
	}

	private void ExplosionMainBody()
	{
		// Assigning replaces any earlier constraints, leaving only Y rotation frozen so the body
		// can flip and roll.
		mRigidBody.constraints = RigidbodyConstraints.FreezeRotationY;
		Vector3 force = new Vector3(0f, 18f, 13f);
		Vector3 point = new Vector3(0f, 0f, -1.5f);
		RigidbodyForce(mRigidBody, force, point);
	}

	private void Explosion(GameObject part, Vector3 force, Vector3 point)
	{
		part.transform.parent = GameManager.getInstance().RootParent3D;
		part.AddComponent<BoxCollider>();
		Rigidbody r = part.AddComponent<Rigidbody>();
		RigidbodyForce(r, force, point);
		Transform effect = GameManager.getInstance().PlayITOEffect("baozha02", part.transform, 2f);
		effect.localPosition = Vector3.zero;
	}

	private void ExplosionWheel(GameObject wheel)
	{
		wheel.transform.parent = GameManager.getInstance().RootParent3D;
		wheel.gameObject.AddComponent<BoxCollider>();
		Rigidbody r = wheel.AddComponent<Rigidbody>();
		RigidbodyForce(r, new Vector3((wheel.transform.position.x - base.transform.position.x) * 3f, 13f, 7f) * Random.Range(0.5f, 1f), new Vector3(0f, 0.3f, -1.5f));
	}

	private void ExplosionCharacter(GameObject character)
	{
		// Turns the character's ragdoll bones into simulated, colliding bodies.
		Rigidbody[] rigidbodies = character.transform.GetComponentsInChildren<Rigidbody>();
		foreach (Rigidbody body in rigidbodies)
		{
			body.isKinematic = false;
			body.GetComponent<Collider>().enabled = true;
			body.interpolation = RigidbodyInterpolation.Interpolate;
		}
		character.transform.parent = GameManager.getInstance().RootParent3D;
		character.transform.localScale *= CharacterFlyOutScale;
		Animator animator = character.GetComponent<Animator>();
		// The Animator is switched off so it no longer drives the ragdoll bones.
		animator.enabled = false;
		GameObject pelvis = YHUtils.FindGameObjectByNameInAllChildren(character, "Bip001 Pelvis");
		Rigidbody pelvisBody = pelvis.GetComponent<Rigidbody>();
		// The push is applied at the pelvis bone so the whole ragdoll is dragged along.
		RigidbodyForce(pelvisBody, new Vector3(Random.Range(-5f, 5f), 25f, 30f), new Vector3(0f, 13f, -50f));
	}

	private void RigidbodyForce(Rigidbody r, Vector3 force, Vector3 point)
	{
		// Each launched piece inherits 1.3 times the car's velocity, then gets a VelocityChange
		// impulse, which ignores mass, at a point given in RootParent3D local space and moved to
		// world space; an off-centre point adds spin.
		r.gameObject.layer = LayerMask.NameToLayer("ExplosionStuffs");
		r.drag = 0.3f;
		r.mass = 200f;
		r.interpolation = RigidbodyInterpolation.Interpolate;
		r.velocity = mRigidBody.velocity * 1.3f;
		r.AddForceAtPosition(force, GameManager.getInstance().RootParent3D.localToWorldMatrix.MultiplyPoint(point), ForceMode.VelocityChange);
	}

	/// <summary>
	/// Detaches go to the scene root with a new collider of type T and a Rigidbody given the
	/// velocity directly, with no impulse; a null or destroyed object is skipped.
	/// </summary>
	public void FlyOut<T>(GameObject go, Vector3 velocity) where T : Collider
	{
		if (go)
		{
			go.transform.parent = null;
			go.AddComponent<T>();
			Rigidbody rigidbody = go.AddComponent<Rigidbody>();
			rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
			rigidbody.mass = 10f;
			rigidbody.drag = 0.3f;
			rigidbody.velocity = velocity;
		}
	}

	/// <summary>
	/// Parts already detached by damage were removed from BreakableStuffs and survive this; the
	/// lists are not cleared.
	/// </summary>
	public void RemoveCarBodys()
	{
		foreach (GameObject body in Bodys)
		{
			Object.Destroy(body);
		}
		foreach (GameObject breakableStuff in BreakableStuffs)
		{
			Object.Destroy(breakableStuff);
		}
		foreach (GameObject wheel in Wheels)
		{
			Object.Destroy(wheel);
		}
	}
}
