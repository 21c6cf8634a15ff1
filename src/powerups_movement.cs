/*
 * Moves and handles a tappable bonus pickup. On enable it picks a random glyph sprite and rotation
 * and resets its timers. For 20 seconds it turns its velocity by a small random angle every 0.5 to
 * 2 seconds, and its collider turns from trigger to solid after 2 seconds. When life runs out, or
 * after a tap zeroes it, the pickup becomes a trigger, flies up at 25 units per second and is
 * recycled above the top border. A tap rolls a reward, counts the catch and advances task 0.
 */
using UnityEngine;

public class powerups_movement : MonoBehaviour {

	private spawner spwnr;
	
	public UnityEngine.Sprite[] glyphs;
	private Transform glyphs_trans;
	public SpriteRenderer glyphspriterenderer;
	
	public Rigidbody2D rigid;
	private Transform trans;
	public Collider2D coll;
	
	private Vector2 tmp_velocity;

	
	private float timer;
	private float lifetimer;
	private float turn_angle;
	private int byebye_flag = 0;

	private float istrigger_timer;
	
	void Awake()
	{
		rigid 	= GetComponent<Rigidbody2D>();
		coll  	= GetComponent<Collider2D>();
		trans 	= GetComponent<Transform>();

		glyphs_trans = glyphspriterenderer.GetComponent<Transform>();

		spwnr = GameObject.FindGameObjectWithTag("spawnertag").GetComponent<spawner>();
	}
	
	void OnEnable()
	{				
		glyphspriterenderer.sprite = glyphs[Random.Range(0,glyphs.Length)];
		glyphs_trans.rotation = Quaternion.Euler(0,0,Random.Range(0,360));

		timer = 2.0f;
		lifetimer = 20.0f;
		byebye_flag = 0;
		istrigger_timer = 2.0f;
	}
	
	void Update()
	{
		if(istrigger_timer > 0.0f){
			istrigger_timer -= Time.deltaTime;
		}
		else{
			// byebye_flag keeps the collider a trigger once the pickup is leaving.
			if(byebye_flag == 0 && coll.isTrigger == true)
				coll.isTrigger = false;
		}


		if(lifetimer > 0.0f)
		{
			lifetimer-=Time.deltaTime;
			if(timer > 0.0f)			timer-=Time.deltaTime;
			
			else
			{
				// The integer range gives -8 to 8, and each step is π/32 rad (5.625°), so turns
				// reach up to ±45°.
				turn_angle = Random.Range(-8,9)*2*Mathf.PI/(2*32);
				// A 2D rotation that keeps speed unchanged; a positive angle turns clockwise.
				tmp_velocity.x = rigid.velocity.x * Mathf.Cos(turn_angle) + rigid.velocity.y * Mathf.Sin(turn_angle);
				tmp_velocity.y = rigid.velocity.y * Mathf.Cos(turn_angle) - rigid.velocity.x * Mathf.Sin(turn_angle);
				rigid.velocity = tmp_velocity;
				timer = Random.Range(0.5f,2.0f);
			}
		}
		else
		{
			// The flag makes the exit setup run only once.
			if(byebye_flag == 0)
			{
				byebye_flag = 1;
				coll.isTrigger = true;
				rigid.velocity = Vector2.up*25.0f;
			}
		}
		
		
		if(trans.position.y > STATIC_ATTR.top_border_position.y + 1.0f)
		{
			gameObject.Recycle();
		}
	}
	
	void OnMouseDown()
	{
		if(lifetimer <= 0.0f)
			return;
		STATIC_ATTR.DroidCatchSound.Play_DroidCatchSound();

		// The modulo gives 0 to 100. Values 0 to 50 (51 of 101) drop coins, 51 to 79 (29) offer
		// video 0, and 80 to 100 (21) offer video 1.
		int rand = Random.Range(0,1000001);
		rand = rand%101;
		
		// The first three catches, counts 0 to 2, always drop coins.
		if(STATIC_ATTR.achvmnt_BonusesCatched > 2)
		{
			if(rand < 51){
				instant_coins_drop();
			}
			else if (rand < 80) {
				spwnr.offer_to_watch_video(0);
			}
			else {
				spwnr.offer_to_watch_video(1);
			}
		}
		else
		{
			instant_coins_drop();
		}

		// Zeroing life makes the next Update send the pickup away and ignore further taps.
		lifetimer = 0.0f;
		STATIC_ATTR.achvmnt_BonusesCatched += 1;

		tasks.task_increase_value(0,1.0d);
	}
	
	private void instant_coins_drop()
	{
		// Sets the shared static position before asking the spawner to spawn coins there.
		spawner.powerups_coins_position = trans.position;
		spwnr.instant_spawn_coins();

	}
}
