/*
 * Describes a game-over message whose nested Command records the win or lose result and how the
 * game ended; the message always reports entity id 4 and the game-over dispose type, and allows
 * overwriting.
 */
namespace Bravetec.Level
{
    public class ScGlobalLevelMsg : IScMsgBase
    {
        public enum GameResoult
        {
            GOERESULT_WIN,
            GOERESULT_LOSE,
        }

        public enum GameOver_Type
        {
            GOTYPE_EMPTY,
            GOTYPE_TIMESOUT,
            GOTYPE_KILL,
        }

        public class Command
        {
            public GameResoult cmdGameOver;
            public GameOver_Type cmdGOType;
        }

        public Command mCommand;

        public ScGlobalLevelMsg()
        {
            if (mCommand == null)
            {
                mCommand = new Command();
            }
        }

        public void SetEntityUID(int uid)
        {
        }

        /// <summary>
        /// Returns 4 whatever was passed to SetEntityUID, since that method stores nothing.
        /// </summary>
        public int GetEntityUID()
        {
            return 4;
        }

        public ScDefineDisMsgEnum GetDisposeType()
        {
            return ScDefineDisMsgEnum.SDDM_GAMEOVER_MSG;
        }

        public bool EnableOverwirte()
        {
            return true;
        }

        /// <summary>
        /// Leaves mCommand and its values unchanged.
        /// </summary>
        public void Clear()
        {
        }
    }
}
