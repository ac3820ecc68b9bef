using System.Collections.Generic;
using System.Text;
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

        const string WallInMiddle =
            "7 5 1 0 0 0\n" +
            ".......\n" +
            "...#...\n" +
            "...#...\n" +
            "...#...\n" +
            ".......\n";

        const string GoalWalledOff =
            "7 5 1 0 0 0\n" +
            ".......\n" +
            "....###\n" +
            "....#.#\n" +
            "....###\n" +
            ".......\n";

        const string WallWithOneGap =
            "5 3 1 0 0 0\n" +
            ".....\n" +
            "##.##\n" +
            ".....\n";

        static NiceAstarPath Load(string asset)
        {
            NiceAstarPath astar = new NiceAstarPath();
            astar.Awake(Encoding.UTF8.GetBytes(asset));
            return astar;
        }

        static Path Seek(NiceSeeker seeker, Vector3 start, Vector3 end)
        {
            Path result = null;
            OnPathDelegate callback = p => result = p;
            seeker.StartPath(start, end, callback);
            return result;
        }

        static void AssertClose(Vector3 expected, Vector3 actual)
        {
            Assert.True((expected - actual).sqrMagnitude < 1e-6f, "expected " + expected.x + "," + expected.y + "," + expected.z
                + " got " + actual.x + "," + actual.y + "," + actual.z);
        }

        [Fact]
        public void GetWalkabledPosSnapsBlockedPointToNearestWalkableNode()
        {
            ScRoot root = new ScRoot(null, null);
            root.Astar = Load(RoomWithTaggedCorner);

            // (-1.9, 0.3) lies in the blocked node (0, 1). The nearest walkable node (0, 2) at (-2, 1)
            // has tag 3, so with tags enabled the next one, (1, 2) at (-1, 1), is taken.
            Vector3 blocked = new Vector3(-1.9f, 0f, 0.3f);
            AssertClose(new Vector3(-1f, 0f, 1f), root.GetWalkabledPos(blocked));
            AssertClose(new Vector3(-2f, 0f, 1f), root.GetWalkabledPos(blocked, false));

            Vector3 open = new Vector3(1.2f, 0f, 0.1f);
            AssertClose(open, root.GetWalkabledPos(open));
        }

        [Fact]
        public void SeekerGoesAroundObstacleAndFailsWhenGoalIsWalledOff()
        {
            NiceAstarPath astar = Load(WallInMiddle);
            GridGraph graph = astar.astarData.gridGraph;
            NiceSeeker seeker = new NiceSeeker(astar);
            seeker.traversableTags |= 1;
            seeker.startEndModifier.exactStartPoint = NiceStartEndModifier.Exactness.ClosestOnNode;
            seeker.startEndModifier.exactEndPoint = NiceStartEndModifier.Exactness.ClosestOnNode;
            Vector3 start = new Vector3(-2.1f, 0f, 0.2f);
            Vector3 end = new Vector3(1.9f, 0f, -0.2f);
            Assert.True(graph.Linecast(start, end));

            ABPath path = Seek(seeker, start, end) as ABPath;
            Assert.False(path.error);
            AssertClose(start, path.originalStartPoint);
            List<Vector3> points = path.vectorPath;
            AssertClose(start, points[0]);
            AssertClose(end, points[points.Count - 1]);
            // Each step stays on open ground and never cuts the corner of a blocked node.
            for (int i = 1; i < points.Count; i++)
            {
                Vector3 a = points[i - 1], b = points[i];
                Assert.False(graph.Linecast(a, b));
                Assert.True(graph.PointOnGraphIsWalkable(new Vector3(a.x, 0f, b.z), 1));
                Assert.True(graph.PointOnGraphIsWalkable(new Vector3(b.x, 0f, a.z), 1));
            }
            // The wall spans z index 1-3, so the path has to pass row 0 or row 4.
            Assert.Contains(points, p => p.z < -1.4f || p.z > 1.4f);

            NiceAstarPath walled = Load(GoalWalledOff);
            NiceSeeker blockedSeeker = new NiceSeeker(walled);
            blockedSeeker.traversableTags |= 1;
            Path failed = Seek(blockedSeeker, new Vector3(-2f, 0f, 0f), new Vector3(2f, 0f, 0f));
            Assert.True(failed.error);
        }

        [Fact]
        public void TagUpdateChangesWhichNodesSeekerMayCross()
        {
            NiceAstarPath astar = Load(WallWithOneGap);
            NiceSeeker seeker = new NiceSeeker(astar);
            seeker.traversableTags |= 1;
            Vector3 start = new Vector3(0f, 0f, -1f);
            Vector3 end = new Vector3(0f, 0f, 1f);
            Assert.False(Seek(seeker, start, end).error);

            // Tag 3 on the gap node at the origin, as a building does for its area.
            GraphUpdateObject guo = new GraphUpdateObject(new Bounds(Vector3.zero, new Vector3(1f, 1f, 1f)));
            guo.modifyWalkability = false;
            guo.modifyTag = true;
            guo.setTag = 3;
            astar.UpdateGraphs(guo);
            Assert.True(Seek(seeker, start, end).error);

            seeker.traversableTags |= 1 << 3;
            Assert.False(Seek(seeker, start, end).error);

            NiceSeeker groundOnly = new NiceSeeker(astar);
            groundOnly.traversableTags |= 1;
            guo.setTag = 0;
            astar.UpdateGraphs(guo);
            Assert.False(Seek(groundOnly, start, end).error);
        }
    }
}
