/*
 * Exercises the generic FloorGrid with NUnit, treating positions as column/row pairs centred on
 * (0,0). In an 11 by 11 grid the tests expect each axis to run from -5 to 5. Every test starts
 * from the same helper-built grid, whose nine centre cells hold text labels of their own
 * coordinates. The tests then check lookup, position/index conversion and element listing. They
 * also check the four orthogonal neighbours, returned either regardless of content or only where a
 * cell is filled. Expected neighbour counts drop at the grid edges and, for the filled-only
 * variant, at the edges of the filled block.
 */
using NUnit.Framework;

namespace Tests
{
    public class FloorGridTests
    {
        /// <summary>
        /// Builds a fresh 11x11 grid and fills only the nine positions whose column and row lie in
        /// -1..1, each with a label such as "(-1,0)". Every other cell stays unset, which the null
        /// lookup and filled-only neighbour tests rely on.
        /// </summary>
        private FloorGrid<string> AutoFillGrid_3x3()
        {
            var grid = new FloorGrid<string>(11, 11);
            for (var i = -1; i < 2; i++)
                for (var j = -1; j < 2; j++)
                    grid.Fill((i, j), "(" + i + "," + j + ")");
            return grid;
        }

        [Test]
        public void FillAndGetElement_Test()
        {
            var grid = AutoFillGrid_3x3();
            for (var i = -1; i < 2; i++)
                for (var j = -1; j < 2; j++)
                    Assert.AreEqual(grid.GetElement((i, j)), "(" + i + "," + j + ")");

            // (0,4) lies inside the grid but outside the filled block, so the expected result is
            // null rather than an exception.
            var nullElement = grid.GetElement((0, 4));
            Assert.AreEqual(nullElement, null);
        }

        [Test]
        public void Neigbours_Test_Center()
        {
            var grid = AutoFillGrid_3x3();
            var colPos = 0;
            var rowPos = 0;
            var list = grid.GetPositionNeigbours((colPos, rowPos));

            Assert.AreEqual(list.Count, 4);
            Assert.IsTrue(list.Contains((colPos + 1, rowPos)));
            Assert.IsTrue(list.Contains((colPos - 1, rowPos)));
            Assert.IsTrue(list.Contains((colPos, rowPos + 1)));
            Assert.IsTrue(list.Contains((colPos, rowPos - 1)));
        }

        [Test]
        public void Neigbours_Test_General()
        {
            var grid = AutoFillGrid_3x3();
            // Positions from -4 to 4 are at least one step away from the ±5 edges, so all four
            // neighbours are expected even where the cells are unset.
            for (var colPos = -4; colPos <= 4; colPos++)
            for (var rowPos = -4; rowPos <= 4; rowPos++)
            {
                var list = grid.GetPositionNeigbours((colPos, rowPos));
                Assert.AreEqual(list.Count, 4);
                Assert.IsTrue(list.Contains((colPos + 1, rowPos)));
                Assert.IsTrue(list.Contains((colPos - 1, rowPos)));
                Assert.IsTrue(list.Contains((colPos, rowPos + 1)));
                Assert.IsTrue(list.Contains((colPos, rowPos - 1)));
            }
        }

        [Test]
        public void Neigbours_Test_TopRight()
        {
            var grid = AutoFillGrid_3x3();
            // (5,5) is the top-right corner: a step of +1 on either axis leaves the grid, leaving
            // only the left and lower neighbours.
            var colPos = 5;
            var rowPos = 5;
            var list = grid.GetPositionNeigbours((colPos, rowPos));

            Assert.AreEqual(list.Count, 2);
            Assert.IsTrue(list.Contains((colPos - 1, rowPos)));
            Assert.IsTrue(list.Contains((colPos, rowPos - 1)));
        }

        [Test]
        public void Neigbours_Test_Left()
        {
            var grid = AutoFillGrid_3x3();
            // -5 is the leftmost column, so only the step to the left is dropped, giving three
            // neighbours.
            var colPos = -5;
            var rowPos = 0;
            var list = grid.GetPositionNeigbours((colPos, rowPos));

            Assert.AreEqual(list.Count, 3);
            Assert.IsTrue(list.Contains((colPos + 1, rowPos)));
            Assert.IsTrue(list.Contains((colPos, rowPos + 1)));
            Assert.IsTrue(list.Contains((colPos, rowPos - 1)));
        }

        [Test]
        public void NeigboursNotNull_Test_Center()
        {
            var grid = AutoFillGrid_3x3();
            var colPos = 0;
            var rowPos = 0;
            var list = grid.GetPositionNotNullNeigbours((colPos, rowPos));

            Assert.AreEqual(list.Count, 4);
            Assert.IsTrue(list.Contains((colPos + 1, rowPos)));
            Assert.IsTrue(list.Contains((colPos - 1, rowPos)));
            Assert.IsTrue(list.Contains((colPos, rowPos + 1)));
            Assert.IsTrue(list.Contains((colPos, rowPos - 1)));
        }

        [Test]
        public void NeigboursNotNull_Test_Bottom()
        {
            var grid = AutoFillGrid_3x3();
            var colPos = 0;
            // (0,-1) is on the bottom row of the filled block. (0,-2) is inside the grid but
            // unset, so the filled-only variant leaves it out.
            var rowPos = -1;
            var list = grid.GetPositionNotNullNeigbours((colPos, rowPos));

            Assert.AreEqual(list.Count, 3);
            Assert.IsTrue(list.Contains((colPos + 1, rowPos)));
            Assert.IsTrue(list.Contains((colPos - 1, rowPos)));
            Assert.IsTrue(list.Contains((colPos, rowPos + 1)));
        }

        [Test]
        public void NeigboursNotNull_Test_TopLeft()
        {
            var grid = AutoFillGrid_3x3();
            // (-1,1) is the filled block's top-left corner, and its left and upper neighbours are
            // unset, leaving two.
            var colPos = -1;
            var rowPos = 1;
            var list = grid.GetPositionNotNullNeigbours((colPos, rowPos));

            Assert.AreEqual(list.Count, 2);
            Assert.IsTrue(list.Contains((colPos + 1, rowPos)));
            Assert.IsTrue(list.Contains((colPos, rowPos - 1)));
        }

        [Test]
        public void NeigboursNotNull_Test_EmptyGeneral()
        {
            var grid = AutoFillGrid_3x3();
            // Neither (4,4) nor any of its four neighbours is in the filled block, so an empty
            // list is expected rather than null.
            var colPos = 4;
            var rowPos = 4;
            var list = grid.GetPositionNotNullNeigbours((colPos, rowPos));

            Assert.AreEqual(list.Count, 0);
        }

        [Test]
        public void PositionToIndex_IndexToPosition_Test()
        {
            var grid = AutoFillGrid_3x3();
            var col = 0;
            var row = 0;
            var position = (col, row);
            // Round-trips the centre position through its index form and back, checking only that
            // the same pair returns.
            var index = grid.PositionToIndex(position);
            var positionFromIndex = grid.IndexToPosition(index);
            Assert.AreEqual(position, positionFromIndex);
        }

        [Test]
        public void IndexToPosition_PositionToIndex_Test()
        {
            var grid = AutoFillGrid_3x3();
            // Converts index (0,0) to a position and back, expecting the original pair.
            var columnIndex = 0;
            var rowIndex = 0;
            var index = (columnIndex, rowIndex);
            var position = grid.IndexToPosition(index);
            var indexFromPosition = grid.PositionToIndex(position);
            Assert.AreEqual(index, indexFromPosition);
        }

        [Test]
        public void GetAllElements_Test()
        {
            var grid = AutoFillGrid_3x3();
            // Only the nine filled cells are expected, each as a pair of the stored label and its
            // position.
            var list = grid.GetAllElements();
            Assert.AreEqual(list.Count, 9);
            for (var i = -1; i < 2; i++)
                for (var j = -1; j < 2; j++)
                    Assert.Contains(("(" + i + "," + j + ")", (i, j)), list);
        }
    }
}
