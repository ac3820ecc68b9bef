/*
 * Declares no fields of its own and only implements IScEntityData, with an empty method.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    [Serializable]
    public class ScDropData : ScData, IScEntityData
    {
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {
            
        }
    }
}
