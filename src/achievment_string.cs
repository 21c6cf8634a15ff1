/*
 * Drives one achievement plate. It reads a progress counter chosen by plate_index from STATIC_ATTR
 * and compares it each frame with five ascending thresholds in gift_values, which fills the
 * progress balls, describes the next goal and picks between a claim button and an inactive button.
 * The claim tier lives in STATIC_ATTR.nextGemRewardClaimIndex[plate_index], which is shared with
 * other code. claimReward pays gem_reward for that tier and advances it, and Update then moves the
 * text and buttons to the next tier. Awake must run before Update or claimReward because it caches
 * the child UI elements.
 */
using UnityEngine;
using UnityEngine.UI;

public class achievment_string : MonoBehaviour {

    /// <summary>
    /// plate_index selects both the counter read by Current_value and the description text, and it
    /// indexes nextGemRewardClaimIndex; values outside 0..17 read a counter of 0 and leave the
    /// description unchanged.
    /// </summary>
    public int plate_index;
    public double Current_value {
        get {
            switch (plate_index) {
                case 0: { return STATIC_ATTR.total_monsters_killed; }
                case 1: { return STATIC_ATTR.total_coins_collected; }
                case 2: { return STATIC_ATTR.achvmnt_maxlevel;}
                case 3: { return STATIC_ATTR.achvmnt_sunstonesTotalCollected; }
                case 4: { return STATIC_ATTR.achvmnt_chestsOpen; }
                case 5: { return STATIC_ATTR.achvmnt_TapDamageMaxAtOnce; }
                case 6: { return STATIC_ATTR.achvmnt_BossesDefeated; }
                case 7: { return STATIC_ATTR.achvmnt_PplDPSMax; }
                case 8: { return STATIC_ATTR.achvmnt_BonusesCatched; }
                case 9: { return STATIC_ATTR.achvmnt_TapsTotal; }
                case 10: { return STATIC_ATTR.achvmnt_SoldiersUpgradesCount; }
                case 11: { return STATIC_ATTR.achvmnt_ResetWorldCount; }
                // Stored time is divided by 3600 and truncated to whole hours, so 7199 gives 1.
                case 12: { return (int)(STATIC_ATTR.achvmnt_SpendTimeInGame/3600f); }
                case 13: { return STATIC_ATTR.achvmnt_CriticalHitsCount; }
                case 14: { return STATIC_ATTR.achvmnt_CriticalHitsInSecond; }
                case 15: { return STATIC_ATTR.achvmnt_BoomsUsed; }
                case 16: { return STATIC_ATTR.achvmnt_FreeBoostUsed; }
                case 17: { return STATIC_ATTR.achvmnt_TasksComplete; }
                default: { return 0; }
            }
        }
    }

    /// <summary>
    /// Thresholds for each tier, expected in ascending order; gem_reward holds the gem payout at
    /// the same tier index.
    /// </summary>
    public double[] gift_values = new double[5];
    public int[] gem_reward = new int[5];

    public double TEST_current_value;

    private Text achieve_descr;
    private Image[] balls = new Image[5];
    public Sprite empty_ball_sprite;
    public Sprite full_ball_sprite;

    private Text claim_value_button;
    private Text claim_value_empty;

    private GameObject claim_button;
    private GameObject empty_button;

    private spawner spwnr;

    public void Awake() {
        // Returns early once the references are cached, so calling Awake again does nothing.
        if (achieve_descr != null)
            return;
        spwnr = GameObject.FindGameObjectWithTag("spawnertag").GetComponent<spawner>();
        // UI elements are found by child position: child 2 is the description text, child 3 holds
        // the balls, child 1 is the claim button and child 4 is the inactive button, each with its
        // gem count text nested below it.
        achieve_descr = transform.GetChild(2).GetComponent<Text>();
        for (int i = 0; i < balls.Length; i++) {
            balls[i] = transform.GetChild(3).GetChild(i).GetComponent<Image>();
            // Balls start full; check_balls switches unmet ones to empty on the first Update.
            balls[i].sprite = full_ball_sprite;
        }

        claim_value_button = transform.GetChild(1).GetChild(1).GetChild(0).GetComponent<Text>();
        claim_value_empty = transform.GetChild(4).GetChild(0).GetChild(0).GetComponent<Text>();

        claim_button = transform.GetChild(1).gameObject;
        empty_button = transform.GetChild(4).gameObject;
    }

    public void Update() {
        // Keeps a public copy of the current counter.
        if(TEST_current_value != Current_value) {
            TEST_current_value = Current_value;
        }
        check_balls();
        check_achieve_descr();
        check_gemrewardcount_text();
        check_claimButton();
    }

    private void check_balls() {
        for (int i = 0; i < balls.Length; i++) {
            // Ball i is full once the counter reaches threshold i, so with thresholds
            // 10,50,100,500,1000 and a value of 120 the first three are full. A sprite is assigned
            // only when it differs.
            if (Current_value >= gift_values[i]) {
                if (balls[i].sprite != full_ball_sprite) {
                    balls[i].sprite = full_ball_sprite;
                }
            }
            else if (balls[i].sprite != empty_ball_sprite) {
                balls[i].sprite = empty_ball_sprite;
            }
        }
    }

    private void check_achieve_descr() {
        double value = 0;
        // Once every tier is claimed the index equals the array length, so the last threshold is
        // shown instead of reading past the end.
        if (STATIC_ATTR.nextGemRewardClaimIndex[plate_index] < gift_values.Length) {
            value = gift_values[STATIC_ATTR.nextGemRewardClaimIndex[plate_index]];
        }
        else {
            value = gift_values[gift_values.Length - 1];
        }
        switch (plate_index) {
            case 0:
                achieve_descr.text = "Kill " + STATIC_ATTR.double_to_string(value) + " enemies"; break;
            case 1:
                achieve_descr.text = "Collect " + STATIC_ATTR.double_to_string(value) + " coins"; break;
            case 2:
                achieve_descr.text = "Reach level " + value.ToString("0"); break;
            case 3:
                achieve_descr.text = "Collect " + STATIC_ATTR.double_to_string(value) + " sunstones"; break;
            case 4:
                achieve_descr.text = "Open " + value.ToString("0") + " chests"; break;
            case 5:
                achieve_descr.text = "Deal " + STATIC_ATTR.double_to_string(value) + " damage in one tap"; break;
            case 6:
                achieve_descr.text = "Defeat " + value.ToString("0") + " bosses"; break;
            case 7:
                achieve_descr.text = "Reach " + STATIC_ATTR.double_to_string(value) + " DPS of mercs"; break;
            case 8:
                achieve_descr.text = "Catch " + value.ToString("0") + " bonus droids"; break;
            case 9:
                achieve_descr.text = "Tap " + STATIC_ATTR.double_to_string(value) + " times total"; break;
            case 10:
                achieve_descr.text = "Upgrade mercs " + STATIC_ATTR.double_to_string(value) + " times"; break;
            case 11:
                // A threshold of 1 reads "first time"; higher thresholds show the count.
                achieve_descr.text = "Restart world " + (value > 1? value.ToString("0") + " times" : "first time");
                break;
            case 12:
                achieve_descr.text = "Conduct " + value.ToString("0") + " hours in game";
                break;
            case 13:
                achieve_descr.text = "Critical hits " + STATIC_ATTR.double_to_string(value) + " times";
                break;
            case 14:
                achieve_descr.text = value.ToString("0") + " Critical hits per second";
                break;
            case 15:
                achieve_descr.text = "Boom " + value.ToString("0") + " times";
                break;
            case 16:
                achieve_descr.text = "Buff " + value.ToString("0") + " times";
                break;
            case 17:
                achieve_descr.text = "Complete " + value.ToString("0") + " tasks";
                break;

        }
    }

    private void check_gemrewardcount_text() {
        // Both button labels show the gem payout for the next tier and go blank after the final
        // tier is claimed.
        if(STATIC_ATTR.nextGemRewardClaimIndex[plate_index] < gem_reward.Length) {
            claim_value_button.text = gem_reward[STATIC_ATTR.nextGemRewardClaimIndex[plate_index]].ToString("0");
            claim_value_empty.text = gem_reward[STATIC_ATTR.nextGemRewardClaimIndex[plate_index]].ToString("0");
        } else {
            claim_value_button.text = string.Empty;
            claim_value_empty.text = string.Empty;
        }
    }

    /// <summary>
    /// Spawns the current tier's gems, then increments the tier so the next Update shows the
    /// following goal. The global ready flag and icon index are cleared here, but any plate whose
    /// Update still finds a claimable tier sets them again. saveflag marks the progress for saving.
    /// </summary>
    public void claimReward() {
        spwnr.achievement_spawn_gems(gem_reward[STATIC_ATTR.nextGemRewardClaimIndex[plate_index]]);
        STATIC_ATTR.nextGemRewardClaimIndex[plate_index]++;
        STATIC_ATTR.achievment_ready_to_claim_flag = 0;
        achievement_icon.AchievementReadyToClaimIndex = 0;
        STATIC_ATTR.TasksAchieves.Play_AchievemenCompleteSound();
        claim_button.SetActive(false);
        empty_button.SetActive(true);
        plates_event_agregator.saveflag = 1;
        LeaderboardsAchievements.report_allachieves();
    }

    private void check_claimButton() {
        int reached_index = 0;
        // Finds the highest threshold the counter has reached: the loop stops at the first unmet
        // threshold and takes the one before it, or takes the last one if all are met. With
        // 10,50,100,500,1000 and a value of 120, reached_index is 2; below 10 it is -1.
        for(int i = 0; i < gift_values.Length; i++) {
            if(Current_value < gift_values[i]) {
                reached_index = i-1;
                break;
            } else if(i == gift_values.Length - 1) {
                reached_index = i;
            }
        }

        // The claim button shows while the next unclaimed tier is at or below the reached tier.
        // Otherwise the inactive button shows until all tiers are claimed, and after that both are
        // hidden. SetActive is called only when a state has to change.
        if(STATIC_ATTR.nextGemRewardClaimIndex[plate_index] <= reached_index) {
            STATIC_ATTR.achievment_ready_to_claim_flag = 1;
            achievement_icon.AchievementReadyToClaimIndex = plate_index;
            if (!claim_button.activeSelf) {
                empty_button.SetActive(false);
                claim_button.SetActive(true);
            }
        }
        else if (STATIC_ATTR.nextGemRewardClaimIndex[plate_index] < gem_reward.Length) {
            if (!empty_button.activeSelf) {
                claim_button.SetActive(false);
                empty_button.SetActive(true);
            }
        }
        else {
            if (empty_button.activeSelf || claim_button.activeSelf) {
                claim_button.SetActive(false);
                empty_button.SetActive(false);
            }
        }
    }

    public void debug_test_log() {
        Debug.Log("Test");
    }
}
