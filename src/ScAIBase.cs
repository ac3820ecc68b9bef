namespace Bravetec
{
    /// <summary>
    /// Data of one AI routine. Loaders fill the public fields by name from MiniJSON, whose numbers
    /// are longs; TypeID selects the routine's type through the owner's IScAITypeSearcher, and -1
    /// means the node has no routine.
    /// </summary>
    public class ScAIBase
    {
        public long id;
        public long TypeID = -1;
    }
}
