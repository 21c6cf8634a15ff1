/*
 * Runs a group of attacking units on each physics step. Every damage tick it takes a share of the
 * shared mercenary damage, subtracts it from the spawner's monster HP and counts kills, while a
 * slower timer fires attack animations and a throttled sound. Once per second it moves the running
 * tallies into the public per-second counters and exposes damage as the static CURRENT_DPS. Start
 * must run first, because it caches the Animators and builds sprite tables for three parallel
 * lightning pools; ligthning_on_soldier_with_number then reuses those pools in turn, tinting the
 * current slot before advancing last_used_lightning_index.
 */
using UnityEngine;
using System;

public class pplz : MonoBehaviour {

    public double TOTAL_DAMAGE;
    public float TIME_BETWEEN_ATTACKS;
    /// <summary>
    /// Static so other classes can read it; since it copies total_dmg_per_second, it shows the last
    /// completed one-second window, not the current one.
    /// </summary>
    public static double CURRENT_DPS = 0;

    /// <summary>
    /// Entries 10 and 15 must exist and have a child, because Start reads child 0 of both.
    /// </summary>
    public Transform[] pplz_;


    private Animator[] anim;


    private float timer;
    private int attack;

    /// <summary>
    /// Holds the latest tick's damage; at the start of the next tick it is copied into TOTAL_DAMAGE
    /// before being recomputed.
    /// </summary>
    private double complex_damage;

    public float animate_timer;

    public double total_dmg_per_second;
    private float per_second_timer;
    /// <summary>
    /// The fields ending in 2 accumulate during the current one-second window; their public
    /// counterparts hold the last finished window.
    /// </summary>
    private double total_dmg_per_second2;
    public int hits_per_second;
    private int hits_per_second2;

    public int animates_per_second;
    private int animates_per_second2;

    public float atack_spd_mltpr;

    public AudioClip[] pplzattack_clips;
    public AudioSource audsource;

    /// <summary>
    /// Stores DateTime.Now.ToOADate() times 10^7; OADate counts days, so one unit is 86400/10^7 s =
    /// 8.64 ms, and the 70-unit gap below is about 0.6 s.
    /// </summary>
    private long lasthitsoundtime;

    public Transform[] lightning_ground;
    public Transform[] lightning_air;
    public Transform[] lightning_flash;

    private Transform sharik_s_krilyami;
    private Transform letayushiy_robot;

    /// <summary>
    /// Rows are effect instances; the column count is taken from element 0 of each array, so every
    /// instance is expected to have the same number of SpriteRenderers.
    /// </summary>
    private SpriteRenderer[,] lightning_ground_sprites;
    private SpriteRenderer[,] lightning_air_sprites;
    private SpriteRenderer[,] lightning_flash_sprites;


    /// <summary>
    /// One index shared by all three pools; it wraps at lightning_ground.Length.
    /// </summary>
    private int last_used_lightning_index;

    void Start()
    {
        // anim[i] belongs to pplz_[i]; the loops below rely on both arrays having matching
        // indices.
        anim = new Animator[pplz_.Length];

        for (int i = 0; i < anim.Length; i++)
        {
            anim[i] = pplz_[i].GetChild(0).GetComponent<Animator>();
        }

        sharik_s_krilyami = pplz_[10].GetChild(0);
        letayushiy_robot = pplz_[15].GetChild(0);

        //теперь список спрайтов
        lightning_ground_sprites = new SpriteRenderer[lightning_ground.Length,lightning_ground[0].GetComponentsInChildren<SpriteRenderer>().Length];
        lightning_air_sprites = new SpriteRenderer[lightning_air.Length, lightning_air[0].GetComponentsInChildren<SpriteRenderer>().Length];
        lightning_flash_sprites = new SpriteRenderer[lightning_flash.Length, lightning_flash[0].GetComponentsInChildren<SpriteRenderer>().Length];

        // The bound comes from lightning_ground but also indexes lightning_air and
        // lightning_flash, so those need at least as many entries.
        for (int i=0;i<lightning_ground.Length;i++)
        {
            SpriteRenderer[] sprites_temp = lightning_ground[i].GetComponentsInChildren<SpriteRenderer>();

            for (int spritor = 0; spritor < sprites_temp.Length;spritor++)
            {
                lightning_ground_sprites[i, spritor] = sprites_temp[spritor];
            }



            SpriteRenderer[] sprites_temp2 = lightning_air[i].GetComponentsInChildren<SpriteRenderer>();
            for (int spritor = 0; spritor < sprites_temp2.Length; spritor++)
            {
                lightning_air_sprites[i, spritor] = sprites_temp2[spritor];
            }
            

            SpriteRenderer[] sprites_temp3 = lightning_flash[i].GetComponentsInChildren<SpriteRenderer>();
            for (int spritor = 0; spritor < sprites_temp3.Length; spritor++)
            {
                lightning_flash_sprites[i, spritor] = sprites_temp3[spritor];
            }

        }

    }

    void FixedUpdate()
    {
        CURRENT_DPS = total_dmg_per_second;

        atack_spd_mltpr = STATIC_ATTR.banner_of_light_multiplier;

        //атак астайл - секунда
        if (per_second_timer > 0)
        {
            per_second_timer -= Time.deltaTime;
        }
        else
        {
            // per_second_timer starts at 0, so the very first step rolls over at once and
            // publishes zero counters.
            per_second_timer = 1;
            total_dmg_per_second = total_dmg_per_second2;
            total_dmg_per_second2 = 0;
            hits_per_second = hits_per_second2;
            hits_per_second2 = 0;
            animates_per_second = animates_per_second2;
            animates_per_second2 = 0;
        }

        //тик урона
        if (timer > 0)
        {
            timer -= Time.deltaTime;
        }
        // A separate if, not an else, lets a tick fire on the same step the timer reaches zero. At
        // most one tick runs per step, so with Unity's default 0.02 s fixed step this gives about
        // 50 ticks per second.
        if (timer <= 0)
        {
            TOTAL_DAMAGE = complex_damage;
            complex_damage = 0;


            int active_mercs = 0;
            for (int i = 0; i < anim.Length; i++)
            {
                if (pplz_[i].gameObject.activeInHierarchy == true) { active_mercs++; }
            }
            STATIC_ATTR.soldiertypes_amount = active_mercs;
            // Example: allmercs_damage 520 on level 7 gives 520/52 = 10 per tick; on level 10 (10
            // % 5 == 0) it is multiplied by boss_damage_mltpr, so 20 with a multiplier of 2.
            complex_damage = Mercenaries.allmercs_damage / 52 * (STATIC_ATTR.level % 5 == 0 ? Mercenaries.boss_damage_mltpr : 1);

            hits_per_second2++;
            total_dmg_per_second2 += complex_damage;
            // HP never goes below zero; damage equal to the remaining HP falls to the else branch,
            // sets 0 and counts one kill. While HP stays at 0, later ticks count no further kills.
            if (spawner.monster_hp - complex_damage > 0)
            {
                spawner.monster_hp -= complex_damage;
            }
            else if (spawner.monster_hp > 0)
            {
                spawner.monster_hp = 0;
                spawner.monsters_killed++;
            }
            timer = 0.02f;
        }

        //тик анимации
        if (animate_timer > 0)
        {
            animate_timer -= Time.deltaTime;
        }
        if (animate_timer <= 0)
        {
            animates_per_second2++;

            for (int i = 0; i < anim.Length; i++)
            {
                if (pplz_[i].gameObject.activeInHierarchy == true)
                    anim[i].SetTrigger("attack");
            }
            if(ResetPlate.reset_in_progress_flag == 0)
                Play_pplzattacksound();

            // Example: a multiplier of 1.5 gives an animation every 2 seconds.
            animate_timer = 3f / STATIC_ATTR.banner_of_light_multiplier;
        }
    }

    public void Play_pplzattacksound()
    {
        if (System.Math.Abs(DateTime.Now.ToOADate()*10000000-lasthitsoundtime)>70)
        {
            lasthitsoundtime = (long)(DateTime.Now.ToOADate() * 10000000);

            // The clip is picked by the active-unit count set in this step's damage tick: 3 units
            // plays clip index 2, and counts at or above the array length use the last clip.
            if (STATIC_ATTR.soldiertypes_amount == 0)
            {
                audsource.clip = null;
            }
            else if (STATIC_ATTR.soldiertypes_amount >= pplzattack_clips.Length)
            {
                audsource.clip = pplzattack_clips[pplzattack_clips.Length - 1];
            }
            else 
            {
                audsource.clip = pplzattack_clips[STATIC_ATTR.soldiertypes_amount-1];
            }

            audsource.volume = STATIC_ATTR.sound*0.33f;

            // The throttle timestamp was already updated, so a skipped play still blocks the next
            // ~0.6 s.
            if (STATIC_ATTR.bosskiled_levelcomplete_flag == 0)
            {
                audsource.Play();
            }
        }
        
    }


    public void ligthning_on_soldier_with_number(int soldier_number)
    {
        // Only the slot about to be reused is hidden; other slots stay visible until their turn
        // comes round.
        if (lightning_air[last_used_lightning_index].gameObject.activeSelf == true)
            lightning_air[last_used_lightning_index].gameObject.SetActive(false);
        if (lightning_flash[last_used_lightning_index].gameObject.activeSelf == true)
            lightning_flash[last_used_lightning_index].gameObject.SetActive(false);
        if (lightning_ground[last_used_lightning_index].gameObject.activeSelf == true)
            lightning_ground[last_used_lightning_index].gameObject.SetActive(false);

        // A count of exactly 1 gets a random tint; any other value gets white. Both write to the
        // current slot.
        if (Mercenaries.mercs_count[soldier_number]==1)
        {
            colorRANDOM_to_lightning();
        }
        else
        {
            colorWHITE_to_lightning();
        }

        

        int in_air = 0;

        // Any difference in y from this object's y, however small, counts as airborne.
        if (pplz_[soldier_number].position.y != transform.position.y)
        {
            
            in_air = 1;
        }

        if (in_air == 0)
        {
            lightning_ground[last_used_lightning_index].position = pplz_[soldier_number].position;
            
            // Random width 0.5 to 1.6; an even roll from Range(0,100), which returns 0 to 99,
            // keeps the sign, and an odd roll mirrors the bolt.
            lightning_ground[last_used_lightning_index].localScale = new Vector2(UnityEngine.Random.Range(0.5f, 1.6f) * (UnityEngine.Random.Range(0,100)%2==0? 1 : -1), 1);
            lightning_ground[last_used_lightning_index].gameObject.SetActive(true);
        }
        else if (in_air == 1)
        {
            // Units 10 and 15 use the child cached in Start rather than their own position.
            if (soldier_number != 10 && soldier_number != 15)
                lightning_air[last_used_lightning_index].position = pplz_[soldier_number].position;
            else if (soldier_number == 10)
                lightning_air[last_used_lightning_index].position = sharik_s_krilyami.position;
            else if (soldier_number == 15)
                lightning_air[last_used_lightning_index].position = letayushiy_robot.position;

            lightning_air[last_used_lightning_index].localScale = new Vector2(UnityEngine.Random.Range(0.5f, 1.6f) * (UnityEngine.Random.Range(0, 100) % 2 == 0 ? 1 : -1), 1);
            lightning_air[last_used_lightning_index].gameObject.SetActive(true);

            

        }

        lightning_flash[last_used_lightning_index].gameObject.SetActive(true);


        STATIC_ATTR.ThunderSound.play_Thunder();




        // Advanced only after the tint and placement above, which target the current slot.
        last_used_lightning_index += 1;
        if (last_used_lightning_index == lightning_ground.Length)
            last_used_lightning_index = 0;



    }

    public void colorRANDOM_to_lightning()
    {
        
        // Integer Range excludes 62, so color_code is 1 to 62. Its base-4 digits pick the
        // channels: 27 gives 3, 2 and 1 for red, green and blue. The digit triples 000 and 333
        // never occur, and values_for_color needs at least 4 entries.
        int color_code = UnityEngine.Random.Range(0,62)+1;

        Color col = new Color(spawner.values_for_color[color_code%4], spawner.values_for_color[((color_code)/4)%4],spawner.values_for_color[((color_code)/4/4 )%4]);

        for (int ti=0;ti< lightning_ground_sprites.GetLength(1);ti++)
        {
            lightning_ground_sprites[last_used_lightning_index, ti].color = col;
        }
        for (int ti = 0; ti < lightning_air_sprites.GetLength(1); ti++)
        {
            lightning_air_sprites[last_used_lightning_index, ti].color = col;
        }
        for (int ti = 0; ti < lightning_flash_sprites.GetLength(1); ti++)
        {
            lightning_flash_sprites[last_used_lightning_index, ti].color = col;
        }
    }

    /// <summary>
    /// Applies white to every renderer of the current slot in all three pools, the same rows
    /// colorRANDOM_to_lightning tints.
    /// </summary>
    public void colorWHITE_to_lightning()
    {

        for (int ti = 0; ti < lightning_ground_sprites.GetLength(1); ti++)
        {
            lightning_ground_sprites[last_used_lightning_index, ti].color = Color.white;
        }
        for (int ti = 0; ti < lightning_air_sprites.GetLength(1); ti++)
        {
            lightning_air_sprites[last_used_lightning_index, ti].color = Color.white;
        }
        for (int ti = 0; ti < lightning_flash_sprites.GetLength(1); ti++)
        {
            lightning_flash_sprites[last_used_lightning_index, ti].color = Color.white;
        }
    }

}
