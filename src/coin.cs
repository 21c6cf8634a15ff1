/*
 * Handles a pooled coin that pops out with a random impulse and spin, falls under gravity, and
 * then flies to the on-screen money counter, either when clicked or when its random 3–5 second
 * lifetime runs out. While flying it has gravity off and its collider set as a trigger.
 * FixedUpdate moves it toward STATIC_ATTR.money_text_position, which current_money keeps updated.
 * On arrival it adds money_on_coin to the saved totals, restores its physics and hands itself to
 * Recycle, so the next OnEnable starts a fresh bounce.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class coin : MonoBehaviour
{

	coin_counter CoinCounter;
	/// <summary>
	/// Counts hits on "playscreenborders" objects since the last enable; OnEnable resets it to 0.
	/// </summary>
	public int coin_stookstookobearth;
	public AudioClip coin_drop;
	AudioSource audio_source;
	public double money_on_coin;
	Rigidbody2D rigid;
	public Transform trans;
	Collider2D coll;
	float velosity_x_cond_2_start;
	float rotation_cond2_start;
	float cond2_timer;
	int fly_to_moneytext_flag = 0;
	int condition = 1;
	float speed;
	float speedup_timer = 1;
	/// <summary>
	/// Shared by every coin: each OnEnable adds one and each arrival at the counter removes one.
	/// </summary>
	public static int coins_on_screen = 0;
	float live_timer = 5;
	//----------------------------------------------------------------------------------------------------

	void Awake()
	{
		live_timer = Random.Range (3f, 5f);
		trans = GetComponent <Transform>();
		rigid = GetComponent <Rigidbody2D>();
		coll = GetComponent <Collider2D>();

		audio_source = GetComponent <AudioSource> ();
		CoinCounter = GameObject.FindGameObjectWithTag ("coin_counter").GetComponent<coin_counter> ();
	}
	//------------------------------------------------------------------------------------------------
	void OnEnable()
	{

		rigid.AddForce (Vector2.right * Random.Range(-3f, 3f) + Vector2.up * Random.Range(7f, 12f),ForceMode2D.Impulse);

		rigid.AddTorque (Random.Range (-90f, 90f), ForceMode2D.Force);

		coins_on_screen += 1;
		coin_stookstookobearth = 0;
	}

	//-----------------------------------------------------------------------------------------------
	void FixedUpdate()
	{
		if (fly_to_moneytext_flag == 1)
		{
			// Speed ramps from 5 up to 55 as speedup_timer runs down from 1 to 0: 5 at the start,
			// 30 after half a second, and 55 from one second on.
			speed = Mathf.Lerp (5, 55, 1 - speedup_timer);

			float step = speed * Time.deltaTime;

			if (speedup_timer > 0) {
				speedup_timer -= Time.deltaTime;
			} else {
				speedup_timer = 0;
			}

			trans.position =  Vector2.MoveTowards (trans.position, STATIC_ATTR.money_text_position, step);
		}//end of if fly_to_moneytext
		//-------------------------------------------------------------
		if ((Vector2)trans.position == STATIC_ATTR.money_text_position)
		{
			fly_to_moneytext_flag = 0;
			rigid.gravityScale = 1f;
			coll.isTrigger = false;

			// Gives the recycled coin a new lifetime before its next use.
			live_timer = Random.Range (3f, 5f);

			//----------write added mony in save vars STATIC_ATTR-----------------------------------------------------------

			if (STATIC_ATTR.money + money_on_coin <= 1.7976e+307)
			{
				STATIC_ATTR.money += money_on_coin;
			}else
			{
				// The total is capped at this value instead of being allowed to grow past it.
				STATIC_ATTR.money = 1.7976e+307;
			}//----------------------------------------------------------------

			STATIC_ATTR.total_money_in_current_world += money_on_coin;
			STATIC_ATTR.total_coins_collected += money_on_coin;
		
			//------------------------------------------------------------

			money_on_coin = 0;
			speedup_timer = 1;
			coins_on_screen -= 1;
			CoinCounter.Play_coingainsound ();

			gameObject.Recycle ();	
		}//end of if fly_to_moneytext

		live_timer -= Time.deltaTime;

		// The flag check stops an expiring coin from restarting a flight that is already under
		// way.
		if (live_timer <= 0f && fly_to_moneytext_flag == 0)
		{			
			OnMouseDown (1);
		}

	}//------end of FixedUpdate()

	//--------------------------------------------------------------------------------------------
	void OnMouseDown()
	{
		// A click only counts toward the task the first time; the int overload below starts the
		// same flight without calling tasks.task_increase_value.
		if (fly_to_moneytext_flag == 0) {
			tasks.task_increase_value (10, 1);
			fly_to_moneytext_flag = 1;
			rigid.gravityScale = 0f;
			coll.isTrigger = true;
		}
	}//---------end of OnMouseDown() 

	//-------------------------------------------------------------------------------------------


	void OnMouseDown(int only_flytomoneytext)
	{
		if (fly_to_moneytext_flag == 0) {
			fly_to_moneytext_flag = 1;
			rigid.gravityScale = 0f;
			coll.isTrigger = true;
		}
	}
	//-----------------------------------------------------------------------------
	void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "playscreenborders") { 

			if (coin_stookstookobearth > -100) {
				audio_source.clip = coin_drop;
				// Landing sounds play at a third of the sound setting, or at 0.15 of it once the
				// level-complete flag is set.
				if (STATIC_ATTR.bosskiled_levelcomplete_flag == 0) {
					audio_source.volume = STATIC_ATTR.sound * 0.33f;
				} else {
					audio_source.volume = STATIC_ATTR.sound * 0.15f;
				}
				audio_source.Play ();
			}

			coin_stookstookobearth += 1;
		}


	}//----------end of OnCollisionEnter2D()
	//------------------------------------------------------------------------------
}//-----------end of class coins
