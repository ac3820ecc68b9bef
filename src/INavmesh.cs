namespace Bravetec
{
    /// <summary>
    /// The delegate returns bool, so a single callback signature serves every node walk.
    /// </summary>
    public interface INavmesh
    {

        /** Calls a delegate with every node in the graph. This will also call it with nodes not included in the graph, but which are only accessible through meshnodes.
          * The delegate will be called at most once per node.
          */
        void GetNodes(GraphNodeDelegateCancelable del);
    }
}
