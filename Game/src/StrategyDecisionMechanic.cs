/*
 * Contract for choosing prefabs and user types from the player's score array.
 */
using System.Collections.Generic;
using UnityEngine;

interface StrategyDecisionMechanic
{
    List<GameObject> GetPrefabs(float[] scores);
    Users ChooseUser(float[] scores);
    List<Users> ChooseNUsers(float[] scores, int n);

}
