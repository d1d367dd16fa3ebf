/*
 * Keeps one progress score per user type in a static table, raised by game events such as entering
 * rooms, playing the slot machine or killing a boss; after each change the six scores go to the UI
 * as an array and to the log as text.
 */
using System.Collections.Generic;
using UnityEngine;

public static class MonitorCentral
{
    /// <summary>
    /// Every user starts at zero, and the static table keeps its values for the rest of the run.
    /// </summary>
    public static Dictionary<Users, float> completed = new Dictionary<Users, float>
    {
        {Users.free_spirit,  0},
        {Users.player,       0},
        {Users.disruptor,    0},
        {Users.achiever,     0},
        {Users.socializer,   0},
        {Users.philantropist,0}
    };
    static int rooms = 0;

    public static float GetSingleScore(Users user)
    {
        return completed[user];
    }

    /// <summary>
    /// Fixes the order of the six scores in the array handed to the UI.
    /// </summary>
    public static float[] GetScoreArray()
    {
        float[] scores = new float[] { GetSingleScore(Users.free_spirit), GetSingleScore(Users.player), GetSingleScore(Users.disruptor),
        GetSingleScore(Users.achiever), GetSingleScore(Users.socializer), GetSingleScore(Users.philantropist) };
        return scores;
    }

    public static string GetStringCompleted()
    {
        string text = "Completed: " + "Free_spirit: " + completed[Users.free_spirit] + " |" + "Player: " +
            completed[Users.player] + " |" + "Disruptor: " + completed[Users.disruptor] + " |" +
            "Achiever: " + completed[Users.achiever] + " |" + "Socializer: " + completed[Users.socializer] + " |" +
            "Philantropist: " + completed[Users.philantropist];
        return text;
    }

    public static void UpdateMonitorFreeSpirit()
    {
        // Each call counts one more room; with 12 rooms, a third call gives 3 / 12 = 0.25, and the
        // float cast keeps the division from truncating to 0.
        rooms++;
        int totalRooms = RoomController.Instance.GetNumberOfRooms();
        completed[Users.free_spirit] = (float)rooms / totalRooms;
        ShowCompletedDebug();
    }
    public static void UpdateMonitorPlayer()
    {
        // Five calls bring this score to 1.0.
        completed[Users.player] += 0.2f;
        ShowCompletedDebug();
    }
    public static void UpdateMonitorDisruptor()
    {
        completed[Users.disruptor] += 1f;
        ShowCompletedDebug();
    }
    
    public static void UpdateMonitorAchiever()
    {
        completed[Users.achiever] += 1f;
        ShowCompletedDebug();
    }

    public static void UpdateMonitorSocializer()
    {
        completed[Users.socializer] += 1f;
        ShowCompletedDebug();
    }
    public static void UpdateMonitorPhilantropist()
    {
        completed[Users.philantropist] += 1f;
        ShowCompletedDebug();
    }
    public static void ShowCompletedDebug()
    {
        // Needs a UIManager instance in the scene.
        UIManager.Instance.UpdateScores(GetScoreArray());
        Debug.Log(GetStringCompleted());
    }
}
