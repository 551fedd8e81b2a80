/*
 * Holds game-wide state in static fields, so values outlive scene changes: points, microphone
 * locks, tutorial counters, store flags and the last search. Awake creates the Files folder under
 * persistentDataPath and loads persisted values from PlayerPrefs. Scripts reading these fields
 * therefore depend on this Awake having run. UnlockContent clears every microphone lock in memory
 * and in PlayerPrefs. AnalyticSend wraps one key/value pair into a Unity Analytics custom event.
 */
using UnityEngine;
using System.IO;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class Var : MonoBehaviour {

    public static int closeBtnMic;

    /// <summary>
    /// Slot 0 is open from the start and never loaded. Slots 1–4 load as 1 unless 0 was saved.
    /// </summary>
    public static int[] closeMic = new int[] { 0, 1, 1, 1, 1};

    public static float[] micPoints = new float[]{1, 1.1f, 1.15f, 1.2f, 1.25f};

    //Get current Mic
    public static int currentMic;

    public static int[] voiceAnalisys = new int[5];

    public static bool closeDetail = true;
    public static bool closeX2 = true;

    public static int AllUserPoint;
    public static float resultPercent;

    public static float userPoints;

    public static string nameTrack;
    public static string videoID;
    public static string userResult;

    public static bool isDoublePoints = true;

    public static string lastQuery;

    public static string pathTrackGallery;

    public static int ruleMenu;

    public static int ruleTrack;
    public static int ruleGame;
    public static int ruleResult;

    void Awake()
    {
        // Combines with the platform separator, giving a Files folder inside persistentDataPath.
        pathTrackGallery = Path.Combine(Application.persistentDataPath, "Files");
        if(!Directory.Exists(pathTrackGallery))
        {
            Directory.CreateDirectory(pathTrackGallery);
        }

        AllUserPoint = PlayerPrefs.GetInt ("AllUserPoint", 0);

		// Starts at 1 so slot 0 keeps its built-in value. The keys read are closeMic1 to
		// closeMic4.
		for (int i=1; i<closeMic.Length; i++) {
            closeMic[i] = PlayerPrefs.GetInt("closeMic"+i, 1);
		}

        closeBtnMic = PlayerPrefs.GetInt("closeBtnMic", 1);
        currentMic = PlayerPrefs.GetInt("currentMic", 0);


        // The tutorial counters default to 0, the first step. -1 is saved when a tutorial
        // finishes, and then its component destroys itself on Awake.
        ruleMenu = PlayerPrefs.GetInt("ruleMenu", 0);
        ruleTrack = PlayerPrefs.GetInt("ruleTrack", 0);
        ruleGame = PlayerPrefs.GetInt("ruleGame", 0);
        ruleResult = PlayerPrefs.GetInt("ruleResult", 0);
        countRating = PlayerPrefs.GetInt("countRating", 0);
        StoreNoAds = PlayerPrefs.GetInt("StoreNoAds", 0);
        StoreUnlockContent = PlayerPrefs.GetInt("StoreUnlockContent", 0);
    }

    
    public static void UnlockContent()
    {
        // Writes the same keys Awake reads, so the unlock survives restarts.
        Var.closeBtnMic = 0;
        PlayerPrefs.SetInt("closeBtnMic", 0);   
        for (int i = 1; i < Var.closeMic.Length; i++)
        {
            Var.closeMic[i] = 0;
            PlayerPrefs.SetInt("closeMic" + i, 0);
        }
    }

    public static int countRating;

    public static void AnalyticSend(string titleEvent, string paramName, object paramValue)
    {
        // Builds a new one-entry dictionary for each call and passes paramValue to Analytics
        // unchanged.
        Analytics.CustomEvent(titleEvent, new Dictionary<string, object>
            {
                { paramName, paramValue },
            });
    }

    public static string mModeDial;


    public static int StoreNoAds;
    public static int StoreUnlockContent;


}
