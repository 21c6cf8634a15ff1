/*
 * Connects the game to Google Play Games sign-in, leaderboards and achievements through Unity's
 * Social API. Start activates the Play Games platform and begins sign-in. Update then waits 10
 * seconds and, every 300 seconds after that, publishes the two scores held in STATIC_ATTR. On the
 * first such tick after sign-in succeeds, it also re-reports every achievement tier recorded in
 * STATIC_ATTR.nextGemRewardClaimIndex. Each public UI method checks sign-in first and only starts
 * authentication when the user is signed out, so the user has to press again once signed in.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class LeaderboardsAchievements : MonoBehaviour
{
    /// <summary>
    /// Filled in Start, so these hold empty strings until the first frame.
    /// </summary>
    private string level_leaderboard = string.Empty;
    private string reborn_leaderboard = string.Empty;
    /// <summary>
    /// Seconds left until the next publish tick; the first tick comes after 10 seconds, later ones
    /// every 300.
    /// </summary>
    private float records_publish_timer = 10;

    /// <summary>
    /// Eighteen achievement groups, each with five tiers in order; row i matches
    /// STATIC_ATTR.nextGemRewardClaimIndex[i].
    /// </summary>
    static string[,] achievs_codes = new string[18, 5]
    {
        {
          "ACHIEVEMENT_ID_1_1",
          "ACHIEVEMENT_ID_1_2",
          "ACHIEVEMENT_ID_1_3",
          "ACHIEVEMENT_ID_1_4",
          "ACHIEVEMENT_ID_1_5"
        },
        {
          "ACHIEVEMENT_ID_2_1",
          "ACHIEVEMENT_ID_2_2",
          "ACHIEVEMENT_ID_2_3",
          "ACHIEVEMENT_ID_2_4",
          "ACHIEVEMENT_ID_2_5"
        },
        {
          "ACHIEVEMENT_ID_3_1",
          "ACHIEVEMENT_ID_3_2",
          "ACHIEVEMENT_ID_3_3",
          "ACHIEVEMENT_ID_3_4",
          "ACHIEVEMENT_ID_3_5"
        },
        {
          "ACHIEVEMENT_ID_4_1",
          "ACHIEVEMENT_ID_4_2",
          "ACHIEVEMENT_ID_4_3",
          "ACHIEVEMENT_ID_4_4",
          "ACHIEVEMENT_ID_4_5"
        },
        {
          "ACHIEVEMENT_ID_5_1",
          "ACHIEVEMENT_ID_5_2",
          "ACHIEVEMENT_ID_5_3",
          "ACHIEVEMENT_ID_5_4",
          "ACHIEVEMENT_ID_5_5"
        },
        {
          "ACHIEVEMENT_ID_6_1",
          "ACHIEVEMENT_ID_6_2",
          "ACHIEVEMENT_ID_6_3",
          "ACHIEVEMENT_ID_6_4",
          "ACHIEVEMENT_ID_6_5"
        },
        {
          "ACHIEVEMENT_ID_7_1",
          "ACHIEVEMENT_ID_7_2",
          "ACHIEVEMENT_ID_7_3",
          "ACHIEVEMENT_ID_7_4",
          "ACHIEVEMENT_ID_7_5"
        },
        {
          "ACHIEVEMENT_ID_8_1",
          "ACHIEVEMENT_ID_8_2",
          "ACHIEVEMENT_ID_8_3",
          "ACHIEVEMENT_ID_8_4",
          "ACHIEVEMENT_ID_8_5"
        },
        {
          "ACHIEVEMENT_ID_9_1",
          "ACHIEVEMENT_ID_9_2",
          "ACHIEVEMENT_ID_9_3",
          "ACHIEVEMENT_ID_9_4",
          "ACHIEVEMENT_ID_9_5"
        },
        {
          "ACHIEVEMENT_ID_10_1",
          "ACHIEVEMENT_ID_10_2",
          "ACHIEVEMENT_ID_10_3",
          "ACHIEVEMENT_ID_10_4",
          "ACHIEVEMENT_ID_10_5"
        },
        {
          "ACHIEVEMENT_ID_11_1",
          "ACHIEVEMENT_ID_11_2",
          "ACHIEVEMENT_ID_11_3",
          "ACHIEVEMENT_ID_11_4",
          "ACHIEVEMENT_ID_11_5"
        },
        {
          "ACHIEVEMENT_ID_12_1",
          "ACHIEVEMENT_ID_12_2",
          "ACHIEVEMENT_ID_12_3",
          "ACHIEVEMENT_ID_12_4",
          "ACHIEVEMENT_ID_12_5"
        },
        {
          "ACHIEVEMENT_ID_13_1",
          "ACHIEVEMENT_ID_13_2",
          "ACHIEVEMENT_ID_13_3",
          "ACHIEVEMENT_ID_13_4",
          "ACHIEVEMENT_ID_13_5"
        },
        {
          "ACHIEVEMENT_ID_14_1",
          "ACHIEVEMENT_ID_14_2",
          "ACHIEVEMENT_ID_14_3",
          "ACHIEVEMENT_ID_14_4",
          "ACHIEVEMENT_ID_14_5"
        },
        {
          "ACHIEVEMENT_ID_15_1",
          "ACHIEVEMENT_ID_15_2",
          "ACHIEVEMENT_ID_15_3",
          "ACHIEVEMENT_ID_15_4",
          "ACHIEVEMENT_ID_15_5"
        },
        {
          "ACHIEVEMENT_ID_16_1",
          "ACHIEVEMENT_ID_16_2",
          "ACHIEVEMENT_ID_16_3",
          "ACHIEVEMENT_ID_16_4",
          "ACHIEVEMENT_ID_16_5"
        },
        {
          "ACHIEVEMENT_ID_17_1",
          "ACHIEVEMENT_ID_17_2",
          "ACHIEVEMENT_ID_17_3",
          "ACHIEVEMENT_ID_17_4",
          "ACHIEVEMENT_ID_17_5"
        },
        {
          "ACHIEVEMENT_ID_18_1",
          "ACHIEVEMENT_ID_18_2",
          "ACHIEVEMENT_ID_18_3",
          "ACHIEVEMENT_ID_18_4",
          "ACHIEVEMENT_ID_18_5"
        }
    };


    void Start()
    {
        level_leaderboard = "LEADERBOARD_ID_LEVEL";
        reborn_leaderboard = "LEADERBOARD_ID_REBORN";

        // Activation must come before Authenticate so that Social.localUser and Social.Active
        // refer to the Play Games implementation.
        PlayGamesPlatform.Activate();//Ставим Google Play сервисы активными для платформы Android
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)//если пользователь успешно вошел в Social систему
            {

            }
        });
    }
    /// <summary>
    /// Becomes 1 after the one full achievement sync; it is only set while signed in, so a
    /// signed-out tick retries the sync 300 seconds later.
    /// </summary>
    private int reportallachievesatstartflag = 0;
    void Update()
    {
        if (records_publish_timer > 0)
        {
            records_publish_timer -= Time.deltaTime;
        }
        else
        {
            if (reportallachievesatstartflag == 0 && Social.localUser.authenticated)
            {
                reportallachievesatstartflag = 1;
                report_allachieves();
            }
            
            // The timer is reset whether or not the user is signed in, so scores are only
            // attempted once every 300 seconds.
            records_publish_timer = 300;
            if (Social.localUser.authenticated)
            {
                PublishOwnBestResults();
            }
        }
    }
    #region leaderboards

    /// <summary>
    /// The show methods below open their UI only when the user is already signed in; otherwise the
    /// call only starts sign-in.
    /// </summary>
    public void ShowALLLeaderboards()
    {
        if (!Social.localUser.authenticated)
        {
            authenticate_ifnot();
        }
        else
        {
            Social.ShowLeaderboardUI();
        }
    }

    public void ShowLevelLeaderboard()
    {
        if (!Social.localUser.authenticated)
        {
            authenticate_ifnot();
        }
        else
        {
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(level_leaderboard);
        }
    }
    public void ShowRebornsLeaderboard()
    {
        if (!Social.localUser.authenticated)
        {
            authenticate_ifnot();
        }
        else
        {
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(reborn_leaderboard);
        }
    }
    #endregion
    void OnApplicationQuit()
    {
    }
    /// <summary>
    /// Sends the current max level and world-reset count as scores; the callbacks ignore the
    /// result, so failed reports are not retried until the next tick.
    /// </summary>
    public void PublishOwnBestResults()
    {
            Social.ReportScore(STATIC_ATTR.achvmnt_maxlevel, level_leaderboard, (bool success) =>
            {
            });
            Social.ReportScore(STATIC_ATTR.achvmnt_ResetWorldCount, reborn_leaderboard, (bool success) =>
            {
            });
    }
    public void authenticate_ifnot()
    {
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)//если пользователь успешно вошел в Social систему
                {

                }
            });
        }
    }
    /// <summary>
    /// For each group i, reports the first nextGemRewardClaimIndex[i] tiers as complete and reveals
    /// the next one. For example, a value of 2 completes [i,0] and [i,1] and reveals [i,2]. A value
    /// of 5 completes all tiers and reveals nothing. A value of 0 reports nothing. Values must stay
    /// within 0 to 5 to fit the five columns.
    /// </summary>
    public static void report_allachieves()
    {
        if (Social.localUser.authenticated)
        {
            for (int i = 0; i < 18; i++)
            {
                for (int j = 0; j < STATIC_ATTR.nextGemRewardClaimIndex[i]; j++)
                {
                    report_achievecomplete(achievs_codes[i, j]);

                    if (j == (STATIC_ATTR.nextGemRewardClaimIndex[i] - 1) && STATIC_ATTR.nextGemRewardClaimIndex[i] < 5)
                    {
                        report_achieveunhide(achievs_codes[i, j + 1]);
                    }
                }
            }
        }

    }
    public static void report_achievecomplete(string key)
    {
        Social.ReportProgress(key, 100, (bool success) =>
        {
        });
    }
    /// <summary>
    /// Reporting progress 0 leaves the achievement incomplete; the Play Games plugin treats it as a
    /// reveal request for hidden achievements.
    /// </summary>
    public static void report_achieveunhide(string key)
    {
        Social.ReportProgress(key, 0, (bool success) =>
        {
        });
    }
    public void gain_achieve1()
    {
        if (!Social.localUser.authenticated)
        {
            authenticate_ifnot();
        }
        else
        {
            Social.ReportProgress("ACHIEVEMENT_ID_FIRST", 100f, (bool success) =>
            {
            });
        }
    }
    public void resetachivosi()
    {
        if (!Social.localUser.authenticated)
        {
            authenticate_ifnot();
        }
        else
        {
            // Reports the same achievement as complete as gain_achieve1 does, passing progress as
            // a double.
            Social.ReportProgress("ACHIEVEMENT_ID_FIRST", 100d, (bool success) =>{return;});
        }
    }
    #region achievments
    public void show_achieves()
    {
        if (!Social.localUser.authenticated)
        {
            authenticate_ifnot();
        }
        else
        {
            Social.ShowAchievementsUI();
        }
    }

    #endregion

}
