/*
 * Holds colors set in the inspector and serves them through a singleton. Awake registers the
 * instance and maps each of the six user kinds to its color field. GetUserColor reads that map.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColorContainer : MonoBehaviour {
    private static ColorContainer _instance;

    public static ColorContainer Instance { get{ return _instance; } }

    public List<Color> floorColors;

    public Dictionary<Users, Color> usersColor;
    public Color free_spirit;
    public Color player;
    public Color disruptor;
    public Color achiever;
    public Color socializer;
    public Color philantropist;

    void Awake() {
        if (_instance != null && _instance != this)
            Destroy(this.gameObject);
        else
            _instance = this;
        // The map copies the field values when Awake runs, so later edits to the fields do not
        // reach GetUserColor.
        usersColor = new Dictionary<Users, Color>() {
            {Users.free_spirit, free_spirit},
            {Users.player, player},
            {Users.disruptor, disruptor},
            {Users.achiever, achiever},
            {Users.socializer, socializer},
            {Users.philantropist, philantropist}
        };
    }

    public Color GetUserColor(Users user) {
        return usersColor[user];
    }

    public Color GetFloorColor(int floor) {
        // Floors start at 1 and reach past the list end reuse the last color. For example, with 3
        // colors, floor 5 gives index 4, which is clamped to 2.
        floor--;
        if (floor >= floorColors.Count) {
            floor = floorColors.Count-1;
        }
        return floorColors[floor];
    }
}
