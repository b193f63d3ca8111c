/*
 * Drives one fighter's Rigidbody2D and the weapon it holds. Start caches the body and the child
 * named bashEffect. For a non-bot, Start also hides the release button and applies the saved skin
 * and upgrade levels to the parent's Stats. Nothing moves until StartFight sets startFight.
 * FixedUpdate then runs the stun countdown, feeds joystick input to MovePlayer for a non-bot, and
 * clamps the velocity on each axis. SetWeapon and ReleaseWeapon keep the weapon reference and show
 * or hide the release button in step with it.
 */
using UnityEngine;

public class Controll : MonoBehaviour
{
	public float limitVelocity;

	public float speed;

	public GameObject weapon;

	public float stun;

	/// <summary>
	/// 1 after a fixed step with stick input, and 0 once the first idle step has run, so the idle
	/// branch damps and lightens the body once per let-go rather than on every step.
	/// </summary>
	private int massLow;

	private Rigidbody2D rb2D;

	private GameObject bashEffect;

	public bool startFight;

	public bool bot;

	private GameObject ButtonReleaseWeap;

	private void SetCharStats()
	{
		// Each saved upgrade level is scaled: level 3 of maxHp adds 30 hp, level 2 of stunLess
		// takes 0.06 off stunResist, and level 4 of speed adds 8.
		transform.parent.GetComponent<Stats>().hp += PlayerPrefs.GetInt("maxHp") * 10;
		transform.parent.GetComponent<Stats>().SetHpMax();
		transform.parent.GetComponent<Stats>().stunResist -= PlayerPrefs.GetInt("stunLess") * 0.03f;
		speed += PlayerPrefs.GetInt("speed") * 2;
		transform.parent.GetComponent<Stats>().chanceRevive = PlayerPrefs.GetInt("chanceRevive");
		transform.parent.GetComponent<Stats>().regenHp = PlayerPrefs.GetInt("regenHp");
	}

	private void Start()
	{
		// A value of 0 counts as unset, and 999 leaves the clamp in FixedUpdate with almost
		// nothing to do.
		if (limitVelocity == 0f)
		{
			limitVelocity = 999f;
		}
		rb2D = GetComponent<Rigidbody2D>();
		foreach (Transform item in transform)
		{
			if (item.name == "bashEffect")
			{
				bashEffect = item.gameObject;
			}
		}
		if (!bot)
		{
			// The button is found by name and used without a check, so a non-bot needs it in the
			// scene.
			ButtonReleaseWeap = GameObject.Find("ButtonReleaseWeap");
			ButtonReleaseWeap.SetActive(false);
			SetSkin(PlayerPrefs.GetInt("curSkin"));
		}
		if (!bot)
		{
			SetCharStats();
		}
	}

	public void StartFight()
	{
		startFight = true;
	}

	public void SetSkin(int skin)
	{
		// skin indexes parallel arrays on the collector and must be in range for every one of
		// them. hp is added rather than set, so each call adds the bonus again.
		SkinCollector skinCollector = GameObject.Find("_SkinCollector").GetComponent<SkinCollector>();
		transform.parent.GetComponent<Stats>().hp += skinCollector.hpBonus[skin];
		transform.parent.GetComponent<Stats>().SetHpMax();
		GetComponent<SpriteRenderer>().sprite = skinCollector.body[skin];
		foreach (Transform part in transform.parent)
		{
			if (part.name == "FOOT")
			{
				foreach (Transform child in part)
				{
					child.GetComponent<SpriteRenderer>().sprite = skinCollector.leg[skin];
				}
			}
			if (part.name == "HAND")
			{
				foreach (Transform child in part)
				{
					child.GetComponent<SpriteRenderer>().sprite = skinCollector.hand[skin];
				}
			}
			if (part.name == "HEAD")
			{
				foreach (Transform child in part)
				{
					child.GetComponent<SpriteRenderer>().sprite = skinCollector.head[skin];
				}
			}
		}
	}

	public void SetWeapon(GameObject newWeapon)
	{
		weapon = newWeapon;
		if (!bot)
		{
			ButtonReleaseWeap.SetActive(true);
		}
	}

	public void ReleaseWeapon()
	{
		// Does nothing without a weapon. Otherwise it disables the joint, clears the weapon's
		// player and adds OnWeapon. In scene 2 at tutorial step 99, it moves the tutorial to step
		// 3 and sets the weapon as its own player.
		if (weapon)
		{
			weapon.GetComponent<DistanceJoint2D>().enabled = false;
			weapon.GetComponent<WeaponMain>().player = null;
			weapon.AddComponent<OnWeapon>();
			if (Application.loadedLevelName == "2" && Camera.main.GetComponent<TUTORIAL2>().step == 99)
			{
				Camera.main.GetComponent<TUTORIAL2>().step = 3;
				weapon.GetComponent<WeaponMain>().player = weapon;
			}
			weapon = null;
			if (!bot)
			{
				ButtonReleaseWeap.SetActive(false);
			}
		}
	}

	private void FixedUpdate()
	{
		if (!startFight)
		{
			return;
		}
		// The effect is switched on while more than 0.5 s of stun remains and switched off only
		// once stun drops below zero. Between those points it keeps its current state.
		if (stun >= 0f)
		{
			stun -= Time.fixedDeltaTime;
			if (stun > 0.5f)
			{
				bashEffect.SetActive(true);
			}
		}
		else
		{
			bashEffect.SetActive(false);
		}
		if (!bot)
		{
			if (Input.GetMouseButton(1))
			{
				ReleaseWeapon();
			}
			if (CnControls.CnInputManager.GetAxis("Horizontal") != 0f || CnControls.CnInputManager.GetAxis("Vertical") != 0f)
			{
				MovePlayer(new Vector2(CnControls.CnInputManager.GetAxis("Horizontal"), CnControls.CnInputManager.GetAxis("Vertical")));
				rb2D.mass = 1f;
				massLow = 1;
			}
			else if (massLow == 1)
			{
				if (weapon)
				{
					weapon.GetComponent<Rigidbody2D>().velocity *= 0.63f;
					rb2D.velocity = weapon.GetComponent<Rigidbody2D>().velocity;
				}
				massLow = 0;
				rb2D.mass = 0.5f;
			}
		}
		Vector2 velocity = GetComponent<Rigidbody2D>().velocity;
		// Each axis is capped in turn, and the other axis is scaled by the same ratio so the
		// direction holds: a limit of 10 and velocity (20, 6) give (10, 3).
		if (velocity.x > limitVelocity)
		{
			float scale = limitVelocity / velocity.x;
			velocity = new Vector2(limitVelocity, velocity.y * scale);
		}
		if (velocity.x < -limitVelocity)
		{
			float scale = -limitVelocity / velocity.x;
			velocity = new Vector2(-limitVelocity, velocity.y * scale);
		}
		if (velocity.y > limitVelocity)
		{
			float scale = limitVelocity / velocity.y;
			velocity = new Vector2(velocity.x * scale, limitVelocity);
		}
		if (velocity.y < -limitVelocity)
		{
			float scale = -limitVelocity / velocity.y;
			velocity = new Vector2(velocity.x * scale, -limitVelocity);
		}
		GetComponent<Rigidbody2D>().velocity = velocity;
	}

	public void MovePlayer(Vector2 move)
	{
		if (stun < 0f)
		{
			// Velocity is set, not pushed: speed 50, a fixed step of 0.02 and full stick give 50 ×
			// 0.02 × 10 = 10 units per second. Input is ignored while stun is zero or above.
			rb2D.velocity = new Vector2(move.x * speed * Time.fixedDeltaTime * 10f, move.y * speed * Time.fixedDeltaTime * 10f);
		}
	}
}
