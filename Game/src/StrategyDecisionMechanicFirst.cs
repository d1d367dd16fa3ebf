/*
 * Picks the user type with the highest score, breaking ties at random, and returns that user's
 * first prefab.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class StrategyDecisionMechanicFirst : StrategyDecisionMechanic
{
    /*
     *
     * Implementación del mecanismo primero para Dynamic Decision Making 
     *
     */

    public List<Users> ChooseNUsers(float[] scores, int n)
    {
        Users user = ChooseUser(scores);
        List<Users> users = new List<Users>();
        for (int count = 0; count < n; count++)
        {
            // The same chosen user fills all n slots; an n of 0 gives an empty list.
            users.Add(user);
        }
        return users;
    }

    public Users ChooseUser(float[] scores)
    {
        float max = scores.Max();

        List<int> indexes = new List<int>();
        for (int i = 0; i < scores.Length; i++)
        {
            // Exact float equality collects every index tied at the maximum, so scores {1, 0, 1,
            // 0, 0, 0} give indexes 0 and 2.
            if (scores[i] == max)
                indexes.Add(i);
        }
        int chosenOne = indexes[Random.Range(0, indexes.Count)];
        Users user = (Users)chosenOne;
        Debug.Log("Prefabs del user: " + user + ", indice " + chosenOne);
        return user;
    }

    public List<GameObject> GetPrefabs(float[] scores)
    {
        Users user = ChooseUser(scores);
        return PrefabContainer.GetPrefabsForUser(user);
    }
}
