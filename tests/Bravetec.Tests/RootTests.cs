using System.Linq;
using Bravetec.Battle;
using Bravetec.Player;
using Xunit;

namespace Bravetec.Tests
{
    public class RootTests
    {
        [Fact]
        public void BattleStartsFromItsDataAndReportsClockAndBullets()
        {
            var info = new ScBattleStartInfo { battleDataId = 1, selectedArmyList = { 1, 2 } };
            var b = new Battle(info);
            b.Run(0.05f);
            Assert.Equal(ScBattleStatus.InProgress, b.Messages.OfType<ScBattleStatusMsg>().Single().status);
            ScBattleInfoMsg start = b.Messages.OfType<ScBattleInfoMsg>().Single();
            Assert.Equal(1, start.battleDataId);
            Assert.Equal(60, start.leftSecond);
            Assert.Equal(ScBattleStatus.InProgress, start.status);
            ScPlayerInfoMsg player = b.Messages.OfType<ScPlayerInfoMsg>().Single();
            Assert.Equal(10, player.currentBullet);
            Assert.Equal(20, player.maxPopulation);
            Assert.Equal(new[] { 1001, 1002 }, player.armyInfoList.Select(a => a.unitDataId));
            Assert.Single(b.Messages.OfType<ScBattleInitMsg>());

            b.Run(2.45f);
            Assert.InRange(b.Root.Battle.ElapsedTime, 2.45f, 2.55f);
            Assert.Equal(58, b.Messages.OfType<ScBattleUpdateMsg>().Last().leftSecond);
            Assert.Equal(15, b.Messages.OfType<ScPlayerUpdateMsg>().Last().currentBullet);

            b.Root.Battle.ChangeStatus(ScBattleStatus.None);
            b.Run(1f);
            Assert.InRange(b.Root.Battle.ElapsedTime, 2.45f, 2.55f);
            Assert.Equal(ScBattleStatus.None, b.Messages.OfType<ScBattleStatusMsg>().Last().status);
        }

        [Fact]
        public void DelayedActionFiresOnceAtItsTime()
        {
            var b = new Battle();
            int fired = 0;
            float at = -1;
            b.Root.TimerMgr.DelayAction(1f, () => { fired++; at = b.Root.Battle.ElapsedTime; });
            b.Run(0.9f);
            Assert.Equal(0, fired);
            b.Run(2f);
            Assert.Equal(1, fired);
            Assert.InRange(at, 0.95f, 1.1f);
        }

        [Fact]
        public void PvpTeamTwoSeesTheSidesSwapped()
        {
            var first = new Battle(new ScBattleStartInfo { pvpTeamID = 1 }).Root.Battle;
            var second = new Battle(new ScBattleStartInfo { pvpTeamID = 2 }).Root.Battle;
            Assert.Equal(new[] { 1, 2, 3 }, new[] { 1, 2, 3 }.Select(first.GetPVPTeam));
            Assert.Equal(new[] { 2, 1, 3 }, new[] { 1, 2, 3 }.Select(second.GetPVPTeam));
        }
    }
}
