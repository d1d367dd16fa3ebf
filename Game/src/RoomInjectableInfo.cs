/*
 * Wraps a list of prefabs handed in at construction.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoomInjectableInfo
{
    private List<GameObject> prefabs;
    public RoomInjectableInfo(List<GameObject> prefabs)
    {
        this.prefabs = prefabs;
    }
}
