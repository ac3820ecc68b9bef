using Pathfinding;
namespace Bravetec
{
    /** Indicates that a graph can be updated using a GraphUpdateObject object */
    public interface IUpdatableGraph
    {
        void UpdateArea(GraphUpdateObject o);
        void UpdateAreaInit(GraphUpdateObject o);
        /// <summary>
        /// The returned GraphUpdateThreading tells which thread the update for o runs on.
        /// </summary>
        GraphUpdateThreading CanUpdateAsync(GraphUpdateObject o);
    }
}
