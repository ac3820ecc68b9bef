/*
 * Applies the skill effects gathered during a battle step to the phalanxes of two camps. Callers
 * add damage, healing and attack or armor changes into per-phalanx result objects, then call
 * Account, which moves HP into each phalanx's SkillHP and CurHP and sets SkillAttack and
 * SkillArmor. Reset clears the results for the next round, and Destroy drops every reference.
 * FillCampCurHP reports HP as fractions of maximum or starting values.
 */
namespace Bravetec.SLGPVP
{
    /// <summary>
    /// Holds the skill effects gathered for one phalanx until the camp result settles them.
    /// </summary>
    public class ScSLGSkillPhalanxResult
    {
        /// <summary>
        /// Net skill HP change: a positive value is damage, taken from SkillHP first and then from
        /// CurHP, and a zero or negative value is subtracted from SkillHP, so it raises it.
        /// </summary>
        public long hp;
        private float mAttackPercent;
        /// <summary>
        /// Each setter also sets its change flag, so even assigning 0 makes AccountAD recompute
        /// that stat.
        /// </summary>
        public float attack_percent
        {
            get { return mAttackPercent; }
            set { mAttackPercent = value; mChangeAttack = true; }
        }
        private float mAttackValue;
        public float attack_value
        {
            get { return mAttackValue; }
            set { mAttackValue = value; mChangeAttack = true; }
        }
        private float mArmorPercent;
        public float armor_percent
        {
            get { return mArmorPercent; }
            set { mArmorPercent = value; mChangeArmor = true; }
        }
        private float mArmorValue;
        public float armor_value
        {
            get { return mArmorValue; }
            set { mArmorValue = value; mChangeArmor = true; }
        }
        /// <summary>
        /// These flags are set only by the setters and cleared only by Reset; AccountAD reads them
        /// to choose between a computed value and -1.
        /// </summary>
        private bool mChangeAttack = false;
        public bool changeAttack
        {
            get { return mChangeAttack; }
        }
        private bool mChangeArmor = false;
        public bool changeArmor
        {
            get { return mChangeArmor; }
        }
        private ScSLGPhalanx mPhalanx;
        public ScSLGSkillPhalanxResult(ScSLGPhalanx phalanx)
        {
            mPhalanx = phalanx;
        }
        /// <summary>
        /// Writes the backing fields directly rather than through the setters, so both change flags
        /// end up false.
        /// </summary>
        public void Reset()
        {
            hp = 0;
            mAttackPercent = 0.0f;
            mAttackValue = 0.0f;
            mArmorPercent = 0.0f;
            mArmorValue = 0.0f;
            mChangeAttack = false;
            mChangeArmor = false;
        }
        public void Destroy()
        {
            mPhalanx = null;
        }
    }
    /// <summary>
    /// Keeps one result slot for each of a camp's nine formation positions.
    /// </summary>
    public class ScSLGSkillCampResult 
    {
        private ScSLGSkillPhalanxResult[] mPhalanxResult;
        private ScSLGCamp mCamp;
        public ScSLGCamp Camp { get { return mCamp; } }
        /// <summary>
        /// Slots are created only for phalanxes present at construction, and other slots stay null.
        /// </summary>
        public ScSLGSkillCampResult(ScSLGCamp camp)
        {
            mCamp = camp;
            mPhalanxResult = new ScSLGSkillPhalanxResult[9];
            ScSLGPhalanx phalanx = null;
            for (int i = 0; i < 9; ++i)
            {
                phalanx = mCamp.GetPhalanx(i);
                if (phalanx != null)
                {
                    mPhalanxResult[i] = new ScSLGSkillPhalanxResult(phalanx);
                }
            }
        }
        /// <summary>
        /// Index is 0 to 8. It returns null for an empty position, and any other index throws.
        /// </summary>
        public ScSLGSkillPhalanxResult GetPhalanxResult(int index)
        {
            return mPhalanxResult[index];
        }
        public void Reset()
        {
            for (int i = 0; i < 9; i++)
            {
                if (mPhalanxResult[i] != null)
                {
                    mPhalanxResult[i].Reset();
                }
            }
        }
        /// <summary>
        /// Writes CurHP/HP for each occupied position and leaves entries for empty positions
        /// untouched. The float cast makes the division fractional, so CurHP 750 and HP 1000 give
        /// 0.75.
        /// </summary>
        public void FillPhalanxCurHP(ref float[] phalanx_hps)
        {
            ScSLGPhalanx phalanx = null;
            for (int i = 0; i < 9; i++)
            {
                phalanx = mCamp.GetPhalanx(i);
                if (phalanx != null)
                {
                    phalanx_hps[i] = (float)phalanx.CurHP / phalanx.HP;
                }
            }
        }
        public string AccountHp(bool enable_log)
        {
            ScSLGSkillPhalanxResult phalanx_result = null;
            ScSLGPhalanx phalanx = null;
            string log = "";
            for (int i = 0; i < 9; ++i)
            {
                phalanx_result = mPhalanxResult[i];
                phalanx = mCamp.GetPhalanx(i);
                //计算伤害
                long old_skill_hp = 0;
                // A position is skipped unless it has both a result slot and a phalanx.
                if (phalanx_result != null && phalanx != null)
                {
                    // The original amount is kept for the log because the damage branch below can
                    // reduce phalanx_result.hp.
                    old_skill_hp = phalanx_result.hp;
                    // Positive hp is damage.
                    if(phalanx_result.hp > 0)
                    {
                        // Remaining SkillHP absorbs damage before CurHP does.
                        if(phalanx.SkillHP > 0)
                        {
                            ///更新该方阵扣除的技能mHit量
                            if (phalanx.SkillHP >= System.Math.Abs(phalanx_result.hp))
                            {
                                // The whole amount fits in SkillHP: SkillHP 50 with damage 30
                                // leaves SkillHP 20 and CurHP unchanged.
                                phalanx.SkillHP -= phalanx_result.hp;
                            }
                            else
                            {
                                // Overflow example: SkillHP 30 with damage 50 reduces hp to 20,
                                // sets SkillHP to 0 and takes 20 from CurHP.
                                phalanx_result.hp -= phalanx.SkillHP;
                                phalanx.SkillHP = 0;
                                phalanx.CurHP -= phalanx_result.hp;
                            }
                        }
                        else
                        {
                            phalanx.CurHP -= phalanx_result.hp;
                        }
                    }
                    else
                    {
                        // A zero or negative amount goes into SkillHP: hp -40 raises SkillHP by
                        // 40, and 0 changes nothing.
                        phalanx.SkillHP -= phalanx_result.hp;
                    }
                    // A log line is written only when this position received a nonzero amount.
                    if(enable_log && old_skill_hp != 0)
                        log += (mCamp.IsDefend ? "【防守方】" : "【进攻方】 ") + "技能HP结算  ->" + phalanx.FormationID + " 受到的技能产生的HP " + old_skill_hp + " 照成 CurHP   " + phalanx.CurHP + "   SkillHP "  + phalanx.SkillHP + "\n";
                }
            }
            return log;
        }
        /// <summary>
        /// Turns the gathered attack and armor changes into the phalanx's skill stats.
        /// </summary>
        public string AccountAD(bool enable_log)
        {
            ScSLGSkillPhalanxResult phalanx_result = null;
            ScSLGPhalanx phalanx = null;
            string log = "";
            for (int i = 0; i < 9; ++i)
            {
                phalanx_result = mPhalanxResult[i];
                phalanx = mCamp.GetPhalanx(i);
                //结算攻击力/防御力
                if (phalanx_result != null && phalanx != null)
                {
                    if (phalanx_result.changeAttack)
                    {
                        // Base attack is scaled by the percent and then offset by the value, with
                        // a floor of 1. For example, Attack 100, percent 0.2 and value -10 give
                        // 110.
                        phalanx.SkillAttack = System.Math.Max(1.0f, phalanx.Attack * (1 + phalanx_result.attack_percent) + phalanx_result.attack_value);
                    }
                    else
                    {
                        // -1 is written when no attack change was gathered.
                        phalanx.SkillAttack = -1.0f;
                    }
                    if (phalanx_result.changeArmor)
                    {
                        // Armor uses the same formula as attack, but with a floor of 0 instead of
                        // 1.
                        phalanx.SkillArmor = System.Math.Max(0.0f, phalanx.Armor * (1 + phalanx_result.armor_percent) + phalanx_result.armor_value);
                    }
                    else
                    {
                        phalanx.SkillArmor = -1.0f;
                    }
                    // The log recomputes the same expressions instead of reading SkillAttack or
                    // SkillArmor back.
                    if(enable_log && (phalanx_result.changeArmor || phalanx_result.changeAttack))
                        log += (mCamp.IsDefend ? "【防守方】" : "【进攻方】 ") + "技能攻防结算  ->" + phalanx.FormationID + (phalanx_result.changeAttack ? (" 受到的技能产生的攻 " + System.Math.Max(1.0f, phalanx.Attack * (1 + phalanx_result.attack_percent) + phalanx_result.attack_value))  : "没有照成攻击力影响") + (phalanx_result.changeArmor ? (" 受到的技能产生的防 " + System.Math.Max(0.0f, phalanx.Armor * (1 + phalanx_result.armor_percent) + phalanx_result.armor_value)) : "没有照成防御力影响") +"\n";
                }
            }
            return log;
        }
        /// <summary>
        /// Destroys each phalanx result and drops the arrays. Any call after this fails on the
        /// nulled fields.
        /// </summary>
        public void Destroy()
        {
            mCamp = null;
            for (int i = 0; i < 9; ++i)
            {
                if(mPhalanxResult[i] != null)
                {
                    mPhalanxResult[i].Destroy();
                }
            }
            mPhalanxResult = null;
        }
    }
    /// <summary>
    /// Root of the skill results, holding one camp result for each of the two camps.
    /// </summary>
    public class ScSLGSkillResult
    {
        /// <summary>
        /// The size is fixed at two, and Reset, Account, FillCampCurHP and Destroy loop over every
        /// slot.
        /// </summary>
        private ScSLGSkillCampResult[] mCampResults = new ScSLGSkillCampResult[2];
        /// <summary>
        /// camps must have exactly two entries: more throws, and fewer leaves null slots that the
        /// other methods would dereference.
        /// </summary>
        public ScSLGSkillResult(ScSLGCamp[] camps)
        {
            for (int i = 0; i < camps.Length; ++i)
            {
                mCampResults[i] = new ScSLGSkillCampResult(camps[i]);
            }
        }
        public void Reset()
        {
            for (int i = 0; i < mCampResults.Length; ++i)
            {
                mCampResults[i].Reset();
            }
        }
        /// <summary>
        /// The casts make this a reference comparison, so an overloaded == on the camp type is
        /// bypassed. FormationID is 1-based, so ID 1 maps to slot 0.
        /// </summary>
        public ScSLGSkillPhalanxResult GetPhalanxResult(ScSLGCamp camp, ScSLGPhalanx phalanx)
        {
            for (int i = 0; i < mCampResults.Length; ++i)
            {
                if ((object)mCampResults[i].Camp == (object)camp)
                {
                    return mCampResults[i].GetPhalanxResult(phalanx.FormationID - 1);
                }
            }
            return null;
        }
        /// <summary>
        /// For each camp, HP is settled first and then attack and armor. Nothing is cleared here,
        /// so calling it again before Reset applies the gathered effects a second time.
        /// </summary>
        public string Account(bool enable_log)
        {
            string log = "";
            for (int i = 0; i < mCampResults.Length; ++i)
            {
                log += mCampResults[i].AccountHp(enable_log);
                log += mCampResults[i].AccountAD(enable_log);
            }
            return log;
        }
        /// <summary>
        /// Each phalanx_hps[i] must be long enough for every occupied position of camp i.
        /// total_hps[i] is current camp HP over starting camp HP.
        /// </summary>
        public void FillCampCurHP(ref float[][] phalanx_hps, ref float[] total_hps)
        {
            for (int i = 0; i < mCampResults.Length; ++i)
            {
                mCampResults[i].FillPhalanxCurHP(ref phalanx_hps[i]);
                total_hps[i] = mCampResults[i].Camp.GetCurCampHp() / (mCampResults[i].Camp.StartHp);
            }
        }
        /// <summary>
        /// Tolerates null camp slots, then drops the array, so the object cannot be used
        /// afterwards.
        /// </summary>
        public void Destroy()
        {
            for (int i = 0; i < mCampResults.Length; ++i)
            {
                if(mCampResults[i] != null)
                {
                    mCampResults[i].Destroy();
                }
            }
            mCampResults = null;
        }
    }
}
