namespace Bravetec.Player
{
    /// <summary>
    /// The player of a battle: its resources, started by ScBattle from the battle's data.
    /// </summary>
    public class ScPlayer
    {
        public ScPlayerInfo playerInfo = new ScPlayerInfo();
    }
}
