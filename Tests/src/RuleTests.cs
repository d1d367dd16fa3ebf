/*
 * Checks the pieces the game is built from one rule at a time: the floor grid's bounds, the
 * crawled floor and its breadth-first tree, and floor prefab loading. It also covers coin limits,
 * floor colours, the death cover's wording, number formatting in the text boxes and the health
 * bar's lower limit. The grid and crawler checks work on plain objects; the rest act on the scene
 * GameTest loads and read results back from its UI text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Tests
{
    /// <summary>The rules, branches and error paths that the jobs rest on.</summary>
    public class RuleTests : GameTest
    {
        [Test]
        public void FloorGrid_RoundsEvenSizesUpAndRefusesWhatIsOutside()
        {
            // A 14 by 14 grid is rounded up to 15 by 15 around the origin, so both coordinates run
            // from -7 to 7.
            FloorGrid<string> grid = new FloorGrid<string>(14, 14);
            grid.Fill((7, -7), "corner");
            Assert.AreEqual("corner", grid.GetElement((7, -7)));
            // One step past the edge on either axis throws, and so does a size of zero.
            Assert.Throws<Exception>(() => grid.Fill((8, 0), "outside"));
            Assert.Throws<Exception>(() => grid.GetElement((0, -8)));
            Assert.Throws<Exception>(() => new FloorGrid<string>(0, 5));
        }

        [Test]
        public void CrawledFloor_BfsTreeJoinsEveryRoomAtItsShortestDistance()
        {
            // With this seed the walk steps back onto (0,0), which keeps its start marker.
            UnityEngine.Random.InitState(2);
            // Crawls a 15 by 15 grid until 12 cells hold rooms.
            FloorGrid<string> grid = DangeonCrawler.CrawlDangeon(15, 15, 12);
            List<(string, (int, int))> rooms = grid.GetAllElements();
            Assert.AreEqual(12, rooms.Count);
            Assert.AreEqual("Start", grid.GetElement((0, 0)));

            // The tree's root is the start cell; each room's depth in the tree is counted below by
            // following parents up.
            TreeFloor<(int, int)> tree = TreeFloor<string>.CreateBFSTree(grid);
            Assert.AreEqual(12, tree.GetNodes().Count);
            // Distances by a plain breadth-first walk over the filled cells.
            Dictionary<(int, int), int> distance = new Dictionary<(int, int), int> { { (0, 0), 0 } };
            Queue<(int, int)> queue = new Queue<(int, int)>(new[] { (0, 0) });
            while (queue.Count > 0)
            {
                (int, int) cell = queue.Dequeue();
                // Steps only to filled neighbours not yet reached, so each cell records its
                // shortest distance from the start.
                foreach ((int, int) next in grid.GetPositionNotNullNeigbours(cell).Where(n => !distance.ContainsKey(n)))
                {
                    distance[next] = distance[cell] + 1;
                    queue.Enqueue(next);
                }
            }
            foreach (Node<(int, int)> node in tree.GetNodes())
            {
                int depth = 0;
                for (Node<(int, int)> up = node.GetParent(); up != null; up = up.GetParent())
                    depth++;
                // Every room hangs in the tree at exactly its shortest distance from the start.
                Assert.AreEqual(distance[node.GetData()], depth);
            }

            // Records the tree's edges in the grid as the connections between rooms.
            grid.FillConectedDict(tree);
            foreach ((string _, (int, int) cell) in rooms)
            {
                List<(int, int)> joined = grid.GetConectedNeighbours(cell);
                // Connections are symmetric: a room joined to another is joined back.
                Assert.IsTrue(joined.All(other => grid.GetConectedNeighbours(other).Contains(cell)));
                // A room's unjoined neighbours are its four sides minus the joined ones.
                CollectionAssert.AreEquivalent(
                    new[] { (cell.Item1 + 1, cell.Item2), (cell.Item1 - 1, cell.Item2), (cell.Item1, cell.Item2 + 1), (cell.Item1, cell.Item2 - 1) }.Except(joined),
                    grid.GetNonConectedNeighbours(cell));
            }
            // Each of the 11 edges of a 12-room tree is counted from both ends, giving 22.
            Assert.AreEqual(2 * 11, rooms.Sum(r => grid.GetConectedNeighbours(r.Item2).Count));
        }

        [Test]
        public void PrefabContainer_AFloorWithNoFolderThrows()
        {
            // Only floors 1 to 3 have prefab folders, so floor 4 throws the message checked next.
            Exception missing = Assert.Throws<Exception>(() => PrefabContainer.LoadPrefabsForFloor(4));
            StringAssert.Contains("El directorio no existe", missing.Message);
        }

        [Test]
        public void Coins_SpendDownToZeroAndNeverBelow()
        {
            // Spending all 5 coins succeeds; spending one more fails and leaves the count at zero,
            // and a negative count throws.
            Assert.IsTrue(player.UseCoins(5));
            Assert.AreEqual("Coins: 00", Box("CoinBox"));
            Assert.IsFalse(player.UseCoins(1));
            Assert.Throws<Exception>(() => player.SetCoins(-1));
            // A value of two digits shows without padding.
            player.AddCoins(12);
            Assert.AreEqual("Coins: 12", Box("CoinBox"));
        }

        [Test]
        public void FloorColour_FloorsPastTheListKeepTheLastColour()
        {
            ColorContainer colours = ColorContainer.Instance;
            // There are three floor colours; floor 7 is past the list and gets the last one, index
            // 2.
            Assert.AreEqual(colours.floorColors[0], colours.GetFloorColor(1));
            Assert.AreEqual(colours.floorColors[2], colours.GetFloorColor(7));
        }

        [Test]
        public void DeadCover_SaysFloorForOneAndFloorsForMore()
        {
            // One floor is written in the singular and three in the plural.
            player.Die();
            Assert.AreEqual("Your have survived 1 floor.", Box("Level Cover"));
            UIManager.Instance.ShowDeadCover(3);
            Assert.AreEqual("Your have survived 3 floors.", Box("Level Cover"));
        }

        [Test]
        public void TextBoxes_PadSingleDigitsAndShowRoundedPercentages()
        {
            TextInterfaceScript box = GameObject.Find("CoinBox").GetComponent<TextInterfaceScript>();
            // Integers are padded to two digits, and a float is shown as a rounded percentage:
            // 0.456 gives 46.
            box.SetIntValue(7);
            Assert.AreEqual("Coins: 07", Box("CoinBox"));
            box.SetIntValue(10);
            Assert.AreEqual("Coins: 10", Box("CoinBox"));
            box.SetFloatValue(0.456f);
            Assert.AreEqual("Coins: 46", Box("CoinBox"));
        }

        [Test]
        public void HealthBar_BelowZeroShowsZeroInTheGradientsFirstColour()
        {
            // A negative health shows as 0, and the fill takes the gradient's colour at 0, which
            // is red.
            UIManager.Instance.SetHealth(-20f);
            Assert.AreEqual(0f, GameObject.Find("HealthBar").GetComponent<Slider>().value);
            Assert.AreEqual(Color.red, GameObject.Find("Fill").GetComponent<Image>().color);
        }
    }
}
