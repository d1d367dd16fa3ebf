// The engine's part, on the engine stand-in in stubs/: the game's scene and the prefabs under
// Resources, built in code as the Unity editor would hold them. Art is blank: no sprites.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class ExampleScene
{
    /// <summary>
    /// The layer every projectile is put on; collisions within this layer are switched off below,
    /// so the three shots of one volley don't hit each other.
    /// </summary>
    const int ProjectileLayer = 8;
    /// <summary>
    /// Folder and cover names for the six users; each of them gets a UVC cover prefab on every
    /// floor.
    /// </summary>
    static readonly string[] users = { "Achiever", "Disruptor", "FreeSpirit", "Philantropist", "Player", "Socializer" };
    /// <summary>The names of the tiles a room lays.</summary>
    public static readonly string[] tiles = { "Floor(Clone)", "Wall(Clone)", "OuterWall(Clone)", "Door(Clone)" };

    /// <summary>Starts afresh: the prefabs of floors 1 to 3, then the scene. Step runs its frames.</summary>
    public static void Load()
    {
        Engine.Reset();
        Physics2D.IgnoreLayerCollision(ProjectileLayer, ProjectileLayer);
        // Filled in while the prefabs are built and then handed to the scene, where the weapon
        // takes it as its projectile.
        GameObject projectile = null;
        Engine.BuildPrefabs(() =>
        {
            projectile = Sprite("Projectil");
            projectile.tag = "Projectil";
            projectile.layer = ProjectileLayer;
            // The effect's clone name, ProjectileEffect(Clone), is what JobTests counts as a shot
            // that has vanished.
            projectile.AddComponent<Projectil>().destroyEffect = new GameObject("ProjectileEffect");
            projectile.AddComponent<Rigidbody2D>();
            projectile.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
            // Floors 1 to 3 each get their own set under their own folder; no floor past 3 has
            // one.
            for (int floor = 1; floor <= 3; floor++)
                FloorPrefabs("Prefabs/FloorPrefabs/Floor" + floor + "/");
        });
        // The scene is built only after all prefabs exist.
        Engine.LoadScene(() => Scene(projectile));
    }

    static void FloorPrefabs(string folder)
    {
        Resources.Add(folder + "Tiles/FloorBackground/Floor", Sprite("Floor"));
        // Walls are solid colliders, while doors and exits below are triggers.
        Resources.Add(folder + "Tiles/OuterWalls/OuterWall", Box(Sprite("OuterWall"), 1f, false).gameObject);
        Resources.Add(folder + "Tiles/Walls/Wall", Box(Sprite("Wall"), 1f, false).gameObject);
        Resources.Add(folder + "Tiles/Doors/Door", Box(Sprite("Door"), 1f, true).gameObject.AddComponent<Door>().gameObject);
        Resources.Add(folder + "Tiles/Exits/Exit", Box(Sprite("Exit"), 1f, true).gameObject.AddComponent<Exit>().gameObject);

        GameObject boss = Sprite("Boss");
        BossScript bossScript = boss.AddComponent<BossScript>();
        // With 10 health and 25 contact damage, three 2-damage shots leave 4, and four contacts
        // empty the player's 100.
        bossScript.maxHealth = 10f;
        bossScript.collisionDamage = 25f;
        bossScript.destroyEffect = Sprite("Explosion");
        // The script gets its own Rigidbody2D and a solid 2 by 2 box.
        bossScript.rigidbody = boss.AddComponent<Rigidbody2D>();
        bossScript.boxcollider = Box(boss, 2f, false);
        // The death clip's event.
        boss.AddComponent<Animator>().events.Add(("Dead", 0.5f, "DestroyBoss"));
        Resources.Add(folder + "UserPrefabs/Achiever/Boss", boss);

        Resources.Add(folder + "UserPrefabs/Player/SlotMachine", Box(Sprite("SlotMachine"), 1f, false).gameObject.AddComponent<SlotMachine>().gameObject);
        Resources.Add(folder + "UserPrefabs/Philantropist/WishWell", Box(Sprite("WishWell"), 1f, false).gameObject.AddComponent<WishWell>().gameObject);
        // A 3 by 3 trigger, larger than the other props, so contact begins further from the NPC.
        GameObject npc = Box(Sprite("NPC"), 3f, true).gameObject;
        npc.AddComponent<DialogueTrigger>().dialogue = new Dialogue
        {
            name = "Ana",
            sentences = new[] { "Hola, viajero.", "Busca la salida.", "Suerte." }
        };
        Resources.Add(folder + "UserPrefabs/Socializer/NPC", npc);
        // No script of the game serves these two: blank placeholders.
        Resources.Add(folder + "UserPrefabs/FreeSpirit/FreeSpirit", new GameObject("FreeSpirit"));
        Resources.Add(folder + "UserPrefabs/Disruptor/Disruptor", new GameObject("Disruptor"));
        // Stored under a path ending in Variant but named without it, so clones read UVC_Achiever
        // and so on, as the room contents checks expect.
        foreach (string user in users)
            Resources.Add(folder + "UserVisualizationCovers/UVC_" + user + " Variant", new GameObject("UVC_" + user));
    }

    static void Scene(GameObject projectile)
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        // Depth -10 is the z offset the tests add to a room's centre when they check where the
        // camera should be.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>().speedCameraChange = 40f;

        new GameObject("RoomController").AddComponent<RoomController>();
        ColorContainer colors = new GameObject("ColorContainer").AddComponent<ColorContainer>();
        // One colour per built floor; later floors fall back to the last.
        colors.floorColors = new List<Color> { new Color(0.8f, 0.8f, 0.8f), new Color(0.6f, 0.7f, 0.9f), new Color(0.9f, 0.6f, 0.5f) };
        colors.free_spirit = new Color(0.2f, 0.8f, 0.2f);
        colors.player = new Color(0.9f, 0.8f, 0.1f);
        colors.disruptor = new Color(0.8f, 0.1f, 0.1f);
        colors.achiever = new Color(0.6f, 0.2f, 0.8f);
        colors.socializer = new Color(0.1f, 0.6f, 0.9f);
        colors.philantropist = new Color(0.9f, 0.5f, 0.7f);

        Child(new GameObject("Level Cover"), "Text").AddComponent<Text>();
        GameObject healthBar = new GameObject("HealthBar");
        healthBar.AddComponent<Slider>();
        // Red at 0 blends to green at 1, so at 0.75 the fill has r 0.25 and g 0.75.
        healthBar.AddComponent<HealthBar>().gradient = new Gradient
        {
            colorKeys = new[] { new GradientColorKey(Color.red, 0f), new GradientColorKey(new Color(0f, 1f, 0f), 1f) }
        };
        Child(healthBar, "Fill").AddComponent<Image>();
        ScoreBox("CoinBox", "Coins: ");
        ScoreBox("FreeSpiritBox", "Free spirit: ");
        ScoreBox("PlayerBox", "Player: ");
        ScoreBox("DisruptorBox", "Disruptor: ");
        ScoreBox("AchieverBox", "Achiever: ");
        ScoreBox("SocializerBox", "Socializer: ");
        ScoreBox("PhilantropistBox", "Philantropist: ");
        new GameObject("UIManager").AddComponent<UIManager>();

        DialogueManager dialogue = new GameObject("DialogueBox").AddComponent<DialogueManager>();
        dialogue.nameText = Child(dialogue.gameObject, "Name").AddComponent<Text>();
        dialogue.dialogueText = Child(dialogue.gameObject, "Dialogue").AddComponent<Text>();
        dialogue.animator = dialogue.gameObject.AddComponent<Animator>();

        GameObject player = new GameObject("Player") { tag = "Player" };
        // With 100 health, each 25-point contact takes a quarter.
        player.AddComponent<Player>().maxHealth = 100f;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        GameObject weapon = Child(player, "Weapon");
        weapon.AddComponent<SpriteRenderer>();
        WeaponThree weaponThree = weapon.AddComponent<WeaponThree>();
        // A 0.3 s cooldown between volleys.
        weaponThree.timeShot = 0.3f;
        weaponThree.projectile = projectile;
        weaponThree.shotPoint = Child(weapon, "ShotPoint").transform;
        // Shots start 0.8 units along the weapon's local x, ahead of the player.
        weaponThree.shotPoint.localPosition = new Vector3(0.8f, 0f);
    }

    /// <summary>The names of what a room holds besides its tiles.</summary>
    public static string[] Contents(RoomInjectable room)
    {
        // Only direct children of Holder count, inactive ones included and tiles excluded, with
        // (Clone) dropped from each name.
        Transform holder = room.transform.Find("Holder");
        return holder.GetComponentsInChildren<Transform>(true)
            .Where(t => t.parent == holder && !tiles.Contains(t.name))
            .Select(t => t.name.Replace("(Clone)", "")).ToArray();
    }

    static GameObject Sprite(string name)
    {
        GameObject sprite = new GameObject(name);
        sprite.AddComponent<SpriteRenderer>();
        return sprite;
    }

    static BoxCollider2D Box(GameObject owner, float size, bool trigger)
    {
        // Reuses a collider already on the object, so calling Box again resizes it instead of
        // adding a second.
        BoxCollider2D box = owner.GetComponent<BoxCollider2D>() ?? owner.AddComponent<BoxCollider2D>();
        box.size = new Vector2(size, size);
        box.isTrigger = trigger;
        return box;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static void ScoreBox(string name, string baseText)
    {
        GameObject box = new GameObject(name);
        box.AddComponent<TextInterfaceScript>().baseText = baseText;
        // The text child starts as the base text followed by 0, before any score is set.
        Child(box, "Text").AddComponent<Text>().text = baseText + "0";
    }
}
