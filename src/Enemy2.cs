/*
 * Drives a wandering animal. Whenever its think timer expires, Update picks a random point on a
 * 0–1000 XZ square and a random animation, then idles, walks, runs or only turns according to that
 * animation's name. Every 0.1 s FixedUpdate checks the player's distance: a lion meeting a player
 * on foot chases or strikes, while other animals, or a lion facing a car, flee toward a random
 * point. A killing hit turns the body into a loose trigger, and touching it pays a reward and
 * deactivates the object. Resurrection restores the body at a far spawn point.
 */
using UnityEngine;
using System.Collections;

public class Enemy2 : MonoBehaviour
{
	public float walkSpeed=3;
	public float runSpeed=5;
	public Animal animal;
	public Transform Myself;
	private int minWorldX = 0;
	private int minWorldZ = 0;
	public float timethinkShootPanic=10;
	public float timethinkClosePanic=6;
	public Vector3 targetPosition;
	public float timethink;
	public int hp = 100;
	public AudioClip[] hitsound;
	private string currentAnimation;
	public int maxRange=20;
	public int attackRange;
	private int maxWorldX = 1000;
	private int maxWorldZ = 1000;
	private GameObject player;
	private Transform myTransform;
	private Transform playerTransform;
	/// <summary>
	/// Counts down so that FixedUpdate measures the player's distance only once per 0.1 s.
	/// </summary>
	private float timeToCalcDistance = 0.1f;
	/// <summary>
	/// Squared once in Start so distance checks can skip the square root; a maxRange of 20 compares
	/// against 400.
	/// </summary>
	private float sqrMaxRange;
	private float sqrAttackRange;
	/// <summary>
	/// Idle animations make the body kinematic only after Start waits this long; before that, the
	/// body stays simulated.
	/// </summary>
	private WaitForSeconds delay = new WaitForSeconds(5);
	private string playerTag = "PlayerFPS";
	private bool panic = false;
	private bool attack = false;
	private bool closerAttack=false;
	private Rigidbody rb;
	private bool started = false;
	private Vector3 targetPositionVector3;
	private Vector3 heading;
	public string[] anims;
	public string idle1AnimName;
	public string idle2AnimName;
	public string walkAnimName;
	public string runAnimName;
	public string attackAnimName;
	public string deathAnimName= "death";
	public int moneyAward=10000;
	private bool getAnimal=false;
	public CapsuleCollider body;
	
	void Awake()
	{
		myTransform = transform;
		rb = GetComponent<Rigidbody>();
	}
	
	IEnumerator Start()
	{
		player = GameController2.Instance.playerFirstPerson;
		playerTransform = player.transform;
		sqrMaxRange = maxRange * maxRange;
		sqrAttackRange = attackRange * attackRange;
		yield return delay;
		started = true;
	}
	
	void Update()
	{
		if (hp <= 0)
		{
			return;
		}
		
		if (Time.timeScale < 0.01f)
		{
			return;
		}
		
		// When the timer expires, picks a new target, a 2.1–10 s timer and a random animation, and
		// clears panic so Panic can fire again.
		if(timethink <= 0)
		{
			targetPositionVector3.x = Random.Range(minWorldX, maxWorldX);
			targetPositionVector3.y = 50;
			targetPositionVector3.z = Random.Range(minWorldZ, maxWorldZ);
			targetPosition = targetPositionVector3;
			timethink = Random.Range(2.1f, 10);
			currentAnimation = anims[Random.Range(0, anims.Length)];
			Myself.GetComponent<Animation>().CrossFade(currentAnimation);
			panic = false;
		}
		else 
		{
			timethink -= Time.deltaTime;
		}
		
		// Replays the current clip once it stops, so non-looping clips repeat.
		if(!Myself.GetComponent<Animation>().isPlaying)
		{
			Myself.GetComponent<Animation>().CrossFade(currentAnimation);
		}
		
		if (currentAnimation.Equals(idle1AnimName))
		{
			if (started)
			{
				rb.isKinematic = true;
			}
			
			return;
		}
		else if (currentAnimation.Equals(idle2AnimName))
		{
			if (started)
			{
				rb.isKinematic = true;
			}
			
			return;
		}
		
		// Attack and any other animation that is not walk or run still turns toward the target but
		// does not move.
		rb.isKinematic = false;
		
		// Sets the target height to the animal's own, discarding the 50, so turning and movement
		// stay level.
		targetPosition.y = myTransform.position.y;
		Quaternion rotation = Quaternion.LookRotation((targetPosition - myTransform.position).normalized);
		// Eases the turn: at 60 fps, each frame covers about 8% of the remaining angle.
		myTransform.rotation = Quaternion.Lerp(myTransform.rotation, rotation, Time.deltaTime * 5);
		if (currentAnimation.Equals(walkAnimName))
		{
			// MoveTowards never overshoots the target; a walkSpeed of 3 covers 3 units per second.
			myTransform.position = Vector3.MoveTowards(myTransform.position, targetPosition, Time.deltaTime * walkSpeed);
		}
		else if (currentAnimation.Equals(runAnimName))
		{
			myTransform.position = Vector3.MoveTowards(myTransform.position, targetPosition, Time.deltaTime * runSpeed);
		}
	}
	
	void FixedUpdate()
	{
		if (hp <= 0)
		{
			return;
		}
		
		if (!player)
		{
			return;
		}
		
		timeToCalcDistance -= Time.deltaTime;
		if (timeToCalcDistance > 0)
		{
			return;
		}
		
		timeToCalcDistance = 0.1f;

		heading = (myTransform.position - playerTransform.position);
		
		// Attack and CloserAttack reset timethink on every check, so the chase lasts while the
		// player stays in range; inside attackRange, PlayerDamaged fires about ten times a second.
		if (heading.sqrMagnitude < sqrMaxRange)
		{
			if (animal == Animal.lion && !GameController2.Instance.playerInCar)
			{
				if (heading.sqrMagnitude <= sqrAttackRange)
				{
					CloserAttack(timethinkClosePanic);
				}
				else 
				{
					Attack(timethinkClosePanic);
				}
			}
			else
			{
				Panic(timethinkClosePanic);
			}
		}	 
	}
	
	/// <summary>
	/// The killing hit leaves a wider, damped, unconstrained trigger that the player can walk into;
	/// later hits are ignored.
	/// </summary>
	public void ApplyDamage(int damage, Vector3 velosity)
	{
		if (hp <= 0)
		{
			return;
		}
		
		hp -= damage;
		if(hp <= 0)
		{
			Myself.GetComponent<Animation>().CrossFade(deathAnimName);
			rb.isKinematic = false;
			body.isTrigger = true;
			body.radius *= 1.5f;
			rb.drag = 10;
			rb.constraints = RigidbodyConstraints.None;
		}
	}
	
	void Shoot()
	{
		if (hp <= 0)
		{
			return;
		}
		
		Panic(timethinkShootPanic);
	}
	
	/// <summary>
	/// Repeated calls keep the first chosen destination until timethink expires or Resurrection
	/// clears panic.
	/// </summary>
	void Panic(float _timethink)
	{
		if (!panic)
		{
			panic = true;
			
			targetPositionVector3.x = Random.Range(minWorldX, maxWorldX);
			targetPositionVector3.y = 50;
			targetPositionVector3.z = Random.Range(minWorldZ, maxWorldZ);
			targetPosition = targetPositionVector3;
			timethink = _timethink;
			currentAnimation = runAnimName;
			Myself.GetComponent<Animation>().CrossFade(currentAnimation);
		}
	}
	
	void Attack(float _timethink)
	{
		targetPosition = playerTransform.position;
		timethink = _timethink;
		currentAnimation = runAnimName;
		Myself.GetComponent<Animation>().CrossFade(currentAnimation);
	}
	
	void CloserAttack(float _timethink)
	{
		targetPosition =  playerTransform.position;
		timethink = _timethink;
		currentAnimation = attackAnimName;
		Myself.GetComponent<Animation>().CrossFade(currentAnimation);
		GameController2.Instance.PlayerDamaged();
	}
	
	/// <summary>
	/// Collects only a dead animal touched by the PlayerFPS-tagged object, and only once per life,
	/// since getAnimal is cleared in Resurrection.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag(playerTag) && !getAnimal && hp <= 0)
		{
			getAnimal = true;
			GetAnimal();
		}
	}
	
	/// <summary>
	/// Pays the reward, passes this object to the spawn points' Resurrection handler, records the
	/// kill and deactivates the object.
	/// </summary>
	public void GetAnimal()
	{
		GameController2.Instance.PlayerReward(moneyAward);
		GameController2.Instance.animalSpawnPoints.SendMessage("Resurrection", gameObject);
		GameController2.Instance.stats.Kill(animal);
		if(GetComponent<EnemyIcon>())
			GetComponent<EnemyIcon>().OnDead();
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Resets hp to 100 and undoes each death change; the radius division expects the widening done
	/// by a preceding death.
	/// </summary>
	public void Resurrection()
	{
		getAnimal = false;
		Vector3 pos = GameController2.Instance.animalSpawnPoints.GetFarSpawnPoint(playerTransform);
		transform.position = pos;
		hp = 100;
		rb.isKinematic = false;
		body.isTrigger = false;
		body.radius /= 1.5f;
		rb.drag = 1;
		rb.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		currentAnimation = anims[Random.Range(0, anims.Length)];
		Myself.GetComponent<Animation>().CrossFade(currentAnimation);
		if(GetComponent<EnemyIcon>())
			GetComponent<EnemyIcon>().enabled = true;
		panic = false;
		attack = false;
	}
}
