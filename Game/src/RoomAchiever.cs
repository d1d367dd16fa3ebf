/*
 * Room whose child named Cover is hidden timeToUncover seconds after the player enters, after
 * which the achiever monitor is updated.
 */
using UnityEngine;

public class RoomAchiever : Room_Obstoleto
{
    public float timeToUncover = 0.5f;

    protected override void PlayerEntra()
    {
        base.PlayerEntra();
        Invoke("HideCover", timeToUncover);
    }

    private void HideCover()
    {
        GameObject cover = gameObject.transform.Find("Cover").gameObject;
        cover.SetActive(false);
        MonitorCentral.UpdateMonitorAchiever();
    }
}
