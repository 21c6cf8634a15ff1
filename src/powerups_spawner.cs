/*
 * Periodically spawns one of four helicopter bonus prefabs just outside the left or right border,
 * one unit below the top. Each spawn is parented to this object, gets a trigger collider and flies
 * inward and downward. A static counter records how many were spawned.
 */
using UnityEngine;

public class powerups_spawner : MonoBehaviour 
{
	public static int was_spawned = 0;
	private Transform parent_trans;

	public powerups_movement Heli1_prefab;
	public powerups_movement Heli2_prefab;
	public powerups_movement Heli3_prefab;
	public powerups_movement Heli4_prefab;
	private powerups_movement Heli_instance;
	private powerups_movement Heli_prefab;

	private Vector2 left_position;
	private Vector2 right_position;
	
	private int left_or_right;
	private int choose_heli;
	
	/// <summary>
	/// First spawn comes after this many seconds; later waits are re-rolled.
	/// </summary>
	public float SpawnTimer = 120;


	private Quaternion zero_rotation;

	void Start()
	{		
		// Identity rotation.
		zero_rotation.x = 0.0f;
		zero_rotation.y = 0.0f;
		zero_rotation.z = 0.0f;
		zero_rotation.w = 1.0f;
		
		// Computed once in Start: 2 units outside the side borders and 1 unit below the top.
		left_position.x = STATIC_ATTR.left_border_position.x-2.0f;
		left_position.y = STATIC_ATTR.top_border_position.y - 1.0f;
		right_position.x = STATIC_ATTR.right_border_position.x+2.0f;
		right_position.y = left_position.y;
		
		parent_trans = gameObject.GetComponent<Transform>();
	}

	void Update()
	{
		if(SpawnTimer > 0){
			SpawnTimer-=Time.deltaTime;
		}
		else
		{
			// The integer overload excludes the upper bound, so waits are whole seconds from 120
			// to 240.
			SpawnTimer = Random.Range(120,241);

			
			// 401 values split 100/100/100/101, so the fourth prefab is very slightly more likely.
			choose_heli = Random.Range(0,401);
			if(choose_heli < 100)
			{
				Heli_prefab = Heli1_prefab;
			}
			else if(choose_heli < 200)
			{
				Heli_prefab = Heli2_prefab;
			}
			else if(choose_heli < 300)
			{
				Heli_prefab = Heli3_prefab;
			}
			else
			{
				Heli_prefab = Heli4_prefab;
			}
			
			// Values 0 to 50 are 51 of 100, so the left side gets 51%.
			left_or_right = Random.Range(0,100);
			if(left_or_right <= 50){
				Heli_instance = Heli_prefab.Spawn(left_position,zero_rotation);
				Heli_instance.transform.SetParent(parent_trans);
				// The trigger lets it pass in from off screen; powerups_movement turns it solid
				// after its 2-second timer.
				Heli_instance.coll.isTrigger = true;
				Heli_instance.rigid.velocity = Vector2.right*3.0f + Vector2.down*1.4f;
			}
			else{
				Heli_instance = Heli_prefab.Spawn(right_position,zero_rotation);
				Heli_instance.transform.SetParent(parent_trans);
				Heli_instance.rigid.velocity = Vector2.left*3.0f + Vector2.down*1.4f;
				Heli_instance.coll.isTrigger = true;
			}
			
			was_spawned++;
		}
	}
}
