/*
 * Drives the game end to end, one test per behaviour, from the state GameTest sets up: a freshly
 * loaded scene with all scores at zero and floor 1 already built. Tests act through what the game
 * reads, namely the player's position, the input axes, the mouse position and clicks, or they call
 * public methods directly. They then advance time with Engine.Step and check objects found in the
 * scene, the text of the score boxes and MonitorCentral's scores. Many assertions hold only at an
 * exact frame count, so adding or removing a Step call changes what they see.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Tests
{
    /// <summary>One test for each job the game offers, through the game as the example's scene joins it.</summary>
    public class JobTests : GameTest
    {
        /// <summary>
        /// The four unit offsets to a cell's right, left, upper and lower neighbours on the room
        /// grid.
        /// </summary>
        static readonly (int, int)[] sides = { (1, 0), (-1, 0), (0, 1), (0, -1) };

        [Test]
        public void Start_BuildsFloorOne()
        {
            // Keys rooms by grid cell; ToDictionary throws on a repeated key, so this also checks
            // that no two rooms share a cell.
            Dictionary<(int, int), RoomInjectable> cells = All<RoomInjectable>().ToDictionary(Cell);
            Assert.AreEqual(8, cells.Count);
            foreach (KeyValuePair<(int, int), RoomInjectable> cell in cells)
                Assert.AreEqual(new Vector3(18 * cell.Key.Item1, 10 * cell.Key.Item2, 0f), cell.Value.transform.position);
            // The start room at the origin holds nothing but its tiles.
            Assert.IsEmpty(ExampleScene.Contents(cells[(0, 0)]));

            // A tree joins the 8 rooms with 7 doorways, a door on each side of each; every door faces a room.
            Door[] doors = All<Door>();
            Assert.AreEqual(14, doors.Length);
            foreach (Door door in doors)
            {
                // The door's offset from its room's centre tells which side it sits on; rooms
                // reach 9 units left and right and 5 up and down, as the 19 by 11 floor count
                // below bears out.
                Vector3 offset = door.transform.position - RoomOf(door).transform.position;
                (int x, int y) = Cell(RoomOf(door));
                // Dividing by 9 and 5 and taking the sign turns an edge offset into a step to the
                // next cell: an offset of (9, 0) gives (1, 0), and (0, -5) gives (0, -1).
                Assert.IsTrue(cells.ContainsKey((x + Math.Sign((int)offset.x / 9), y + Math.Sign((int)offset.y / 5))));
            }
            // The border of a 19 by 11 room has 2 × 19 + 2 × 9 = 56 tiles; the count expects each
            // of the 14 doors to take the place of one outer-wall tile.
            Assert.AreEqual(8 * 56 - 14, All<Transform>().Count(t => t.name == "OuterWall(Clone)"));
            // Every room lays a full 19 by 11 floor, 209 tiles, one under every cell of the room.
            Assert.AreEqual(8 * 19 * 11, All<Transform>().Count(t => t.name == "Floor(Clone)"));

            // Counts how many of a cell's four sides have a room next to them.
            Func<(int, int), int> neighbours = c => sides.Count(s => cells.ContainsKey((c.Item1 + s.Item1, c.Item2 + s.Item2)));
            // The exit must sit in one of the least-joined rooms other than the start, for example
            // a dead end with a single neighbour.
            Assert.AreEqual(cells.Keys.Where(c => c != (0, 0)).Min(neighbours), neighbours(Cell(RoomOf(Find<Exit>()))));
            // Each room's contents are joined into one string, so a user room reads as its prefab
            // then its UVC cover; the start room gives the empty string and the exit room just
            // Exit.
            CollectionAssert.AreEquivalent(
                new[] { "Boss UVC_Achiever", "Disruptor UVC_Disruptor", "FreeSpirit UVC_FreeSpirit", "WishWell UVC_Philantropist",
                    "SlotMachine UVC_Player", "NPC UVC_Socializer", "Exit", "" },
                cells.Values.Select(r => string.Join(" ", ExampleScene.Contents(r))));

            // Floor 1 opens behind a cover naming the floor, with health full at maxHealth 100 and
            // coins at 5, padded to two digits.
            Assert.AreEqual("Floor 1", Box("Level Cover"));
            Assert.AreEqual(100f, GameObject.Find("HealthBar").GetComponent<Slider>().value);
            Assert.AreEqual("Coins: 05", Box("CoinBox"));
            // Fifty frames later the cover has been destroyed, so Find returns null.
            Engine.Step(50);
            Assert.IsNull(GameObject.Find("Level Cover"));
        }

        [Test]
        public void Move_AxesMoveThePlayerAndStopPlayerHoldsItOneFrame()
        {
            Rigidbody2D body = player.GetComponent<Rigidbody2D>();
            Input.SetAxis("Horizontal", 1f);
            Input.SetAxis("Vertical", 1f);
            Engine.Step(2);
            // Both axes at 1 give a diagonal that is normalised to speed 10: 10 / √2 ≈ 7.071 on
            // each axis.
            Assert.AreEqual(10f / Math.Sqrt(2), body.velocity.x, 1e-4);
            Assert.AreEqual(10f / Math.Sqrt(2), body.velocity.y, 1e-4);

            // After the frame that applies StopPlayer the position holds for one more frame; then
            // the axes, still at 1, move the player again.
            player.StopPlayer();
            Engine.Step();
            Vector3 stopped = player.transform.position;
            Engine.Step();
            Assert.AreEqual(stopped, player.transform.position);
            Engine.Step();
            Assert.AreNotEqual(stopped, player.transform.position);
        }

        [Test]
        public void EnterRoom_CameraGlidesThereAndFirstEntryCountsForFreeSpirit()
        {
            // Finds the room holding the FreeSpirit placeholder by going up from the placeholder
            // to its RoomInjectable.
            RoomInjectable room = RoomOf(All<Transform>().Single(t => t.name == "FreeSpirit(Clone)"));
            float before = MonitorCentral.GetSingleScore(Users.free_spirit);
            Touch(room);
            // Entering a room for the first time adds exactly 1/8 to the free spirit score.
            Assert.AreEqual(before + 1f / 8f, MonitorCentral.GetSingleScore(Users.free_spirit), 1e-6);
            Transform camera = Camera.main.transform;
            Vector3 centre = room.transform.position + new Vector3(0f, 0f, -10f);
            // Right after entry the camera is still more than a unit from the room's centre at
            // depth -10, so it glides rather than jumps; 200 frames later it has arrived.
            Assert.Greater(Vector3.Distance(camera.position, centre), 1f);
            Engine.Step(200);
            Assert.AreEqual(0f, Vector3.Distance(camera.position, centre), 0.1f);

            // Leaving and coming back makes a second entry to the same room, which adds nothing.
            Leave();
            Touch(room);
            Assert.AreEqual(before + 1f / 8f, MonitorCentral.GetSingleScore(Users.free_spirit), 1e-6);
        }

        /// <summary>
        /// Counts shots fired as the projectiles still flying plus the effects left by those
        /// already gone, so a shot counts whether or not it has vanished yet.
        /// </summary>
        static int Fired() => All<Projectil>().Length + All<Transform>().Count(t => t.name == "ProjectileEffect(Clone)");

        [Test]
        public void AimAndShoot_WeaponTurnsFlipsAndFiresThreeOnceTheCooldownAllows()
        {
            WeaponThree weapon = Find<WeaponThree>();
            // A mouse point on the player's left: the weapon turns to 180 degrees, and both the
            // weapon and the player sprite flip.
            Input.mousePosition = new Vector3(500f, 500f);
            Engine.Step();
            Assert.AreEqual(180f, weapon.transform.eulerAngles.z, 1e-3);
            Assert.IsTrue(weapon.GetComponent<SpriteRenderer>().flipY);
            Assert.IsTrue(player.GetComponent<SpriteRenderer>().flipX);

            // One click fires three projectiles, one along the aim and one 20 degrees to each side
            // of it.
            Input.Click(new Vector3(500f, 500f));
            Engine.Step(2);
            CollectionAssert.AreEquivalent(new[] { 160.0, 180.0, 200.0 }, All<Projectil>().Select(p => Math.Round(p.transform.eulerAngles.z)));
            // A second click two frames later, well inside the 0.3 s timeShot cooldown, fires
            // nothing.
            Input.Click(new Vector3(500f, 500f));
            Engine.Step(2);
            Assert.AreEqual(3, Fired());
            // Fifteen more frames bring the time since the first volley to about 19 × 0.02 = 0.38
            // s, past the cooldown, and by then a second volley of three has gone off.
            Engine.Step(15);
            Assert.AreEqual(6, Fired());

            // A point on the right turns both flips off again.
            Input.mousePosition = new Vector3(1300f, 500f);
            Engine.Step();
            Assert.IsFalse(weapon.GetComponent<SpriteRenderer>().flipY);
            Assert.IsFalse(player.GetComponent<SpriteRenderer>().flipX);
        }

        [Test]
        public void Projectiles_FlyAlongTheAimVanishAfterMaxTimeOrOnAHitAndHurtEnemies()
        {
            Input.Click(new Vector3(500f, 500f));
            // Three frames after the click the volley is out; the straight shot is the one at 180
            // degrees.
            Engine.Step(3);
            Projectil straight = All<Projectil>().Single(p => Math.Round(p.transform.eulerAngles.z) == 180.0);
            Vector3 start = straight.transform.position;
            Engine.Step(10);
            // Ten frames move it speed × 0.2 along -x, so one frame is 0.02 s, and its height does
            // not change.
            Assert.AreEqual(start.x - straight.speed * 0.2f, straight.transform.position.x, 1e-3);
            Assert.AreEqual(start.y, straight.transform.position.y, 1e-3);
            // The shot still exists 27 frames after the click and is gone after the 28th, when its
            // lifetime runs out; Unity's == reports a destroyed object as null.
            Engine.Step(14);
            Assert.IsTrue(straight != null);
            Engine.Step();
            Assert.IsTrue(straight == null);

            // Touching the player leaves a projectile alone.
            GameObject onPlayer = UnityEngine.Object.Instantiate(Find<WeaponThree>().projectile, player.transform.position, Quaternion.identity);
            Engine.Step();
            Assert.IsTrue(onPlayer != null);

            BossScript boss = Find<BossScript>();
            Vector3 centre = boss.transform.position;
            // The player stands three units left of the boss, and the camera is snapped to the
            // boss's centre, so the click aims at the boss on the player's right.
            player.transform.position = centre + new Vector3(-3f, 0f, 0f);
            CameraController.Instance.SetCameraPositionsInstantly(centre);
            Input.Click(new Vector3(900f, 500f));
            Engine.Step(10);
            // All three projectiles hit at 2 damage each, leaving 10 - 6 = 4 health, and each one
            // is removed on the hit.
            Assert.AreEqual(boss.maxHealth - 3 * 2f, boss.health);
            Assert.IsFalse(All<Projectil>().Any(p => Vector3.Distance(p.transform.position, centre) < 5f));
        }

        [Test]
        public void TakeDamage_EnemyContactCostsHealthAndZeroKillsThePlayer()
        {
            BossScript boss = Find<BossScript>();
            // One contact costs collisionDamage 25, leaving 75 on the bar; the fill at 0.75 of the
            // red-to-green gradient has r 0.25 and g 0.75.
            Touch(boss);
            Assert.AreEqual(75f, player.health);
            Assert.AreEqual(75f, GameObject.Find("HealthBar").GetComponent<Slider>().value);
            Color fill = GameObject.Find("Fill").GetComponent<Image>().color;
            Assert.AreEqual(0.25f, fill.r, 1e-4);
            Assert.AreEqual(0.75f, fill.g, 1e-4);

            // Each Leave ends the contact, so the next Touch starts a new one; three more hits
            // take 75 down to 0, which disables the player and shows the death cover.
            for (int touch = 0; touch < 3; touch++)
            {
                Leave();
                Touch(boss);
            }
            Assert.IsFalse(player.enabled);
            Assert.AreEqual(0f, GameObject.Find("HealthBar").GetComponent<Slider>().value);
            Assert.AreEqual("Your have survived 1 floor.", Box("Level Cover"));
        }

        [Test]
        public void KillTheBoss_AchieverScoreRisesAndTheDeathAnimationRemovesIt()
        {
            BossScript boss = Find<BossScript>();
            Vector3 at = boss.transform.position;
            // The boss was placed in frame 2; its Start sets its health in the next frame.
            Engine.Step();
            // Damage equal to maxHealth kills the boss at once: the achiever score becomes 1,
            // shown as 100, and the Dead flag starts the death animation.
            boss.TakeDamage(boss.maxHealth);
            Assert.AreEqual("Achiever: 100", Box("AchieverBox"));
            Assert.IsTrue(boss.GetComponent<Animator>().GetBool("Dead"));
            // A hit during the death animation doesn't raise the score again.
            boss.TakeDamage(1f);
            Assert.AreEqual("Achiever: 100", Box("AchieverBox"));
            // The death clip's event fires at 0.5 s; 30 frames are 0.6 s, by which time the boss
            // is destroyed and its explosion has been left where it stood.
            Engine.Step(30);
            Assert.IsTrue(boss == null);
            Assert.AreEqual(at, GameObject.Find("Explosion(Clone)").transform.position);
        }

        [Test]
        public void SlotMachine_PaysACoinWinsTwoAndRaisesThePlayerScore()
        {
            SlotMachine slot = Find<SlotMachine>();
            int games = SlotMachine.totalGamesPlayed;
            // A prob of 1 forces a win: the game costs one coin and pays two, so 5 - 1 + 2 = 6.
            slot.prob = 1f;
            Touch(slot);
            Assert.AreEqual("Coins: 06", Box("CoinBox"));
            Assert.AreEqual("Player: 20", Box("PlayerBox"));
            // A prob of 0 forces a loss and brings the coins back to 5; both games are counted.
            slot.prob = 0f;
            Leave();
            Touch(slot);
            Assert.AreEqual("Coins: 05", Box("CoinBox"));
            Assert.AreEqual(games + 2, SlotMachine.totalGamesPlayed);

            // With no coins the count stays at 00, and by now two of the three plays have raised
            // the player score, to 40.
            player.SetCoins(0);
            Leave();
            Touch(slot);
            Assert.AreEqual("Coins: 00", Box("CoinBox"));
            Assert.AreEqual("Player: 40", Box("PlayerBox"));
        }

        [Test]
        public void WishWell_TakesACoinAndRaisesThePhilantropistScore()
        {
            WishWell well = Find<WishWell>();
            // The well takes one of the 5 coins into its own static count and raises the
            // philantropist score to 1, shown as 100.
            Touch(well);
            Assert.AreEqual("Coins: 04", Box("CoinBox"));
            Assert.AreEqual(1, WishWell.coins);
            Assert.AreEqual("Philantropist: 100", Box("PhilantropistBox"));

            // With no coins, a touch changes neither the well's count nor the score.
            player.SetCoins(0);
            Leave();
            Touch(well);
            Assert.AreEqual(1, WishWell.coins);
            Assert.AreEqual("Philantropist: 100", Box("PhilantropistBox"));
        }

        [Test]
        public void Dialogue_TypesEachSentenceAndOnlyTheLastOneRaisesTheSocializerScore()
        {
            DialogueManager box = DialogueManager.instance;
            DialogueTrigger npc = Find<DialogueTrigger>();
            // Touching the NPC opens the box with the speaker's name and starts typing the first
            // sentence.
            Touch(npc);
            Assert.IsTrue(box.animator.GetBool("IsOpen"));
            Assert.AreEqual("Ana", box.nameText.text);
            string typed = box.dialogueText.text;
            // NUnit's StartsWith takes the expected prefix first, so what has been typed so far
            // must be a prefix of the sentence.
            StringAssert.StartsWith(typed, npc.dialogue.sentences[0]);
            Engine.Step();
            // Each frame types exactly one more character.
            Assert.AreEqual(npc.dialogue.sentences[0].Substring(0, typed.Length + 1), box.dialogueText.text);
            // Twenty more frames are enough to finish the first sentence.
            Engine.Step(20);
            Assert.AreEqual(npc.dialogue.sentences[0], box.dialogueText.text);

            // Two calls move on to the third and last sentence, and the score has not risen yet.
            box.DisplayNextSentence();
            box.DisplayNextSentence();
            Engine.Step(20);
            Assert.AreEqual(npc.dialogue.sentences[2], box.dialogueText.text);
            Assert.AreEqual("Socializer: 0", Box("SocializerBox"));
            // Asking for a sentence after the last one closes the box, and only this raises the
            // socializer score.
            box.DisplayNextSentence();
            Assert.IsFalse(box.animator.GetBool("IsOpen"));
            Assert.AreEqual("Socializer: 100", Box("SocializerBox"));

            Leave();
            Touch(npc);
            // Closing a fresh conversation early does not raise the score again.
            box.CloseDialogue();
            Assert.IsFalse(box.animator.GetBool("IsOpen"));
            Assert.AreEqual("Socializer: 100", Box("SocializerBox"));
        }

        [Test]
        public void Exit_LoadsTheNextFloor()
        {
            // Kept so the test can check below that every floor 1 room was destroyed.
            RoomInjectable[] floorOne = All<RoomInjectable>();
            // Touching the exit builds floor 2 at once: the camera and the player go back to the
            // origin, the player comes to rest, the cover names the new floor and prefabs now load
            // from the Floor2 folder.
            Touch(Find<Exit>());
            Assert.AreEqual(2, RoomController.Instance.floorNum);
            Assert.IsTrue(floorOne.All(room => room == null));
            Assert.AreEqual(new Vector3(0f, 0f, -10f), Camera.main.transform.position);
            Assert.AreEqual(new Vector3(0f, 0f, 0f), player.transform.position);
            Assert.AreEqual(0f, player.GetComponent<Rigidbody2D>().velocity.x);
            Assert.AreEqual("Floor 2", Box("Level Cover"));
            Assert.AreSame(Resources.Load<GameObject>("Prefabs/FloorPrefabs/Floor2/Tiles/Doors/Door"), PrefabContainer.GetFirstPrefab(ResourcesEnum.doors));

            // The expected room count grows with the floor and the free spirit score: 3 + 3 × 2 =
            // 9, plus 5 × score rounded, so a score of 0.4 gives 11.
            int rooms = 3 + 3 * 2 + (int)Math.Round(5 * MonitorCentral.GetSingleScore(Users.free_spirit));
            Assert.AreEqual(rooms, All<RoomInjectable>().Length);
            // One frame later, every room but two holds exactly one UVC cover.
            Engine.Step();
            string[] covers = All<RoomInjectable>().Select(r => string.Join(" ", ExampleScene.Contents(r).Where(n => n.StartsWith("UVC_")))).ToArray();
            Assert.AreEqual(rooms - 2, covers.Count(c => c.Length > 0 && !c.Contains(" ")));
        }

        [Test]
        public void FloorColour_TilesTakeTheFloorsColour()
        {
            List<Color> colours = ColorContainer.Instance.floorColors;
            // Tiles are told apart from other sprites by the clone names listed in
            // ExampleScene.tiles.
            Func<IEnumerable<Color>> tileColours = () => All<SpriteRenderer>().Where(s => ExampleScene.tiles.Contains(s.name)).Select(s => s.color);
            Assert.IsTrue(tileColours().All(c => c.Equals(colours[0])));
            // After the exit, every tile is repainted in floor 2's colour.
            Touch(Find<Exit>());
            Assert.IsTrue(tileColours().All(c => c.Equals(colours[1])));
        }

        [Test]
        public void SceneRooms_LoadOneAtATimeAndCountTheirFirstEntry()
        {
            // Each scene name is registered with a builder for a bare room, so the controller
            // below can load it; the challenge room also gets a Cover child.
            foreach (string name in new[] { "P0_Start", "P0_Empty", "P0_WishWell", "P0_Casino", "P0_NPC" })
                SceneManager.Register(name, () => OldRoom<Room_Obstoleto>());
            SceneManager.Register("P0_Challenge", () =>
                new GameObject("Cover").transform.SetParent(OldRoom<RoomAchiever>().transform));
            // Clears floor 1, so only the rooms loaded here exist.
            RoomController.Instance.CleanFloor();
            RoomController_Obsoleto controller = new GameObject("Rooms").AddComponent<RoomController_Obsoleto>();
            // The controller loads rooms one at a time: after two frames there is just one, and
            // after eight more there are all eight, each named by its scene and grid cell.
            Engine.Step(2);
            Assert.AreEqual(1, controller.loadedRooms.Count);
            Engine.Step(8);
            CollectionAssert.AreEquivalent(
                new[] { "P0_-Start 0, 0", "P0_-Empty 1, 0", "P0_-Empty -1, 0", "P0_-WishWell 0, 1", "P0_-Empty 0, -1",
                    "P0_-Casino 1, 1", "P0_-Challenge -1, 1", "P0_-NPC -1, -1" },
                controller.loadedRooms.Select(r => r.name));
            RoomAchiever challenge = Find<RoomAchiever>();
            // Cell (-1, 1) lies at (-13, 9), so this controller spaces rooms 13 apart across and 9
            // apart up.
            Assert.AreEqual(new Vector3(-13f, 9f, 0f), challenge.transform.position);

            float before = MonitorCentral.GetSingleScore(Users.free_spirit);
            // Entering the room counts as a first entry and adds 1/8 to free spirit.
            Touch(challenge);
            Assert.AreEqual(before + 1f / 8f, MonitorCentral.GetSingleScore(Users.free_spirit), 1e-6);
            // Twenty frames in, the challenge's cover is shown; ten more frames hide it and leave
            // the achiever score at 1, shown as 100.
            Engine.Step(20);
            Assert.IsTrue(challenge.transform.Find("Cover").gameObject.activeSelf);
            Engine.Step(10);
            Assert.IsFalse(challenge.transform.Find("Cover").gameObject.activeSelf);
            Assert.AreEqual("Achiever: 100", Box("AchieverBox"));
        }

        /// <summary>
        /// Builds a bare room of type T with a 12 by 8 trigger box, so the player touching it
        /// counts as entering it.
        /// </summary>
        static T OldRoom<T>() where T : Room_Obstoleto
        {
            T room = new GameObject("Room").AddComponent<T>();
            BoxCollider2D box = room.gameObject.AddComponent<BoxCollider2D>();
            box.size = new Vector2(12f, 8f);
            box.isTrigger = true;
            return room;
        }

        [Test]
        public void Strategies_ChooseUsersAndRoomCounts()
        {
            // A fixed seed makes the random draws below repeat on every run.
            UnityEngine.Random.InitState(3);
            float[] tie = { 0f, 3f, 1f, 3f, 0f, 0f };
            StrategyDecisionMechanicFirst first = new StrategyDecisionMechanicFirst();
            // With player and achiever tied at 3, forty draws choose between those two only, and
            // each of them at least once.
            List<Users> firsts = Enumerable.Range(0, 40).Select(_ => first.ChooseUser(tie)).ToList();
            CollectionAssert.AreEquivalent(new[] { Users.player, Users.achiever }, firsts.Distinct());
            // On this strategy, ChooseNUsers gives the same user all five times.
            List<Users> repeated = first.ChooseNUsers(tie, 5);
            Assert.AreEqual(5, repeated.Count(u => u == repeated[0]));
            GameObject boss = Resources.Load<GameObject>("Prefabs/FloorPrefabs/Floor1/UserPrefabs/Achiever/Boss");
            // A score vector whose only nonzero entry is the achiever's yields just the boss
            // prefab.
            CollectionAssert.AreEqual(new[] { boss }, first.GetPrefabs(new[] { 0f, 0f, 0f, 1f, 0f, 0f }));

            StrategyDecisionMechanicSoftMax softMax = new StrategyDecisionMechanicSoftMax();
            // A score of 30 dwarfs the rest, so softmax picks the socializer.
            Assert.AreEqual(Users.socializer, softMax.ChooseUser(new[] { 0f, 0f, 0f, 0f, 30f, 0f }));
            CollectionAssert.AreEqual(new[] { boss }, softMax.GetPrefabs(new[] { 0f, 0f, 0f, 30f, 0f, 0f }));
            // Weights 1 and 3: a quarter free spirit, three quarters player.
            List<Users> drawn = softMax.ChooseNUsers(new[] { 0f, (float)Math.Log(3), -60f, -60f, -60f, -60f }, 2000);
            Assert.AreEqual(2000, drawn.Count);
            // The other four users get weights of about e^-60, which is effectively nothing; the
            // tolerance of 80 absorbs the random spread around 1500 and 500.
            Assert.AreEqual(1500, drawn.Count(u => u == Users.player), 80);
            Assert.AreEqual(500, drawn.Count(u => u == Users.free_spirit), 80);

            // The linear rule gives 9 for floor 2; the free spirit variant adds 5 × 0.4 = 2 more.
            Assert.AreEqual(9, new StrategyNumRoomsLineal().GetNumRooms(2));
            MonitorCentral.completed[Users.free_spirit] = 0.4f;
            Assert.AreEqual(11, new StrategyNumRoomsLinealFreeSpirit().GetNumRooms(2));
        }

        [Test]
        public void Scores_EachUpdateRaisesItsScoreAndItsBox()
        {
            // Each update adds one step to its score, 0.2 for the player and 1 for the others,
            // shown as percentages; the philantropist is updated twice and reaches 200.
            MonitorCentral.UpdateMonitorPlayer();
            MonitorCentral.UpdateMonitorDisruptor();
            MonitorCentral.UpdateMonitorAchiever();
            MonitorCentral.UpdateMonitorSocializer();
            MonitorCentral.UpdateMonitorPhilantropist();
            MonitorCentral.UpdateMonitorPhilantropist();
            float freeSpirit = MonitorCentral.GetSingleScore(Users.free_spirit);
            // Free spirit steps by 1/8 instead, and its box shows the rounded percentage.
            MonitorCentral.UpdateMonitorFreeSpirit();
            Assert.AreEqual(freeSpirit + 1f / 8f, MonitorCentral.GetSingleScore(Users.free_spirit), 1e-6);
            CollectionAssert.AreEqual(
                new[] { "Player: 20", "Disruptor: 100", "Achiever: 100", "Socializer: 100", "Philantropist: 200" },
                new[] { "PlayerBox", "DisruptorBox", "AchieverBox", "SocializerBox", "PhilantropistBox" }.Select(Box));
            Assert.AreEqual("Free spirit: " + Math.Round(MonitorCentral.GetSingleScore(Users.free_spirit) * 100), Box("FreeSpiritBox"));
            // GetStringCompleted lists the raw scores rather than percentages.
            StringAssert.Contains("Disruptor: 1 |", MonitorCentral.GetStringCompleted());
            foreach (string name in new[] { "Free_spirit: ", "Player: 0.2", "Achiever: 1", "Socializer: 1", "Philantropist: 2" })
                StringAssert.Contains(name, MonitorCentral.GetStringCompleted());
            Assert.AreEqual(ColorContainer.Instance.achiever, ColorContainer.Instance.GetUserColor(Users.achiever));
        }
    }
}
