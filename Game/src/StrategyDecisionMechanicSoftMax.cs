/*
 * Chooses user types at random with probabilities from a softmax of their scores, so higher scores
 * are likelier but every type keeps some chance; the cumulative distribution is sampled by finding
 * the first bound above a uniform random value.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

public class StrategyDecisionMechanicSoftMax : StrategyDecisionMechanic
{
    /*
     *
     * Implementación del mecanismo softmax para Dynamic Decision Making 
     *
     */

    private double[] ComputeSoftmaxSuma(float[] scores)
    {
        double[] softmaxScores = new double[scores.Length];
        for (int i = 0; i < scores.Length; i++) softmaxScores[i] = scores[i]; //Converting from floats into doubles for precision

        // Each exp(score) is divided by their sum; scores {0, 0} give 0.5 each, and a score 1
        // higher gets about 2.7 times the weight.
        var exps = softmaxScores.Select(z => Math.Exp(z));
        double sum_z_exp = exps.Sum();
        var softmax = exps.Select(j => j / sum_z_exp).ToList();

        // create actual probability distribution
        double[] cumsum = new double[softmax.Count()];
        // Running totals turn the probabilities into cumulative bounds, so 0.25 and 0.75 become
        // 0.25 and 1.0.
        for (int index = 0; index < softmax.Count(); index++)
        {
            if (index == 0)
                cumsum[0] = softmax[0];
            else
                cumsum[index] = cumsum[index - 1] + softmax[index];
        }
        return cumsum;
    }

    public Users ChooseUser(float[] scores)
    {
        double[] cumsum = ComputeSoftmaxSuma(scores);

        float randomValue = UnityEngine.Random.Range(0.0f, 1.0f);
        Debug.Log("Random: " + Math.Round(randomValue, 3));

        // Defaults to the last user when the random value is not below any bound, as when it is
        // exactly 1.0.
        var index = (cumsum.Count() - 1);
        for (int i = 0; i < cumsum.Count(); i++)
        {
            if (randomValue < cumsum[i])
            {
                index = i;
                Debug.Log("Valor de i: " + i);
                break;
            }
        }
        // The index is cast straight to Users, so the score array order must follow the Users
        // numbering.
        Users user = (Users)index;
        Debug.Log("Prefabs del user: " + user + ", indice " + index);
        return user;
    }

    public List<Users> ChooseNUsers(float[] scores, int n)
    {
        double[] cumsum = ComputeSoftmaxSuma(scores);
        List<Users> users = new List<Users>();
        for (int count = 0; count < n; count++)
        {
            // Each draw is independent, so the list may repeat users.
            float randomValue = UnityEngine.Random.Range(0.0f, 1.0f);

            var index = (cumsum.Count() - 1);
            for (int i = 0; i < cumsum.Count(); i++)
            {
                if (randomValue < cumsum[i])
                {
                    index = i;
                    break;
                }
            }
            Users user = (Users)index;
            users.Add(user);
        }
        return users;
    }

    public List<GameObject> GetPrefabs(float[] scores)
    {
        Users user = ChooseUser(scores);
        return PrefabContainer.GetPrefabsForUser(user);
    }
}
