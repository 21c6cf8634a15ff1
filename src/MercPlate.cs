/*
 * Drives one mercenary's shop plate each frame from the static Mercenaries arrays, all indexed by
 * soldier_number. Update refreshes the level, price and DPS texts. It shows each buy button only
 * when its price is affordable, greys the plate when one unit is not, and slides the name and
 * damage texts left to make room for visible buttons. It also copies the plate's icons and texts
 * into the shared skill window. The x10, x100 and x1000 buttons appear only during the three
 * seconds after Buy_X_soldiers is called. Start must run before Update because it caches window
 * children by fixed child index; UpdateMercPlate runs Start first when that has not happened yet.
 */
using UnityEngine;
using UnityEngine.UI;

public class MercPlate : MonoBehaviour
{
    /// <summary>
    /// Index into every Mercenaries array read here; it is also passed to BuyXsoldiers.
    /// </summary>
    public int soldier_number;
    public Mercenaries mercenaries_controller;
    public Transform x1000price;
    public Transform x100price;
    public Transform x10price;
    public Transform x1price;

    /// <summary>
    /// Seconds left during which the bulk-buy buttons may show; Buy_X_soldiers sets it to 3 and
    /// Update counts it down.
    /// </summary>
    private float showtimer;

    public Image bg;
    public Sprite bg_white;
    public Sprite bg_gray;
    public Image round;
    public Sprite round_white;
    public Sprite round_gray;
    public Transform frame;

    public Text damage_text;
    public Text name_text;
    private RectTransform Name_text;
    private RectTransform Damage_text;
    public Text priceonbutton_text;
    public Text priceonbottom_text;
    public Text lvl_text;
    public Text plusdps_text;

    /// <summary>
    /// One name/damage position pair per count of visible price buttons, with x from -270 to -530;
    /// y is kept from the layout.
    /// </summary>
    private Vector2 vect2_270_name;
    private Vector2 vect2_270_damage;

    private Vector2 vect2_360_name;
    private Vector2 vect2_360_damage;
    private Vector2 vect2_450_name;
    private Vector2 vect2_450_damage;
    private Vector2 vect2_530_name;
    private Vector2 vect2_530_damage;

    public Sprite[] incarnation_icons;
    public Image mercincarnation_icon;
    public Image mercincarnation_icon_parent;
    public GameObject MercSkillWindow;
    private GameObject MercSkillWindowPARENT;
    private Image MercSkillWindowICON_ROUNDBASE;
    private Image MercSkillWindowICON_MERCBODY;
    private Text MercSkillWindowLVL_TEXT;
    private Text MercSkillWindowDPS_TEXT;
    private RectTransform MercSkillWindowScrollViewContent;

    private Image MercUpgrade_IconRound;
    private Image MercUpgrade_IconMercBody;

    public GameObject plusicon;
    /// <summary>
    /// Holds the first affordable skill index (0 to 7), or 9 for the incarnation upgrade. It is set
    /// only when CanBuySkillorMercUpgrade returns true and otherwise keeps its last value;
    /// ShowSkillsWindow reads it to pick the scroll position.
    /// </summary>
    private int canBuySkillOrMercUpgradeNumber;
    // Use this for initialization
    void Start()
    {
        Name_text = name_text.rectTransform;
        Damage_text = damage_text.rectTransform;
        // Only x changes between the four layouts; y is captured once here, so later moves keep
        // the designed row height.
        vect2_270_name = new Vector2(-270, Name_text.anchoredPosition.y);
        vect2_270_damage = new Vector2(-270, Damage_text.anchoredPosition.y);

        vect2_360_name = new Vector2(-360, Name_text.anchoredPosition.y);
        vect2_360_damage = new Vector2(-360, Damage_text.anchoredPosition.y);
        vect2_450_name = new Vector2(-450, Name_text.anchoredPosition.y);
        vect2_450_damage = new Vector2(-450, Damage_text.anchoredPosition.y);
        vect2_530_name = new Vector2(-530, Name_text.anchoredPosition.y);
        vect2_530_damage = new Vector2(-530, Damage_text.anchoredPosition.y);

        // These lookups depend on the skill window's child order, so reordering its children in
        // the hierarchy changes which objects are cached.
        MercSkillWindowPARENT = MercSkillWindow.transform.parent.gameObject;
        MercSkillWindowICON_ROUNDBASE = MercSkillWindow.transform.GetChild(4).GetComponent<Image>();
        MercSkillWindowICON_MERCBODY = MercSkillWindowICON_ROUNDBASE.transform.GetChild(0).GetComponent<Image>();
        MercSkillWindowLVL_TEXT = MercSkillWindow.transform.GetChild(5).GetComponent<Text>();
        MercSkillWindowDPS_TEXT = MercSkillWindow.transform.GetChild(6).GetComponent<Text>();
        MercSkillWindowScrollViewContent = MercSkillWindow.transform.GetChild(3).GetChild(0).GetChild(0).GetComponent<RectTransform>();

        // The upgrade icon is looked up under the same scroll content path as
        // MercSkillWindowScrollViewContent, one level further down.
        MercUpgrade_IconRound = MercSkillWindow.transform.GetChild(3).GetChild(0).GetChild(0).GetChild(8).GetChild(0).GetComponent<Image>();
        MercUpgrade_IconMercBody = MercUpgrade_IconRound.transform.GetChild(0).GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // Column 0 of mercs_prices is the single-unit price, which is shown on both price labels.
        lvl_text.text = "Lvl. " + Mercenaries.mercs_count[soldier_number].ToString("0");
        priceonbutton_text.text = STATIC_ATTR.double_to_string(Mercenaries.mercs_prices[soldier_number, 0]) + "©";
        priceonbottom_text.text = priceonbutton_text.text;
        damage_text.text = STATIC_ATTR.double_to_string(Mercenaries.mercs_damage[soldier_number]) + " DPS";
        // The shown gain is next damage minus current damage; for example, next 150 and current
        // 100 displays "+" followed by 50 formatted and " DPS".
        plusdps_text.text = "+" + STATIC_ATTR.double_to_string(Mercenaries.mercs_nextdamage[soldier_number] - Mercenaries.mercs_damage[soldier_number]) + " DPS";

        check_CanBuySkillOrMercUpgrade();

        // The countdown runs before the check, so a frame can end the window. For example,
        // showtimer 0.01 with deltaTime 0.016 becomes -0.006 and hides the bulk buttons that same
        // frame.
        if (showtimer > 0)
        {
            showtimer -= Time.deltaTime;
        }
        if (showtimer > 0)
        {
            // Columns 3, 2 and 1 of mercs_prices feed the x1000, x100 and x10 buttons; each button
            // is shown only while money covers its price.
            if (STATIC_ATTR.money - Mercenaries.mercs_prices[soldier_number, 3] >= 0)
            {
                // SetActive is called only when the state actually changes.
                if (!x1000price.gameObject.activeSelf)
                {
                    x1000price.gameObject.SetActive(true);
                }
            }
            else
            {
                if (x1000price.gameObject.activeSelf)
                {
                    x1000price.gameObject.SetActive(false);
                }
            }
            if (STATIC_ATTR.money - Mercenaries.mercs_prices[soldier_number, 2] >= 0)
            {
                if (!x100price.gameObject.activeSelf)
                {
                    x100price.gameObject.SetActive(true);
                }
            }
            else
            {
                if (x100price.gameObject.activeSelf)
                {
                    x100price.gameObject.SetActive(false);
                }
            }
            if (STATIC_ATTR.money - Mercenaries.mercs_prices[soldier_number, 1] >= 0)
            {
                if (!x10price.gameObject.activeSelf)
                {
                    x10price.gameObject.SetActive(true);
                }
            }
            else
            {
                if (x10price.gameObject.activeSelf)
                {
                    x10price.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (x1000price.gameObject.activeSelf)
            {
                x1000price.gameObject.SetActive(false);
            }
            if (x100price.gameObject.activeSelf)
            {
                x100price.gameObject.SetActive(false);
            }
            if (x10price.gameObject.activeSelf)
            {
                x10price.gameObject.SetActive(false);
            }
        }

        // The single-unit button ignores the timer. The white or gray sprites and the text colours
        // are swapped only on the frame the affordable state changes, because they sit inside the
        // activeSelf checks.
        if (STATIC_ATTR.money - Mercenaries.mercs_prices[soldier_number, 0] >= 0)
        {
            if (!x1price.gameObject.activeSelf)
            {
                x1price.gameObject.SetActive(true);
                frame.gameObject.SetActive(true);
                bg.sprite = bg_white;
                round.sprite = round_white;
                plusdps_text.color = Color.black;
                priceonbottom_text.color = Color.black;
            }
        }
        else
        {
            if (x1price.gameObject.activeSelf)
            {
                x1price.gameObject.SetActive(false);
                frame.gameObject.SetActive(false);
                bg.sprite = bg_gray;
                round.sprite = round_gray;
                plusdps_text.color = Color.white;
                priceonbottom_text.color = Color.white;
            }
        }
        // The checks start from x10, so a hidden x10 button gives -270 whatever the others show.
        // With x10 and x100 visible and x1000 hidden, the texts move to -450.
        if (!x10price.gameObject.activeSelf)
        {
            Name_text.anchoredPosition = vect2_270_name;
            Damage_text.anchoredPosition = vect2_270_damage;
        }
        else if (!x100price.gameObject.activeSelf)
        {
            Name_text.anchoredPosition = vect2_360_name;
            Damage_text.anchoredPosition = vect2_360_damage;
        }
        else if (!x1000price.gameObject.activeSelf)
        {
            Name_text.anchoredPosition = vect2_450_name;
            Damage_text.anchoredPosition = vect2_450_damage;
        }
        else
        {
            Name_text.anchoredPosition = vect2_530_name;
            Damage_text.anchoredPosition = vect2_530_damage;
        }

        // The incarnation value indexes incarnation_icons directly, so it must stay within the
        // array's bounds.
        if (mercincarnation_icon.sprite != incarnation_icons[Mercenaries.mercs_incarnation[soldier_number]])
        {
            mercincarnation_icon.sprite = incarnation_icons[Mercenaries.mercs_incarnation[soldier_number]];
        }

        // The skill window mirrors the plate's round base, body icon, level and DPS; each value is
        // assigned only when it differs.
        if (MercSkillWindowICON_ROUNDBASE.sprite != mercincarnation_icon_parent.sprite)
        {
            MercSkillWindowICON_ROUNDBASE.sprite = mercincarnation_icon_parent.sprite;
        }
        if (MercSkillWindowICON_MERCBODY.sprite != mercincarnation_icon.sprite)
        {
            MercSkillWindowICON_MERCBODY.sprite = mercincarnation_icon.sprite;
        }
        if (MercSkillWindowLVL_TEXT.text != lvl_text.text)
        {
            MercSkillWindowLVL_TEXT.text = lvl_text.text;
        }
        if (MercSkillWindowDPS_TEXT.text != damage_text.text)
        {
            MercSkillWindowDPS_TEXT.text = damage_text.text;
        }
        if (MercUpgrade_IconRound.sprite != mercincarnation_icon_parent.sprite)
        {
            MercUpgrade_IconRound.sprite = mercincarnation_icon_parent.sprite;
        }
        // The upgrade preview shows the next incarnation's icon, so incarnation 2 shows icon 3; at
        // 4 or above it stays on icon 4.
        if (Mercenaries.mercs_incarnation[soldier_number] < 4)
        {
            if (MercUpgrade_IconMercBody.sprite != incarnation_icons[Mercenaries.mercs_incarnation[soldier_number] + 1])
            {
                MercUpgrade_IconMercBody.sprite = incarnation_icons[Mercenaries.mercs_incarnation[soldier_number] + 1];
            }
        }
        else
        {
            if (MercUpgrade_IconMercBody.sprite != incarnation_icons[4])
            {
                MercUpgrade_IconMercBody.sprite = incarnation_icons[4];
            }
        }

        if (name_text.text != Mercenaries.mercs_names[soldier_number])
        {
            name_text.text = Mercenaries.mercs_names[soldier_number];
        }
    }
    public void Buy_X_soldiers(int count)
    {
        // A purchase restarts the three-second window; Update still shows each bulk button only if
        // money covers it.
        showtimer = 3;
        mercenaries_controller.BuyXsoldiers(soldier_number, count);
    }
    public void ShowSkillsWindow()
    {
        // The skill plates are refreshed before the window opens, so it appears with current data.
        plates_event_agregator.UpdateMercsSkillPlatesNow();
        // Skill indices 0 to 4 keep the content near the top at y -20; later skills, or the
        // upgrade (9), scroll it to 125.
        if (canBuySkillOrMercUpgradeNumber < 5)
        {
            MercSkillWindowScrollViewContent.localPosition = new Vector2(MercSkillWindowScrollViewContent.localPosition.x, -20);
        }
        else
        {
            MercSkillWindowScrollViewContent.localPosition = new Vector2(MercSkillWindowScrollViewContent.localPosition.x, 125);
        }
        MercSkillWindow.SetActive(true);
        MercSkillWindowPARENT.SetActive(true);
        STATIC_ATTR.SoundButtons.play_AnyButtonClick();
    }
    public bool CanBuySkillorMercUpgrade()
    {
        // Checks the eight skills in order and returns at the first one that is unbought, unlocked
        // by the mercenary count and affordable. The upgrade check runs only if no skill
        // qualifies.
        for (int i = 0; i < 8; i++)
        {
            if (Mercenaries.mercs_passiveskillsboughtflags[soldier_number, i] == 0 &&
                Mercenaries.mercs_count[soldier_number] >= MercsSkillsBase.levelneededforskills[i] &&
                STATIC_ATTR.money - Mercenaries.mercs_passiveskillsprices[soldier_number, i] >= 0)
            {
                canBuySkillOrMercUpgradeNumber = i;
                return true;
            }
        }
        // The upgrade needs at least one unit and an incarnation below 4, and is priced at the
        // base price of the next incarnation.
        if (Mercenaries.mercs_count[soldier_number] > 0 && Mercenaries.mercs_incarnation[soldier_number] < 4 &&
             STATIC_ATTR.money - Mercenaries.mercs_baseprices[soldier_number, Mercenaries.mercs_incarnation[soldier_number] + 1] >= 0)
        {
            canBuySkillOrMercUpgradeNumber = 9;
            return true;
        }
        return false;
    }
    public void check_CanBuySkillOrMercUpgrade()
    {
        // The plus icon is toggled only on a change of state, mirroring the result computed for
        // this frame.
        if (CanBuySkillorMercUpgrade())
        {
            if (!plusicon.activeSelf)
            {
                plusicon.SetActive(true);
            }
        }
        else
        {
            if (plusicon.activeSelf)
            {
                plusicon.SetActive(false);
            }
        }
    }
    public void UpdateMercPlate()
    {
        // A null Name_text means Start has not cached its references yet; running it first lets
        // Update work when a refresh comes before the plate's first frame.
        if (Name_text == null)
        {
            Start();
        }
        Update();
    }
}
