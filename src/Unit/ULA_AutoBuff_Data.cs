/*
 * Holds the settings for an automatic buff AI, a delay in seconds and a buff ID, read from a
 * semicolon-separated parameter string after the base class parses it.
 */
using System.Globalization;
using UnityEngine;

using Fixedpoint;
using Bravetec;
using Bravetec.Unit;

namespace Bravetec.Unit
{
    public class ULA_AutoBuff_Data : ScLogicAIData
    {
        //  延迟时间(s)
        public float delayTime = 0f;
        //  BuffID
        public int buffID = -1;

        public override void Parse(string param)
        {
            base.Parse(param);

            string[] _all = param.Split(';');
            if (_all.Length == 0)
                return;

            // Fields are positional: "1.5;300" gives delayTime 1.5 and buffID 300. Extra fields
            // are ignored, and missing ones keep their defaults of 0 and -1.
            for (int i = 0, max = _all.Length; i < max; ++i)
            {
                switch (i)
                {
                    case 0:
                        delayTime = float.Parse(_all[i], CultureInfo.InvariantCulture);
                        break;
                    case 1:
                        buffID = int.Parse(_all[i]);
                        break;
                }
            }
        }
    }
}
