/*
 * Base parameter data for logic AIs; subclasses override Parse.
 */
using UnityEngine;

namespace Bravetec.Unit
{
    public class ScLogicAIData : ScAIBase
    {
        public virtual void Parse(string param)
        {

        }

    }
}
