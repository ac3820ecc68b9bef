using Bravetec.Unit;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Fixedpoint;
using Pathfinding;
using math.sqt.Extensions.mod.pathfinding;
using UnityEngine;
using Xunit;

namespace Bravetec.Tests
{
    public class PathfindingTests
    {
        // Graph assets in NiceAstarPath's text format; the first grid row is z index 0.
        // Node (x, z) of a w-by-d grid of 1-unit nodes centred on the origin sits at (x + 0.5 - w/2, 0, z + 0.5 - d/2).
        const string RoomWithTaggedCorner =
            "5 3 1 0 0 0\n" +
            ".....\n" +
            "###..\n" +
            "3....\n";

        // A wall down the middle (x = 0) splits the room in two.
        const string SplitRoom =
            "7 3 1 0 0 0\n" +
            "...#...\n" +
            "...#...\n" +
            "...#...\n";

        // Records each route end a mover reports.
        class EndLog : IReachPathEndHandle
        {
            public List<bool> Calls = new List<bool>();
            public void ReachPathEnd(bool succeed) { Calls.Add(succeed); }
        }

        static NiceAstarPath Load(string asset)
        {
            NiceAstarPath astar = new NiceAstarPath();
            astar.Awake(Encoding.UTF8.GetBytes(asset));
            return astar;
        }

        static void AssertClose(Vector3 expected, Vector3 actual)
        {
            Assert.True((expected - actual).sqrMagnitude < 1e-4f, "expected " + expected.x + "," + expected.y + "," + expected.z
                + " got " + actual.x + "," + actual.y + "," + actual.z);
        }

        [Fact]
        public void GetWalkabledPosSnapsBlockedPointToNearestWalkableNode()
        {
            ScRoot root = new ScRoot(null, null);
            root.Astar = Load(RoomWithTaggedCorner);

            // (-1.9, 0.3) lies in the blocked node (0, 1). The nearest walkable node (0, 2) at (-2, 1)
            // has tag 3, so with tags enabled the next one, (1, 2) at (-1, 1), is taken. The point
            // is clamped into the taken node's cell, a hair inside its border.
            GridGraph graph = root.Astar.astarData.gridGraph;
            Vector3 blocked = new Vector3(-1.9f, 0f, 0.3f);
            Vector3 snapped = root.GetWalkabledPos(blocked);
            AssertClose(new Vector3(-1.5f, 0f, 0.5f), snapped);
            Assert.True(graph.PointOnGraphIsWalkable(snapped, 1));
            Vector3 anyTag = root.GetWalkabledPos(blocked, false);
            AssertClose(new Vector3(-1.9f, 0f, 0.5f), anyTag);
            Assert.True(graph.PointOnGraphIsWalkable(anyTag, 1 << 3));

            Vector3 open = new Vector3(1.2f, 0f, 0.1f);
            AssertClose(open, root.GetWalkabledPos(open));
        }

        [Fact]
        public void WalkerGoesRoundTaggedCellsOnItsLineToItsPathPoint()
        {
            // An invader's line from (22, 0) to its first path point (10, 2) crosses the bunker's
            // tag-1 cells (x 17 to 19, z -1 to 1), which its seeker may not cross.
            var b = Battle.OfLevel("level1");
            GridGraph graph = b.Root.Astar.astarData.gridGraph;
            ScUnit walker = b.Spawn(2002, 22, 0, 2);
            bool crossed = false;
            b.Run(10f, () =>
            {
                crossed |= !graph.PointOnGraphIsWalkable(walker.CurPos, 1);
                return walker.CurPos.x < 10f;
            });
            Assert.False(crossed);
            Assert.True(walker.CurPos.x < 10f);
        }

        [Fact]
        public void RouteHandlerHearsNotFinishedOnceWhenAPointOrderOrAFailedSearchEndsItsRoute()
        {
            var b = new Battle();
            ScUnitMove mover = b.Spawn(1001, 0, 0, 1).SoldierAttribute.Mover;
            var log = new EndLog();
            mover.Move2Path(new List<Vector3> { new Vector3(3, 0, 0), new Vector3(3, 0, 4) }, log);
            mover.Move2Point(new fVector3(0, 0, -3));
            b.Run(3f);
            Assert.Equal(new[] { false }, log.Calls);

            // Waypoints behind the wall: the search finds no way.
            b = new Battle(null, root => root.Astar = Load(SplitRoom));
            mover = b.Spawn(1001, -2, 0, 1).SoldierAttribute.Mover;
            log = new EndLog();
            mover.Move2Path(new List<Vector3> { new Vector3(2, 0, -1), new Vector3(2, 0, 1) }, log);
            b.Run(0.5f);
            Assert.Equal(new[] { false }, log.Calls);
            Assert.True(mover.IsReachEnd);
            mover.StopMove();
            Assert.Single(log.Calls);
        }

        [Fact]
        public void WaypointOrderQueuedBehindASearchIsWalkedOnceTheSearchEnds()
        {
            var b = new Battle();
            ScUnit unit = b.Spawn(1001, 0, 0, 1);
            ScUnitMove mover = unit.SoldierAttribute.Mover;
            var log = new EndLog();
            // The stand-in searches at once, so a search still in flight is set by hand.
            FieldInfo searchFree = typeof(ScUnitMove).GetField("mCanSearchAgain", BindingFlags.NonPublic | BindingFlags.Instance);
            searchFree.SetValue(mover, false);
            mover.Move2Path(new List<Vector3> { new Vector3(3, 0, 0), new Vector3(3, 0, 4) }, log);
            searchFree.SetValue(mover, true);
            b.Run(5f);
            Assert.Equal(new[] { true }, log.Calls);
            Assert.InRange((float)unit.CurPos.z, 3f, 4.5f);
        }

        [Theory]
        [InlineData("OnPathComplete")]
        [InlineData("OnWaypointsPathComplete")]
        public void SearchEndingAfterTheUnitMovedKeepsTheCornersStillAhead(string callback)
        {
            var b = new Battle();
            ScUnit unit = b.Spawn(1001, 0, 0, 1);
            ScUnitMove mover = unit.SoldierAttribute.Mover;
            if (callback == "OnPathComplete") mover.Move2Point(new fVector3(4, 0, 5));
            else mover.Move2Path(new List<Vector3> { new Vector3(4, 0, 5), new Vector3(4, 0, 9) });
            // A search from the origin ends once the unit has walked 2 units along its first leg.
            var path = new ABPath { originalStartPoint = Vector3.zero };
            for (int x = 0; x <= 4; x++) path.vectorPath.Add(new Vector3(x, 0, 0));
            path.vectorPath.Add(new Vector3(4, 0, 5));
            unit.CurPos = new fVector3(2, 0, 0);
            typeof(ScUnitMove).GetMethod(callback, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mover, new object[] { path });
            b.Run(0.5f);
            Assert.InRange((float)unit.CurPos.z, -0.05f, 0.05f);
            Assert.True(unit.CurPos.x > 2.5f);
        }
    }
}
