/*
 * Indexes colliders in a quadtree over a fixed rectangular region to answer area, point,
 * segment-blocking and pairwise overlap queries. Each inserted collider gets exactly one leaf,
 * recorded in LeafLookup and Leafs. A branch collects leaves until their count reaches SplitCount,
 * then splits and hands each leaf down to a child quad that wholly contains it. Colliders move by
 * changing their bound; Update then relocates every leaf that has left its branch and prunes
 * subtrees left empty. Branches, leaves and split buckets are recycled through static stacks that
 * all instances share.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Bravetec.Unit;
using Fixedpoint;

namespace Bravetec.QuadSpace
{
	/// <summary>
	/// Space doing stuff in
	/// </summary>
	
	public class ScQuadSpace
	{
        /// <summary>
        /// Top branch over the whole region. KeepBranchValid never prunes it, and Clear sets it to
        /// null.
        /// </summary>
        private ScQuadBranch Root;
        /// <summary>
        /// An unsplit branch splits once its own leaf count reaches this value. For example, with 4
        /// the fourth leaf added triggers the split.
        /// </summary>
        internal int SplitCount;
		/// <summary>
		/// Maps each inserted collider to its single leaf, so Insert, Remove and FindCollisions
		/// find that leaf without walking the tree. Leafs holds the same leaves as a list for
		/// Update.
		/// </summary>
		internal Dictionary<ScCollider, ScQuadLeaf> LeafLookup = new Dictionary<ScCollider, ScQuadLeaf>();
		internal List<ScQuadLeaf> Leafs = new List<ScQuadLeaf>();

        /// <summary>
        /// Builds the root through CreateBranch, which may reuse a pooled branch and precomputes
        /// its four child quads.
        /// </summary>
        public ScQuadSpace(int splitCount, ref ScQuadRect region)
		{
            SplitCount = splitCount;
			this.Root = CreateBranch(this, null, ref region);
		}

        public ScQuadSpace(int splitCount, ScQuadRect region) : this(splitCount, ref region)
        { 
        }
        public ScQuadSpace(int splitCount, float x, float y, float width, float height) : this(splitCount, new ScQuadRect(x, y, width, height))
        {
        }
		/// <summary>
		/// Root.Reset recycles every child branch and leaf into the pools and re-divides the root
		/// over the new region. Previously inserted colliders are dropped and must be inserted
		/// again.
		/// </summary>
		public void Reset(int splitCount, ref ScQuadRect region)
		{
			this.LeafLookup.Clear();
			this.Leafs.Clear();
			this.SplitCount = splitCount;
            Root.Reset(this, null, ref region);
		}
		/// <summary>
		/// Recycles the tree's branches and leaves into the static pools, then empties those pools,
		/// which every ScQuadSpace instance shares. Root is left null.
		/// </summary>
		public void Clear()
		{
			this.Root.Clear();
			this.Root.QuadSpace = this;
			this.LeafLookup.Clear();
			this.Leafs.Clear();
			this.Root = null;

            BranchPool.Clear();
            LeafPool.Clear();
		}
		/// <summary>
		/// Replaces the static branch, leaf and split-bucket stacks with new empty ones, which
		/// affects every instance at once.
		/// </summary>
		public static void ClearPools()
		{
            BranchPool = new Stack<ScQuadBranch>();
            LeafPool = new Stack<ScQuadLeaf>();
            ScQuadBranch.TempPool = new Stack<List<ScQuadLeaf>>();
		}

        /// <summary>
        /// Appends, depth first, each branch's quad followed by the bounds of the leaves that
        /// branch keeps. The list is not cleared first.
        /// </summary>
        public void AllRect(List<ScQuadRect> rects)
        {
            Root.GetAllRect(rects);
        }
		/// <summary>
		/// Inserting a collider twice does nothing while its leaf is placed. A collider whose leaf
		/// Update left unplaced (Branch null) is placed again from the root. Root.Insert does not
		/// test containment, so the root always takes the leaf.
		/// </summary>
		public void Insert(Bravetec.QuadSpace.ScCollider collidable)
		{
			ScQuadLeaf leaf;
			if (!this.LeafLookup.TryGetValue(collidable, out leaf))
			{
				leaf = CreateLeaf(collidable);
				this.LeafLookup.Add(collidable, leaf);
				this.Leafs.Add(leaf);
			}
			if (leaf.Branch == null)
				this.Root.Insert(leaf);
		}
        /// <summary>
        /// Yields 1 as soon as any collider that overlaps pos passes filt, and otherwise 0. A null
        /// filt always yields 0.
        /// </summary>
        public int GetRectState(ref ScQuadRect pos, Bravetec.Unit.SearchFiltFunc filt)
        {
            return Root.GetRectState(ref pos, filt);
        }

		/// <summary>
		/// collidables is passed by ref so that a list allocated here reaches the caller. With
		/// reset false, results are appended, and the return value then also counts earlier
		/// entries. maxCount is checked only on entering a branch, so all of a branch's matches are
		/// added: with maxCount 1 and three matches in one branch, three are returned.
		/// </summary>
		public bool SearchArea(ref ScQuadRect quad, ref List<Bravetec.QuadSpace.ScCollider> collidables, Bravetec.Unit.SearchFiltFunc filt = null, int maxCount = -1, bool reset = true)
		{
			if (collidables == null)
                collidables = new List<ScCollider>();

			if (reset)
			{
				if (collidables != null)
					collidables.Clear();
			}
			this.Root.SearchRect(ref quad, collidables, filt, maxCount);
			return collidables.Count > 0;
		}
        /// <summary>
        /// Works like the overload above, but skips each branch whose quad lies wholly inside
        /// IgnoreRect, together with its subtree.
        /// </summary>
        public bool SearchArea(ref ScQuadRect quad, ScQuadRect? IgnoreRect, ref List<Bravetec.QuadSpace.ScCollider> collidables, Bravetec.Unit.SearchFiltFunc filt = null, int maxCount = -1, bool reset = true)
        {
            if (collidables == null)
                collidables = new List<ScCollider>();

            if (reset)
            {
                if (collidables != null)
                    collidables.Clear();
            }
            this.Root.SearchRect(ref quad, ref IgnoreRect, collidables, filt, maxCount);
            return collidables.Count > 0;
        }
        /// <summary>
        /// Takes the rect by value and forwards it. The list is always cleared, because reset keeps
        /// its default.
        /// </summary>
        public bool SearchArea(ScQuadRect quad, ref List<Bravetec.QuadSpace.ScCollider> collidables, Bravetec.Unit.SearchFiltFunc filt = null, int maxCount = -1)
        {
            return SearchArea(ref quad, ref collidables, filt, maxCount);
        }
        /// <summary>
        /// Builds the rect from floats and always clears the list.
        /// </summary>
        public bool SearchArea(float x, float y, float width, float height, ref List<Bravetec.QuadSpace.ScCollider> collidables, Bravetec.Unit.SearchFiltFunc filt = null, int maxCount = -1)
        {
            ScQuadRect qr = new ScQuadRect(x, y, width, height);
            return SearchArea(ref qr, ref collidables, filt, maxCount);
        }
		/// <summary>
		/// Collects colliders whose bound contains the point, descending only into branches whose
		/// quad contains it. reset and maxCount behave as in SearchArea.
		/// </summary>
		public bool SearchPoint(float x, float y, ref List<Bravetec.QuadSpace.ScCollider> collidables, Bravetec.Unit.SearchFiltFunc filt = null, int maxCount = -1, bool reset = true)
		{
			if (collidables == null)
                collidables = new List<ScCollider>();

			if (reset)
			{
				if (collidables != null)
					collidables.Clear();
			}
			this.Root.SearchPoint(x, y, collidables, filt, maxCount);
			return collidables.Count > 0;
		}

        /// <summary>
        /// Broad filter: a square whose side equals the segment length, placed from the midpoint.
        /// For example, start (0,0) and end (6,8) give midpoint (3,4) and side 10. Only x and z are
        /// used.
        /// </summary>
        public bool IsBlock(fVector3 start, fVector3 end)
        {
            fVector3 mm = (start + end) * (fInt)0.5f;
            fInt max = (end - start).magnitude;
            ScQuadRect pos = new ScQuadRect(mm.x, mm.z, max, max);
            // Root.IsBlock uses the square only to prune branches and leaves, then stops at the
            // first leaf bound the segment crosses.
            return Root.IsBlock(start, end, ref pos);
        }
        
        /// <summary>
        /// Finds collisions with a collidable agains the leafs in the quad space
        /// </summary>
        public bool FindCollisions(ScCollider collidable, ref List<ScCollider> collidables)
        {
            if (collidables != null)
                collidables.Clear();
            else
                collidables = new List<ScCollider>(this.LeafLookup.Count);

			ScQuadLeaf leaf;
			// Returns false with an empty list when the collider was never inserted or its leaf is
			// unplaced.
			if (this.LeafLookup.TryGetValue(collidable, out leaf) && leaf.Branch != null)
			{
				var b = leaf.Branch;

				// Leaves in the same branch are tested directly, skipping the collider itself.
				if (b.Leaves.Count > 0)
				{
					for (int i = 0; i < b.Leaves.Count; i++)
					{
						if (leaf != b.Leaves[i])
						{
							if (leaf.Collidable.Bound.Intersects(ref b.Leaves[i].Collidable.Bound))
								collidables.Add(b.Leaves[i].Collidable);
						}
					}
				}
				// Every leaf below this branch lies inside one of its child quads, so the whole
				// subtree is searched with no filter or limit.
				if (b.Split)
				{
					for (int i = 0; i < 4; i++)
					{
						if (b.Branches[i] != null)
							b.Branches[i].SearchRect(ref leaf.Collidable.Bound, collidables, null);
					}
				}
				// Ancestors hold leaves whose bound none of their child quads wholly contains, so
				// those can still overlap this collider.
				var child = b;
				b = b.Parent;
				while (b != null)
				{
					if (b.Leaves.Count > 0)
					{
						for (int i = 0; i < b.Leaves.Count; i++)
						{
                            if (leaf.Collidable.Bound.Intersects(ref b.Leaves[i].Collidable.Bound))
                                collidables.Add(b.Leaves[i].Collidable);
						}
					}
					// Sibling subtrees are searched here, but not child, whose subtree was already
					// covered on the previous step.
					for (int i = 0; i < 4; i++)
					{
						if (b.Branches[i] != null && b.Branches[i] != child)
							b.Branches[i].SearchRect(ref leaf.Collidable.Bound, collidables, null);
					}
					child = b;
					b = b.Parent;
				}
			}
            return collidables.Count > 0;
        }

		/// <summary>
		/// Counts the root plus every existing descendant, including ones whose subtree holds no
		/// leaves but has not been pruned yet.
		/// </summary>
		public int CountBranches()
		{
			int branches = 0;
			this.CountBranches(this.Root, ref branches);
			return branches;
		}
		private void CountBranches(ScQuadBranch branch, ref int count)
		{
			count++;
			if (branch.Split)
			{
				for (int i = 0; i < 4; i++)
				{
					if (branch.Branches[i] != null)
						this.CountBranches(branch.Branches[i], ref count);
				}
			}
		}

		/// <summary>
		/// A collider that was never inserted is ignored. Its leaf goes back to the pool through
		/// the branch's Remove, or directly here when the branch no longer lists it. An unplaced
		/// leaf is only dropped from the lookups.
		/// </summary>
		public void Remove(Bravetec.QuadSpace.ScCollider collidable)
		{
			ScQuadLeaf leaf;
			if (this.LeafLookup.TryGetValue(collidable, out leaf))
			{
				this.LeafLookup.Remove(collidable);
				this.Leafs.Remove(leaf);
				if (leaf.Branch != null)
				{
					if (!leaf.Branch.Remove(leaf))
					{
                        LeafPool.Push(leaf);
						leaf.Branch = null;
						leaf.Collidable = null;
					}
				}
			}
		}
		/// <summary>
		/// Re-places each leaf whose bound has left its branch, and skips unplaced leaves. The
		/// count is read once, which holds because leaf updates never add to or remove from Leafs.
		/// </summary>
		public void Update()
		{
			for (int i = 0, icount = this.Leafs.Count; i < icount; i++)
			{
				this.Leafs[i].Update();
			}
		}

		#region Private

        /// <summary>
        /// Bound of the root branch, which is the region given at construction or at the last
        /// Reset.
        /// </summary>
        public ScQuadRect RootRect { get { return Root.SelfQuad; } }

        /// <summary>
        /// Quads are numbered from the min corner: 0 is low-x low-y, 1 is high-x low-y, 2 is high-x
        /// high-y and 3 is low-x high-y. For a region from (0,0) to (10,20), the midpoint (5,10)
        /// gives Quads[0] (0,0)-(5,10), Quads[1] (5,0)-(10,10), Quads[2] (5,10)-(10,20) and
        /// Quads[3] (0,10)-(5,20). A pooled branch keeps Empty true from its Clear until its first
        /// Insert.
        /// </summary>
        private static ScQuadBranch CreateBranch(ScQuadSpace space, ScQuadBranch parent, ref ScQuadRect quad)
        {
            ScQuadBranch branch = BranchPool.Count > 0 ? BranchPool.Pop() : new ScQuadBranch();
            branch.QuadSpace = space;
            branch.Parent = parent;
            branch.Split = false;
            branch.SelfQuad = quad;

            fInt midX = quad.MinX + (quad.MaxX - quad.MinX) * (fInt)0.5f;
            fInt midY = quad.MinY + (quad.MaxY - quad.MinY) * (fInt)0.5f;

            branch.Quads[0].Set(quad.MinX, quad.MinY, midX, midY);
            branch.Quads[1].Set(midX, quad.MinY, quad.MaxX, midY);
            branch.Quads[2].Set(midX, midY, quad.MaxX, quad.MaxY);
            branch.Quads[3].Set(quad.MinX, midY, midX, quad.MaxY);
            return branch;
        }

        private static ScQuadLeaf CreateLeaf(ScCollider collidable)
        {
            ScQuadLeaf leaf = LeafPool.Count > 0 ? LeafPool.Pop() : new ScQuadLeaf();
            leaf.Collidable = collidable;
            return leaf;
        }

        /// <summary>
        /// Static, so all ScQuadSpace instances draw from and return to the same stacks.
        /// </summary>
        internal static Stack<ScQuadBranch> BranchPool = new Stack<ScQuadBranch>();
        internal static Stack<ScQuadLeaf> LeafPool = new Stack<ScQuadLeaf>();

        internal class ScQuadBranch
        {
            internal ScQuadSpace QuadSpace;
            internal ScQuadBranch Parent;
            internal ScQuadRect SelfQuad;
            internal bool Split;     
            /// <summary>
            /// True only once the subtree is known to hold no leaves; Clear and GetTotalLeaves set
            /// it and Insert resets it. Every search returns at once on a branch marked empty.
            /// Removing leaves does not set it, so a false value does not prove that leaves exist.
            /// </summary>
            internal bool Empty = false;
            /// <summary>
            /// Child rectangles are computed when the branch is set up. Branches[i] is created only
            /// when a leaf first fits Quads[i], so entries may stay null even after a split.
            /// </summary>
            internal ScQuadRect[] Quads = new ScQuadRect[4];
            internal ScQuadBranch[] Branches = new ScQuadBranch[4];
            /// <summary>
            /// Colliders stored at this level: all of them while unsplit, and afterwards only those
            /// whose bound no child quad wholly contains.
            /// </summary>
            internal List<ScQuadLeaf> Leaves = new List<ScQuadLeaf>();  
            /// <summary>
            /// Holds reusable buckets for splitting. A split can cascade into a child's split,
            /// which pops its own bucket, so one shared list would not be enough.
            /// </summary>
            internal static Stack<List<ScQuadLeaf>> TempPool = new Stack<List<ScQuadLeaf>>();

            /// <summary>
            /// Sums this branch's own leaves and its descendants' leaves. A zero total is cached in
            /// Empty, after which this answers 0 without looking until an Insert clears the flag.
            /// </summary>
            internal int GetTotalLeaves()
            {
                if (Empty) return 0;
                else
                {
                    int MyLeaves = Leaves.Count;
                    for (int i = 0; i < 4; i++)
                    {
                        if (Branches[i] != null)
                        {
                            MyLeaves += Branches[i].GetTotalLeaves();
                        }
                    }
                    if (MyLeaves == 0)
                        Empty = true;
                    return MyLeaves;
                }
            }

            /// <summary>
            /// Clear recycles children and leaves first, and then the branch is re-divided with the
            /// same midpoint math as CreateBranch.
            /// </summary>
            internal void Reset(ScQuadSpace space, ScQuadBranch parent, ref ScQuadRect quad)
            {
                this.Clear();
                this.QuadSpace = space;
                this.Parent = parent;
                this.Split = false;
                this.SelfQuad = quad;

                fInt HalfWidth = quad.MinX + (quad.MaxX - quad.MinX) * (fInt)0.5f;
                fInt HalfHeight = quad.MinY + (quad.MaxY - quad.MinY) * (fInt)0.5f;

                Quads[0].Set(quad.MinX, quad.MinY, HalfWidth, HalfHeight);
                Quads[1].Set(HalfWidth, quad.MinY, quad.MaxX, HalfHeight);
                Quads[2].Set(HalfWidth, HalfHeight, quad.MaxX, quad.MaxY);
                Quads[3].Set(quad.MinX, HalfHeight, HalfWidth, quad.MaxY);
            }

            /// <summary>
            /// Each child is pushed to the pool and cleared recursively, and each leaf is pooled
            /// and detached from its branch and collider. This also empties the static TempPool.
            /// </summary>
            internal void Clear()
            {
                Empty = true;
                this.QuadSpace = null;
                this.Parent = null;
                this.Split = false;
                for (int i = 0; i < 4; i++)
                {
                    if (Branches[i] != null)
                    {
                        BranchPool.Push(Branches[i]);
                        Branches[i].Clear();
                        Branches[i] = null;
                    }
                }

                for (int i = 0; i < Leaves.Count; i++)
                {
                    LeafPool.Push(Leaves[i]);
                    Leaves[i].Branch = null;
                    Leaves[i].Collidable = null;
                }
                this.Leaves.Clear();
                TempPool.Clear();
            }
            /// <summary>
            /// Is a leaf inside of the quad?
            /// </summary>
            internal bool ContainInSelf(ScQuadLeaf leaf)
            {
                // A branch keeps a leaf only while the quad wholly contains its bound, so every
                // search that prunes by SelfQuad still reaches it. The root also keeps a leaf whose
                // bound merely overlaps the region.
                if (SelfQuad.Contains(ref leaf.Collidable.Bound) || (Parent == null && SelfQuad.Intersects(ref leaf.Collidable.Bound)))
                    return true;
                return false;
            }

            /// <summary>
            /// Updates one of the branch's leaf
            /// </summary>
            internal void Updateleaf(ScQuadLeaf leaf)
            {
                // A leaf that still fits stays here even if a child quad could now take it; leaves
                // move only when they leave their branch.
                if (ContainInSelf(leaf))
                    return;

                // Guards against a leaf whose Branch points here but which this list no longer
                // holds.
                if (!Leaves.Contains(leaf))
                    return;

                Leaves.Remove(leaf);
                leaf.Branch = null;
                // Reinsertion starts at the parent and climbs until it finds a branch containing
                // the bound (or the root, overlapping it), then descends from there. Pruning only
                // runs when this branch has lost its last own leaf.
                if (Parent != null)
                {
                    ReverseInsert(Parent, leaf);
                    if(Leaves.Count == 0)
                        Parent.KeepBranchValid();
                }
                else
                {
                    // At the root, ContainInSelf has already failed, so ReverseInsert does nothing
                    // and the leaf stays unplaced. The debug check below then logs an error.
                    ReverseInsert(this.QuadSpace.Root, leaf);
                    if (Leaves.Count == 0)
                        this.QuadSpace.Root.KeepBranchValid();
                }
                #region debug
                if (leaf.Branch == null)
                {
                    Debug.LogError(" no Branch in update ");
                }
                else
                {
                    if (!leaf.Branch.Leaves.Contains(leaf))
                    {
                        Debug.LogError(" no Branch in update ");
                    }
                }
                #endregion
            }
            /// <summary>
            /// Removes a leaf from a branch
            /// </summary>
            internal bool Remove(ScQuadLeaf leaf)
            {
                // Returns false when this branch's own list lacks the leaf, which leaves pooling
                // to the caller. This does not touch the quad space's lookups; ScQuadSpace.Remove
                // handles those.
                if (!this.Leaves.Contains(leaf))
                    return false;
                this.Leaves.Remove(leaf);
                LeafPool.Push(leaf);
                leaf.Branch = null;
                leaf.Collidable = null;

                if (Parent != null)
                    Parent.KeepBranchValid();
                
                return true;
            }

            /// <summary>
            /// Climbs until a branch's quad contains the leaf bound, or reaches the root and it
            /// overlaps the bound there. If none does, the leaf is left unplaced.
            /// </summary>
            internal void ReverseInsert(ScQuadBranch branch, ScQuadLeaf leaf)
            {
                if (branch.ContainInSelf(leaf))
                {
                    branch.Insert(leaf);
                }
                else
                {
                    if (branch.Parent != null)
                    {
                        ReverseInsert(branch.Parent, leaf);
                    }
                }
            }
            /// <summary>
            /// Prunes bottom-up. Example: a leaf is removed from branch C under B under the root A.
            /// B.KeepBranchValid pools C because C's total is 0, and if B then has no children or
            /// leaves it calls A, which pools B. The root is never pruned. Split stays true on a
            /// parent whose children were pruned, so new leaves still go to recreated children.
            /// </summary>
            internal void KeepBranchValid()
            {
                bool EmptyBranch = true;
                //检查子节点可用性
                for (int i = 0; i < 4; i++)
                {
                    if (Branches[i] != null)
                    {
                        if (Branches[i].GetTotalLeaves() == 0)
                        {
                            BranchPool.Push(Branches[i]);
                            Branches[i].Clear();
                            Branches[i] = null;
                        }
                        else
                        {
                            EmptyBranch = false;
                        }
                    }
                }
                //如果没有合法的子节点,并且没有叶子,递归检查
                if (EmptyBranch)
                {
                    if (Leaves.Count == 0 && Parent != null)
                    {
                        Parent.KeepBranchValid();
                    }
                }
            }
            internal void GetAllRect(List<ScQuadRect> rects)
            {
                rects.Add(SelfQuad);
                if (Leaves.Count != 0)
                {
                    for (int i = 0; i < Leaves.Count; i++)
                    {
                        rects.Add(Leaves[i].Collidable.Bound);
                    }
                }
                for (int i = 0; i < 4; i++)
                {
                    if (Branches[i] != null)
                        Branches[i].GetAllRect(rects);
                }
            }
            /// <summary>
            /// Inserts a leaf into the quad
            /// </summary>
            internal void Insert(ScQuadLeaf leaf)
            {
                // A child takes the leaf only when its quad wholly contains the bound, so each
                // collider lives in exactly one branch and inside that branch's quad. The first
                // quad in index order that contains the bound takes it. A bound that no child
                // quad contains stays at this branch.
                Empty = false;
                if (Split)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (Quads[i].Contains(ref leaf.Collidable.Bound))
                        {
                            if (Branches[i] == null)
                                Branches[i] = ScQuadSpace.CreateBranch(QuadSpace, this, ref Quads[i]);
                            Branches[i].Insert(leaf);
                            return;
                        }
                    }
                    Leaves.Add(leaf);
                    leaf.Branch = this;
                }
                else
                {
                    Leaves.Add(leaf);
                    leaf.Branch = this;
                    // Example with SplitCount 4: the fourth leaf triggers the split. Split is set
                    // before reinsertion, so each bucket leaf takes the Split path. If three
                    // leaves fit Quads[0], child 0 gets them and does not split, since 3 is below
                    // 4, while a leaf straddling the midline returns to Leaves. A split branch
                    // never unsplits, so its straddling leaves may later exceed SplitCount.
                    if (Leaves.Count >= QuadSpace.SplitCount)
                    {
                        List<ScQuadLeaf> bucket = TempPool.Count > 0 ? TempPool.Pop() : new List<ScQuadLeaf>();
                        // Leaves is copied out and cleared because reinsertion adds back into it.
                        bucket.AddRange(Leaves);
                        Leaves.Clear();
                        Split = true;
                        for (int j = 0; j < bucket.Count; j++)
                            Insert(bucket[j]);
                        bucket.Clear();
                        TempPool.Push(bucket);
                    }
                }
            }

            /// <summary>
            /// Descends like SearchRect but stops at the first overlapping leaf that filt accepts,
            /// so the result is only ever 0 or 1. Overlapping leaves that filt rejects do not end
            /// the search.
            /// </summary>
            internal int GetRectState(ref ScQuadRect pos, SearchFiltFunc filt)
            {
                if (filt == null)
                    return 0;
                if (Empty)
                    return 0;
                if (!SelfQuad.Intersects(ref pos))
                    return 0;

                if (Leaves.Count > 0)
                {
                    for (int i = 0; i < Leaves.Count; i++)
                        if (pos.Intersects(ref Leaves[i].Collidable.Bound))
                        {
                            if (filt.SearchFiltCollider(Leaves[i].Collidable))
                            {
                                return 1;
                            }
                        }
                }

                int lv = 0;
                for (int i = 0; i < 4; i++)
                    if (Branches[i] != null)
                    {
                        lv += Branches[i].GetRectState(ref pos, filt);
                        if (lv > 0)
                            return lv;
                    }
                return lv;
            }

            /// <summary>
            /// Searches the quad rect 
            /// </summary>
            internal void SearchRect(ref ScQuadRect pos, List<Bravetec.QuadSpace.ScCollider> collidables, SearchFiltFunc filt = null, int maxCount = -1)
            {
                // A branch is skipped when it is marked empty, when maxCount is already reached,
                // or when its quad misses pos. The filter sees only colliders that overlap pos.
                if (Empty)
                    return;
                if (maxCount > 0 && collidables.Count >= maxCount)
                    return;
                if (!SelfQuad.Intersects(ref pos))
                    return;

                if (Leaves.Count > 0)
                {
                    for (int i = 0; i < Leaves.Count; i++)
                        if (pos.Intersects(ref Leaves[i].Collidable.Bound))
                        {
                            if (filt != null)
                            {
                                if (filt.SearchFiltCollider(Leaves[i].Collidable))
                                {
                                    collidables.Add(Leaves[i].Collidable);
                                }
                            }
                            else
                            {
                                collidables.Add(Leaves[i].Collidable);
                            }
                        }
                }

                for (int i = 0; i < 4; i++)
                    if (Branches[i] != null)
                        Branches[i].SearchRect(ref pos, collidables, filt, maxCount);
            }
              /// <summary>
            /// Searches the quad rect 
            /// </summary>
            internal void SearchRect(ref ScQuadRect pos, ref ScQuadRect? IgnoreRect, List<Bravetec.QuadSpace.ScCollider> collidables, SearchFiltFunc filt = null, int maxCount = -1)
            {
                if (Empty)
                    return;
                if (maxCount > 0 && collidables.Count >= maxCount)
                    return;
                if (!SelfQuad.Intersects(ref pos))
                    return;
                if (IgnoreRect.HasValue)
                {
                    // Each leaf a non-root branch keeps lies inside that branch's quad as of the
                    // last Update, so skipping here drops only colliders inside IgnoreRect.
                    // Colliders that straddle its edge are still tested against pos.
                    if (IgnoreRect.Value.Contains(ref SelfQuad))
                        return;
                }

                if (Leaves.Count > 0)
                {
                    for (int i = 0; i < Leaves.Count; i++)
                        if (pos.Intersects(ref Leaves[i].Collidable.Bound))
                        {
                            if (filt != null)
                            {
                                if (filt.SearchFiltCollider(Leaves[i].Collidable))
                                {
                                    collidables.Add(Leaves[i].Collidable);
                                }
                            }
                            else
                            {
                                collidables.Add(Leaves[i].Collidable);
                            }
                        }
                }

                for (int i = 0; i < 4; i++)
                    if (Branches[i] != null)
                        Branches[i].SearchRect(ref pos, ref IgnoreRect, collidables, filt, maxCount);
            }

        /// <summary>
        /// Uses pos in fixed point only to prune. The exact test converts start and end to Vector3
        /// for IntersectBack, and the first hit ends the descent.
        /// </summary>
        internal bool IsBlock(fVector3 start, fVector3 end, ref ScQuadRect pos)
        {
            if (Empty)
                return false;
            if (!SelfQuad.Intersects(ref pos))
                return false;

            if (Leaves.Count > 0)
            {
                for (int i = 0; i < Leaves.Count; i++)
                    if (pos.Intersects(ref Leaves[i].Collidable.Bound))
                    {
                        if (Leaves[i].Collidable.Bound.IntersectBack((Vector3)start, (Vector3)end))
                        {
                            return true;
                        }
                    }
            }

            for (int i = 0; i < 4; i++)
                if (Branches[i] != null)
                {
                    if(Branches[i].IsBlock(start, end, ref pos))
                    {
                        return true;
                    }
                }
            return false;
        }

            /// <summary>
            /// Searches the quad rect 
            /// </summary>
            internal void SearchPoint(float x, float y, List<Bravetec.QuadSpace.ScCollider> collidables, SearchFiltFunc filt = null, int maxCount = -1)
            {
                // Point queries descend only into branches whose quad contains the point,
                // converting x and y to fInt for each test.
                if (this.Empty)
                    return;
                if (maxCount > 0 && collidables.Count >= maxCount)
                    return;
                if (!this.SelfQuad.Contains((fInt)x, (fInt)y))
                    return;

                if (Leaves.Count > 0)
                {
                    for (int i = 0; i < Leaves.Count; i++)
                        if (Leaves[i].Collidable.Bound.Contains((fInt)x, (fInt)y))
                        {
                            if (filt != null)
                            {
                                if (filt.SearchFiltCollider(Leaves[i].Collidable))
                                {
                                    collidables.Add(Leaves[i].Collidable);
                                }
                            }
                            else
                            {
                                collidables.Add(Leaves[i].Collidable);
                            }
                        }
                }

                for (int i = 0; i < 4; i++)
                    if (Branches[i] != null)
                        Branches[i].SearchPoint(x, y, collidables, filt, maxCount);
            }
        }
        #region leaf
        internal class ScQuadLeaf
        {
            /// <summary>
            /// Null while the leaf is unplaced. Update skips such leaves, so a collider moved out
            /// of the region stays out until Insert is called again.
            /// </summary>
            public ScQuadBranch Branch;
            public ScCollider Collidable;
            internal void Update()
            {
                if (Branch == null)
                    return;
                Branch.Updateleaf(this);
            }
        }
        #endregion
        public delegate bool SearchFiltHandle(ScCollider collidable);
		#endregion
	}
}
