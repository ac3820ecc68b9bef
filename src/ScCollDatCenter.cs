/*
 * Messages are gathered into one stack per dispose type. ScCollDatCenter.Collect hands each
 * message to its ScMsgSteam, which pushes it onto the stack picked by the message's dispose type.
 * ClearCollect empties every stack but keeps the stacks for reuse. Destroy drops the array, and
 * any later Collect or ClearCollect then dereferences null.
 */
namespace Bravetec
{
    public class ScMsgSteam
    {
        private System.Collections.Generic.Stack<IScMsgBase>[] mMsgSet = null;
        public System.Collections.Generic.Stack<IScMsgBase>[] MsgPack
        {
            get { return mMsgSet; }
        }

        public ScMsgSteam()
        {
            mMsgSet = new System.Collections.Generic.Stack<IScMsgBase>[ScDefineDisMsgTypes.MsgTypes.Count];
            for(int i=0, iEnd = ScDefineDisMsgTypes.MsgTypes.Count; i < iEnd; i++)
            {
                mMsgSet[i] = new System.Collections.Generic.Stack<IScMsgBase>();
            }
        }

        public void AddMsg(IScMsgBase msg)
        {
            // An index outside the array is dropped silently; with 5 types, index 5 is discarded.
            // Because each type uses a stack, the last message added is the first one read.
            int iIndex= (int)msg.GetDisposeType();
            if (iIndex < 0 || iIndex >= mMsgSet.Length)
                return;
            mMsgSet[iIndex].Push( msg );
        }

        public void Clear()
        {
            for(int i=0, iEnd = ScDefineDisMsgTypes.MsgTypes.Count; i < iEnd; i ++)
            {
                mMsgSet[i].Clear();
            }
        }

        public void Destroy()
        {
            Clear();
            mMsgSet = null;
        }
    }

    public class ScCollDatCenter
    {
        private ScMsgSteam mSteam = new ScMsgSteam();
        public ScMsgSteam Steam
        {
            get { return mSteam; }
        }

        public void ClearCollect()
        {
            mSteam.Clear();
        }

        public void Destroy()
        {
            mSteam.Clear();
            mSteam.Destroy();
            mSteam = null;
        }

        public void Collect(IScMsgBase msg)
        {
            mSteam.AddMsg(msg);
        }
    }
}
