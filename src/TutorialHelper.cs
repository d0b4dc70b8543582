/*
 * Stores three one-time tutorial completion flags in PlayerPrefs, each read as done only when its
 * stored int is 1, with 0 by default. Each setter first reports its guide step to GameManager and
 * then writes 1, reporting again on every call even if the flag is already set.
 */
using UnityEngine;

public class TutorialHelper : Helpers {
    public static bool GetLRState() {
        return PlayerPrefs.GetInt("Tutorial_LR1", 0) == 1;
    }
    public static void SetLRState() {
        GameManager.getInstance().TrackGuide(GameManager.eTrackGuideType.approachAttack);
        PlayerPrefs.SetInt("Tutorial_LR1", 1);
    }

    public static bool GetTState() {
        return PlayerPrefs.GetInt("Tutorial_T1", 0) == 1;
    }
    public static void SetTState() {
        GameManager.getInstance().TrackGuide(GameManager.eTrackGuideType.skillAttack);
        PlayerPrefs.SetInt("Tutorial_T1", 1);
    }

    public static bool GetTrapState() {
        return PlayerPrefs.GetInt("Tutorial_Trap", 0) == 1;
    }
    public static void SetTrapState() {
        GameManager.getInstance().TrackGuide(GameManager.eTrackGuideType.trap);
        PlayerPrefs.SetInt("Tutorial_Trap", 1);
    }
}
