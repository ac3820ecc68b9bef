/*
 * Keeps items in a doubly linked list ordered by a caller-supplied comparison, with SortLinkedList
 * holding the head, a count and a read cursor. Each node copies the comparison when it is created,
 * so call SetCompareCallback before adding, and again after Clear, which sets it to null. Without
 * a comparison, every new item lands at the front, giving reverse insertion order.
 */
namespace Bravetec
{
    /// <summary>
    /// 排序链表节点
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public sealed class SortLinkedNode<T>
    {
        private T data;
        private SortLinkedNode<T> next;
        private SortLinkedNode<T> prev;
        private SortLinkedList<T>.CompareCallBack compareCallBack;

        public SortLinkedNode(T data, SortLinkedList<T>.CompareCallBack callback)
        {
            this.data = data;
            this.compareCallBack = callback;
        }

        public T Data
        {
            get { return this.data; }
        }

        public SortLinkedNode<T> Next
        {
            get { return this.next; }
        }

        public SortLinkedNode<T> Prev
        {
            get { return this.prev; }
        }

        /// <summary>
        /// 返回比较结果
        /// </summary>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public int CompareTo(SortLinkedNode<T> rhs)
        {
            if (compareCallBack == null)
                return 1;

            return compareCallBack(this.data, rhs.data);
        }

        public SortLinkedNode<T> Add(SortLinkedNode<T> newNode)
        {
            // The new node goes before the first node whose comparison with it is above zero, and
            // equal items go after existing ones. With (l, r) => l - r, adding 5, 3, 4 gives 3, 4,
            // 5: 3 becomes the head, and 4 is placed between 3 and 5.
            if (CompareTo(newNode) > 0)
            {
                newNode.next = this;

                if (prev != null)
                {
                    prev.next = newNode;
                    newNode.prev = prev;
                }

                prev = newNode;

                return newNode;
            }
            else
            {
                if (next != null)
                {
                    // The return value is not needed: if the new node goes before next, next has a
                    // prev (this) and relinks this.next itself.
                    next.Add(newNode);
                }
                else
                {
                    next = newNode;
                    newNode.prev = this;
                }

                return this;
            }
        }

        public void Clear()
        {
            if (next != null)
            {
                next.Clear();
            }

            Reset();
        }

        private void Reset()
        {
            data = default(T);
            next = null;
            prev = null;
        }
    }

    /// <summary>
    /// 排序链表
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public sealed class SortLinkedList<T>
    {
        private int count = 0;
        private SortLinkedNode<T> front;
        private SortLinkedNode<T> next;
        private CompareCallBack compareCallBack;

        public delegate int CompareCallBack(T l, T r);

        /// <summary>
        /// 列表中的子节点数目
        /// </summary>
        public int Count
        {
            get { return count; }
        }

        /// <summary>
        /// 链表的表头
        /// </summary>
        public SortLinkedNode<T> Fornt
        {
            get { return front; }
        }

        public void Add(T data)
        {
            count++;
            if (front == null)
            {
                front = new SortLinkedNode<T>(data, compareCallBack);
            }
            else
            {
                front = front.Add(new SortLinkedNode<T>(data, compareCallBack));
            }
        }

        public void SetCompareCallback(CompareCallBack cb)
        {
            compareCallBack = cb;
        }

        public void ResetNext()
        {
            next = null;
        }

        /// <summary>
        /// The first call returns front, and later calls advance. At the tail it returns false
        /// without moving, so further calls stay false until ResetNext. An empty list returns false
        /// at once.
        /// </summary>
        public bool Next(out T data)
        {
            data = default(T);

            if (next == null)
                next = front;
            else
            {
                if (next.Next != null)
                {
                    next = next.Next;
                }
                else
                    return false;
            }

            if (next != null)
            {
                data = next.Data;
            }

            return next != null;
        }

        public void Clear()
        {
            if (front != null)
            {
                // Node Clear recurses down the chain, clearing data and links on every node.
                front.Clear();
            }
            compareCallBack = null;
            front = null;
            next = null;
            count = 0;
        }
    }
}
