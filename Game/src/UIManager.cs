/*
 * Singleton that persists across scenes and feeds the HUD: the health bar, the coin count, six
 * score boxes, and a cover panel that announces each floor or the player's death. Awake finds the
 * cover and the health bar by name and throws if either is missing. The coin and score boxes are
 * looked up lazily on their first update, so they may appear after this object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    private static UIManager _instance;
    public static UIManager Instance
    {
        get { return _instance; }
    }

    public HealthBar healthBar;
    public TextInterfaceScript coinInterfaceScript;

    public TextInterfaceScript freeSpiritScript;
    public TextInterfaceScript playerScript;
    public TextInterfaceScript disruptorScript;
    public TextInterfaceScript achieverScript;
    public TextInterfaceScript socializerScript;
    public TextInterfaceScript philantropistScript;

    public GameObject levelCover;

    public void Awake()
    {
        // A second copy destroys its own GameObject, and the first instance stays in place.
        if(_instance != null && _instance != this)
        {
            Destroy(gameObject);
        } 
        else
        {
            _instance=  this;
        }
        // Keeps the HUD, along with the references found below, across scene loads.
        DontDestroyOnLoad(gameObject);

        levelCover = GameObject.Find("Level Cover");
        if (levelCover == null) throw new System.Exception("Level cover not found.");
        healthBar = GameObject.Find("HealthBar").GetComponent<HealthBar>();
        //si sigue siendo nulo es que no esta en la escena
        if (healthBar == null)
        {
            Debug.Log("No se ha encontrado la HealthBar");
            throw new System.Exception("ERROR in Player Start(): HelathBar not found.");
        }
    }


    public void UpdateCoins(int value)
    {
        if (coinInterfaceScript == null)
        {
            // Found by name on first use, then cached in the field for later calls.
            coinInterfaceScript = GameObject.Find("CoinBox").GetComponent<TextInterfaceScript>();
        }
        if (coinInterfaceScript == null)
        {
        }
        else coinInterfaceScript.SetIntValue(value);
    }

    public void UpdateScores(float[] scores)
    {
        // Boxes are searched for only while at least one of them is still unset.
        if (freeSpiritScript == null || playerScript == null || disruptorScript == null
            || achieverScript == null || socializerScript == null || philantropistScript == null)
        {
            CheckScoreBoxes();
        }
        // The order matches the scores array and Users: index 0 is free spirit and index 5 is
        // philantropist, so scores needs at least six entries.
        TextInterfaceScript[] scoresArray =
        {
            freeSpiritScript, playerScript, disruptorScript, achieverScript, socializerScript, philantropistScript
        };
        for (int i = 0; i < scoresArray.Length; i++)
        {
            scoresArray[i].SetFloatValue(scores[i]);
        }
    }

    private void CheckScoreBoxes()
    {

        // A box is searched for only if its field is empty, so references assigned in the
        // inspector are kept.
        if (freeSpiritScript == null) freeSpiritScript = GameObject.Find("FreeSpiritBox").GetComponent<TextInterfaceScript>();
        if (playerScript == null) playerScript = GameObject.Find("PlayerBox").GetComponent<TextInterfaceScript>();
        if (disruptorScript == null) disruptorScript = GameObject.Find("DisruptorBox").GetComponent<TextInterfaceScript>();
        if (achieverScript == null) achieverScript = GameObject.Find("AchieverBox").GetComponent<TextInterfaceScript>();
        if (socializerScript == null) socializerScript = GameObject.Find("SocializerBox").GetComponent<TextInterfaceScript>();
        if (philantropistScript == null) philantropistScript = GameObject.Find("PhilantropistBox").GetComponent<TextInterfaceScript>();
        // Throws if any box is still missing after the search.
        if (freeSpiritScript == null || playerScript == null || disruptorScript == null
            || achieverScript == null || socializerScript == null || philantropistScript == null)
            throw new System.Exception("ERROR: UIManager en CheckBoxScores. Alguno no funciona.");
    }

    /// <summary>
    /// Shows "Floor N" for one second. HideLevelCover is scheduled by name through Invoke, so
    /// renaming that method stops the cover from hiding.
    /// </summary>
    public void ShowLevelCover(int floor)
    {
        Text text = levelCover.GetComponentInChildren<Text>();
        text.text = "Floor " + floor;
        levelCover.SetActive(true);
        Invoke("HideLevelCover", 1f);
    }

    private void HideLevelCover()
    {
        levelCover.SetActive(false);
    }

    public void ShowDeadCover(int floor)
    {

        Text text = levelCover.GetComponentInChildren<Text>();
        // Uses the plural for values above 1: 3 gives "3 floors." while 1 gives "1 floor.".
        if (floor > 1)
        {
            text.text = "Your have survived " + floor + " floors.";
        }
        else
        {
            text.text = "Your have survived " + floor + " floor.";
        }
        // A new floor's cover may still be waiting to hide; the death cover stays.
        CancelInvoke("HideLevelCover");
        levelCover.SetActive(true);

    }


    /// <summary>
    /// Forwards to the bar found in Awake; HealthBar sets the slider to 0 for values of zero or
    /// below.
    /// </summary>
    public void SetHealth(float health)
    {
        healthBar.SetHealth(health);
    }

    public void SetMaxHealth(float max_value)
    {
        healthBar.SetMaxHealth(max_value);
    }
}
