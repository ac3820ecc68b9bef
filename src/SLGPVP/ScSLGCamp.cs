/*
 * Models one side of a battle on a 3×3 grid: phalanx slots with FormationID 1–9 are stored at
 * index FormationID−1. FillPhalanx4Camp builds empty phalanxes from one player's formation and
 * maps each type to its slot. EnterCamp then pours each joining player's armies into those
 * phalanxes, and Start resets them, copies types 1–2 and 3–4 into sub-camps and records StartHp.
 * Each Attack call resolves one strike from a slot against another camp, with counterattack, rear
 * assist and an extra-attack flag. After combat, Revert and the dead, kill, revert and injured
 * calculations push results into player accounts, and FillKillAndInjuredResult totals them per
 * army type and level.
 */
namespace Bravetec.SLGPVP
{
    using System;
    using System.Collections.Generic;

    public class ScSLGCamp
    {
        /// <summary>
        /// Attack raises this after it has chosen targets and damage but before any HP changes. It
        /// passes the attacker, the defender, the assisting phalanx (null when none) and whether
        /// the defender counterattacked.
        /// </summary>
        public delegate void OnAttackCallBack(ScSLGPhalanx APhalanx, ScSLGPhalanx DPhalanx, ScSLGPhalanx AssistPhalanx, bool SupportBeatBack);
        /// <summary>
        /// Attack calls this with the finished round record once all HP and hurt bookkeeping is
        /// done.
        /// </summary>
        public delegate void PushAttackRoundCallBack(ScSLGAttackRound around);

        /// <summary>
        /// Unlike GetPhalanx, this does not check bounds: an index outside 0–8 throws instead of
        /// returning null.
        /// </summary>
        public ScSLGPhalanx this[int index]
        {
            get
            {
                return mPhalanxs[index];
            }
        }

        /// <summary>
        /// Builds a string with one entry per slot: the phalanx type, or 0 for an empty slot, each
        /// followed by a comma. For example, slots {1, empty, 3, …} give "Phalanxs1,0,3,…" with no
        /// separator after the prefix.
        /// </summary>
        public string toPhalanxsString()
        {
            string phalanxInfo = "Phalanxs";
            for (int i = 0; i < mPhalanxs.Length; i++)
            {
                if (mPhalanxs[i] == null)
                {
                    phalanxInfo += "0,";
                    continue;
                }
                var phalanx = mPhalanxs[i];
                phalanxInfo += phalanx.PhalanxType.ToString() + ",";
            }
            return phalanxInfo;
        }
        public bool isLived = true;
        public List<ScSLGPlayer> players = new List<ScSLGPlayer>();
        /// <summary>
        /// Filled by FillKillAndInjuredResult and keyed by ArmyType*100+Level; entries hold dead
        /// counts read from the camp passed to that method.
        /// </summary>
        public Dictionary<int, ScSLGATKResult> atk_kill_armys = new Dictionary<int, ScSLGATKResult>();
        /// <summary>
        /// FillKillAndInjuredResult adds to this count and to injured_army_count but never resets
        /// them, so repeated calls keep adding.
        /// </summary>
        public long kill_army_count = 0;
        public Dictionary<int, ScSLGATKResult> atk_injured_armys = new Dictionary<int, ScSLGATKResult>();
        public long injured_army_count = 0;
        /// <summary>
        /// When true, Attack scales base hurt by ScSLGPvP.ExtralAttackForce and will not flag
        /// another extra attack.
        /// </summary>
        public bool EnterExtraAttack = false;
        /// <summary>
        /// With no callback set, Attack builds the round record and then drops it.
        /// </summary>
        public PushAttackRoundCallBack PushAttackRoundCB = null;
        /// <summary>
        /// Taken from the filling player's SupportRevert (&gt; 0 means true); when false, Revert
        /// does nothing.
        /// </summary>
        private bool mSupportRevert = true;
        /// <summary>
        /// Camp HP at the end of Start. Attack divides by it to report camp HP ratios, so Start
        /// must run before Attack.
        /// </summary>
        public float StartHp;
        private bool mIsDefend = false;
        public float deadRate;
        /// <summary>
        /// Maps phalanx type to slot index (0–8). Because Dictionary.Add is used, each type may
        /// appear at most once per camp.
        /// </summary>
        private Dictionary<int, int> mFormation = new Dictionary<int, int>();
        /// <summary>
        /// Fixed at nine slots; empty positions stay null, and every loop below skips them.
        /// </summary>
        private ScSLGPhalanx[] mPhalanxs = new ScSLGPhalanx[9];
        public float Magic_Factor = 1.0F;
        /// <summary>
        /// Sub-camp built in Start that holds the same phalanx objects of types 1 and 2, in the
        /// same slots. Attack searches it first for type-7 attackers. It is null when no such
        /// phalanx exists.
        /// </summary>
        public ScSLGCamp Camp12
        {
            get
            {
                return mCamp12;
            }
        }
        private ScSLGCamp mCamp12 = null;
        public bool isActMonster = false;

        /// <summary>
        /// Same as Camp12 but for types 3 and 4; Attack searches it first for type-8 attackers.
        /// </summary>
        public ScSLGCamp Camp34
        {
            get
            {
                return mCamp34;
            }
        }
        private ScSLGCamp mCamp34 = null;

        public bool IsDefend
        {
            get
            {
                return mIsDefend;
            }
        }

        /// <summary>
        /// FormationID must be 1–9 or the array store throws, and a second phalanx of an already
        /// mapped type makes Dictionary.Add throw.
        /// </summary>
        private void AddPhalanx(ScSLGPhalanx phalanx)
        {
            mPhalanxs[phalanx.FormationID - 1] = phalanx;
            mFormation.Add(phalanx.PhalanxType, phalanx.FormationID - 1);
        }

        /// <summary>
        /// Returns the index of the first entry equal to type, or −1 when there is none or the
        /// array is empty.
        /// </summary>
        private int FormationToID(int[] formation, int type)
        {
            for (int i = 0, maxLen = formation.Length; i < maxLen; i++)
            {
                if (formation[i] == type)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// 按阵型填充阵营方阵
        /// </summary>
        /// <param name="main"></param>
        public void FillPhalanx4Camp(ScSLGPlayer main, string strPhalanxCfg = "")
        {
            // Without a formation the camp stays empty, and EnterCamp will then add nothing. Each
            // nonzero entry i creates a phalanx of that type at FormationID i+1, so entry 0 sits
            // in slot 1. The defend flags and SupportRevert are copied from the same player for
            // every slot, so the last copy simply repeats the first.
            if (main.Formation == null)
                return;
            ScSLGPhalanx phalanx = null;

            for (int i = 0; i < main.Formation.Length;i++ )
            {
                if(main.Formation[i] != 0)
                {
                    phalanx = new ScSLGPhalanx();
                    phalanx.PhalanxType = main.Formation[i];
                    phalanx.FormationID = i + 1;

                    mSupportRevert = main.SupportRevert > 0;
                    phalanx.IsDefend = main.IsDefend;
                    phalanx.StrPhalanxCfg = strPhalanxCfg;
                    mIsDefend = main.IsDefend > 0;


                    AddPhalanx(phalanx);
                }
            }
        }


        public void EnterCamp(ScSLGPlayer player)
        {
            // A player is skipped entirely, and not added to players, when formation or armies are
            // missing.
            if (player.Formation == null || player.Armys == null)
                return;
            players.Add(player);
            ScSLGPhalanx curPhalanx = null;
            ScSLGAccount curAccount = null;
            for (int i = 0,cnt = player.Armys.Length; i < cnt; i++)
            {
                var army = player.Armys[i];
                // Zero-count armies get no account at all.
                if (army.Count == 0)
                    continue;

                curPhalanx = null;
                // The account is recorded on the player before the formation check, so an army
                // whose type has no phalanx in this camp still gets an account but adds nothing to
                // any phalanx.
                curAccount = new ScSLGAccount(player, army);
                player.Accounts.Add(curAccount);

                if (mFormation.ContainsKey(army.PhalanxType))
                    curPhalanx = mPhalanxs[mFormation[army.PhalanxType]];
                else
                    continue;

                // Within a phalanx, accounts are grouped by army level. Later loops only look at
                // levels 1–4, so accounts at other levels stay out of the dead and kill balancing.
                if (curPhalanx.AccountMaps == null)
                {
                    curPhalanx.AccountMaps = new Dictionary<int, ScArmyGroup>();
                }
                if (curPhalanx.AccountMaps.ContainsKey(army.Level))
                {
                    curPhalanx.AccountMaps[army.Level].Accounts.Add(curAccount);
                }
                else
                {
                    ScArmyGroup agroup = new ScArmyGroup();
                    agroup.Level = army.Level;
                    agroup.Accounts.Add(curAccount);
                    curPhalanx.AccountMaps.Add(agroup.Level, agroup);
                }
                // Stats add up weighted by head count, and HP is rounded up per army. For example,
                // HP 12.5 × Count 3 = 37.5 adds 38.
                curPhalanx.HP += (long)Math.Ceiling(army.HP * army.Count);
                curPhalanx.Attack += army.Attack * army.Count;
                curPhalanx.Armor += army.Armor * army.Count;
                curPhalanx.Penetrate += army.Penetrate * army.Count;
                curPhalanx.TotalCount += army.Count;

                // The superiority array is a count-weighted sum over six entries, so any non-null
                // army array must hold at least six values.
                if (curPhalanx.ArmySuperiority == null) curPhalanx.ArmySuperiority = new float[6];
                if (army.ArmySuperiority != null)
                {
                    for(int ti = 0; ti < 6; ti++)
                    {
                        curPhalanx.ArmySuperiority[ti] += army.ArmySuperiority[ti] * army.Count;
                    }
                }
            }
        }

        public void Start()
        {
            // Each phalanx is reset first so that CurHP is current before StartHp is summed at the
            // end.
            for (int i = 0; i < 9; i++)
            {
                if (mPhalanxs[i] != null)
                {
                    mPhalanxs[i].Reset();
                    if (mPhalanxs[i].PhalanxType == 1 || mPhalanxs[i].PhalanxType == 2)
                    {
                        // Call Start once per camp. A second call reuses the existing sub-camp,
                        // and AddPhalanx's Dictionary.Add then throws on a type that is already
                        // mapped.
                        if (mCamp12 == null)
                        {
                            mCamp12 = new ScSLGCamp();
                        }
                        mCamp12.AddPhalanx(mPhalanxs[i]);
                    }
                    if (mPhalanxs[i].PhalanxType == 3 || mPhalanxs[i].PhalanxType == 4)
                    {
                        if (mCamp34 == null)
                        {
                            mCamp34 = new ScSLGCamp();
                        }
                        mCamp34.AddPhalanx(mPhalanxs[i]);
                    }
                }
            }
            StartHp = GetCurCampHp();
        }

        /// <summary>
        /// Gives every phalanx one counterattack; Attack spends it the first time that phalanx is
        /// hit.
        /// </summary>
        public void ResetBeatBack()
        {
            for (int i = 0; i < 9; i++)
            {
                if (mPhalanxs[i] != null)
                {
                    mPhalanxs[i].BeatBackCount = 1;
                }
            }
        }

        /// <summary>
        /// The camp counts as alive while any phalanx has CurHP above zero; an empty camp reports
        /// false.
        /// </summary>
        public bool CheckLived()
        {
            for (int i = 0; i < 9; i++)
            {
                if (mPhalanxs[i] != null && mPhalanxs[i].CurHP > 0)
                {
                    return true;
                }
            }
            return false;
        }

        public ScSLGPhalanx GetPhalanx(int index)
        {
            if (index < 0 || index >= 9)
                return null;
            else
                return mPhalanxs[index];
        }

        /// <summary>
        /// Looks up the relation table by 1-based types: row APT−1, column DPT−1. A null row, or a
        /// row shorter than DPT, gives 0, which means no relation.
        /// </summary>
        public static int PT2RestraintRelation(int APT, int DPT)
        {
            int[] tms = ScSLGPvP.RestraintRelations[APT - 1];
            if (tms == null)
                return 0;
            else if (tms.Length < DPT)
                return 0;
            else
                return tms[DPT - 1];
        }

        /// <summary>
        /// 兵种克制系数获取
        /// </summary>
        /// <param name="A"></param>
        /// <param name="D"></param>
        /// <returns></returns>
        public float GetRestraintFactor(ScSLGPhalanx A, ScSLGPhalanx D) {
            // Two phalanxes on the same side (equal IsDefend) always get factor 1. Types 7 and
            // above are shifted down by 2 before the table lookup, so 7→5 and 8→6. For example,
            // attacker 8 against defender 1 reads RestraintRelations[5][0]. A positive entry adds
            // the attacker's superiority toward the defender's mapped type to RestraintForce, and
            // a negative entry adds it to WeakForce. In Attack the factor only feeds the log text.
            if (A.IsDefend == D.IsDefend)
                return 1;
            int pt1 = D.PhalanxType >= 7 ? D.PhalanxType - 2 : D.PhalanxType;
            int pt2 = A.PhalanxType >= 7 ? A.PhalanxType - 2 : A.PhalanxType;
            int resType = PT2RestraintRelation(pt2, pt1);
            //克制不生效，克制系数返回1
            if (resType == 0)
                return 1;

            if (resType > 0) {
                return ScSLGPvP.RestraintForce + A.ArmySuperiority[pt1 - 1];
            } else {
                return ScSLGPvP.WeakForce + A.ArmySuperiority[pt1 - 1];
            }

        }

        /// <summary>
        /// 计算伤害
        /// </summary>
        /// <param name="A"></param>
        /// <param name="D"></param>
        /// <returns></returns>
        public float CalculationHurt(ScSLGPhalanx A, ScSLGPhalanx D, ScRandom random)
        {
            // The result depends only on the attacker's IsDefend: 99999 when it is 0, otherwise 0.
            if (A.IsDefend == 0)
                return 99999;
            else
                return 0;
        }

        public int SreachPhalanx(ScSLGPhalanx APhalanx, ScSLGCamp DCamp)
        {

            if (APhalanx == null || DCamp == null)
                return -1;


            // First choice is the enemy slot in the front row whose column (1–3) matches the
            // attacker's column, whatever row the attacker is in.
            int P_ID = APhalanx.FormationID;
            int P_X = P_ID % 3;
            P_X = P_X == 0 ? 3 : P_X;
            ScSLGPhalanx phalanx = DCamp.GetPhalanx(P_X - 1);
            if (phalanx != null && phalanx.CurHP != 0)
                return phalanx.FormationID - 1;


            P_ID = P_ID % 3;
            if (P_ID == 0)
                P_ID = 3;
            // The scan walks row by row. In each row it starts beside the chosen column, moves
            // outward, flips direction at the left edge, and on leaving the row restarts at the
            // same column one row down. Traced for FormationID 2, the visit order is slots
            // 2,1,3,5,4,6,8,7,9. For 1 it is 1–9 in order, and for 3 it is 3,2,1,6,5,4,9,8,7. The
            // first slot with nonzero CurHP is returned as a 0-based index.
            int curR = 0;
            int delta = -1;
            bool dIsP = true;
            for (int i = 0; i < 8; i++)
            {
                int cur_X = P_X + delta;
                // Stepped past the row's left edge, so the direction turns right.
                if (cur_X <= curR * 3)
                {
                    delta = 1;
                    cur_X = P_X + delta;
                }
                // Stepped past the row's right edge, so the scan moves to the next row at the
                // attacker's column. dIsP = false stops the step from doubling once, so the next
                // probe is one column left.
                if ((cur_X) > (curR + 1) * 3)
                {
                    curR += 1;
                    if (curR > 2)
                        return -1;
                    delta = -1;
                    cur_X = curR * 3 + P_ID;
                    P_X = cur_X;
                    dIsP = false;
                }
                phalanx = DCamp.GetPhalanx(cur_X - 1);
                if (phalanx != null && phalanx.CurHP != 0)
                    return phalanx.FormationID - 1;

                // Doubling delta alternates sides: −1 then +2 swings from the left neighbour over
                // to the right one.
                if (dIsP)
                    delta += delta;
                else
                    dIsP = true;
            }
            return -1;
        }

        /// <summary>
        /// Sums GetInjuredNum over every player who entered this camp.
        /// </summary>
        public int GetInjuredNum()
        {
            int num = 0;
            for (int i = 0, maxLen = players.Count; i < maxLen; i++)
            {
                num += players[i].GetInjuredNum();
            }
            return num;
        }

        /// <summary>
        /// Sums CurHP over occupied slots. Start stores it as StartHp, and Attack divides by
        /// StartHp for its camp HP ratios.
        /// </summary>
        public float GetCurCampHp()
        {
            float hp = 0;
            for (int i = 0; i < 9; i++)
            {
                if (mPhalanxs[i] != null)
                {
                    hp += mPhalanxs[i].CurHP;
                }
            }
            return hp;
        }

        public long GetTotalArmyCount()
        {
            long total = 0;
            for (int i = 0, maxLen = players.Count; i < maxLen; i++)
            {
                total += players[i].GetTotalArmy();
            }
            return total;
        }

        /// <summary>
        /// SkillHP works as a shield that soaks hurt first and is reduced in place. For example,
        /// SkillHP 30 with hurt 100 returns 70 and leaves SkillHP 0. SkillHP 150 with hurt 100
        /// returns 0 and leaves 50.
        /// </summary>
        public static long AdjustHurt(ScSLGPhalanx p, long hurt)
        {
            if (p.SkillHP > 0)
            {
                if (p.SkillHP >= hurt)
                {
                    p.SkillHP -= hurt;
                    hurt = 0;
                }
                else
                {
                    hurt -= p.SkillHP;
                    p.SkillHP = 0;
                }
            }
            return hurt;
        }

        /// <summary>
        /// 阵营攻击
        /// </summary>
        /// <param name="findex"></param>
        /// <param name="camp"></param>
        /// <param name="enable_log"></param>
        /// <param name="isExtra"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool Attack(int findex, ScSLGCamp camp, bool supportExtra, bool enable_log, ScRandom random, out bool isExtra, out string log, OnAttackCallBack onAttack)
        {
            // findex is the attacker's 0-based slot. The method returns false, and changes
            // nothing, when that slot is empty or dead or no living target is found.
            log = string.Empty;
            isExtra = false;
            ScSLGPhalanx ap = null;

            ScSLGPhalanx ac = GetPhalanx(findex);

            if (ac == null || ac.CurHP == 0)
                return false;

            int findex2 = -1;

            // Type 7 looks among the enemy's types 1–2 and type 8 among 3–4, through the sub-camps
            // built in Start, before falling back to the whole camp. The sub-camps keep the same
            // slot indexes, so findex2 is valid on camp. A null sub-camp makes SreachPhalanx
            // return −1, which also leads to the fallback.
            if (ac.PhalanxType == 7)
            {
                findex2 = SreachPhalanx(ac, camp.Camp12);
                if (findex2 < 0)
                {
                    findex2 = SreachPhalanx(ac, camp);
                }
            }
            else
                if (ac.PhalanxType == 8)
                {
                    findex2 = SreachPhalanx(ac, camp.Camp34);
                    if (findex2 < 0)
                    {
                        findex2 = SreachPhalanx(ac, camp);
                    }
                }
                else
                {
                    findex2 = SreachPhalanx(ac, camp);
                }

            if (findex2 < 0)
                return false;

            ScSLGPhalanx dc = camp.GetPhalanx(findex2);

            // When a type-7 or type-8 phalanx is hit and slots 7 and 8 (indexes 6 and 7) are both
            // alive, the target is re-rolled between them: a roll below 50 picks slot 7, otherwise
            // slot 8.
            if ((dc.PhalanxType == 7) ||(dc.PhalanxType == 8))
            {
                if (camp.GetPhalanx(6) != null && camp.GetPhalanx(6).CurHP != 0
                    && camp.GetPhalanx(7) != null && camp.GetPhalanx(7).CurHP != 0)
                {
                    int seeds = random.Range(1, 100);
                    if (seeds < 50)
                    {
                        dc = camp.GetPhalanx(6);
                    }
                    else
                        dc = camp.GetPhalanx(7);
                }
            }

            ScSLGAttackRound around = new ScSLGAttackRound()
            {
                source = this,
                target = camp,
                sphalanx = ac,
                tphalanx = dc
            };

            float hfac = GetRestraintFactor(ac, dc);
            long hurt = (long)Math.Ceiling(CalculationHurt(ac, dc, random));
            if (EnterExtraAttack)
            {
                hurt = (long)Math.Round(hurt * ScSLGPvP.ExtralAttackForce);
            }

            around.hurt = hurt;
            // The round record keeps target and source HP ratios before the strike and after each
            // separate hit. These are computed before SkillHP and the actual CurHP changes are
            // applied.
            around.tCurHP = (float)dc.RealCurHp / (float)dc.HP;
            around.tCHPer4hurt = (float)Math.Max(0, dc.RealCurHp - hurt) / (float)dc.HP;
            long bbHurt = 0;
            bool isBB = false;
            // Only a phalanx with a counterattack left, and not of type 7 or 8, strikes back, and
            // it spends that counterattack now. ResetBeatBack refills it.
            if (dc.BeatBackCount > 0 && dc.PhalanxType != 7 && dc.PhalanxType != 8)
            {
                isBB = true;
                dc.BeatBackCount--;
                bbHurt = (long)Math.Ceiling(CalculationHurt(dc, ac, random));
            }

            around.bbhurt = bbHurt;
            around.sCHPer4bbhurt = (float)Math.Max(0, ac.RealCurHp - bbHurt) / (float)ac.HP;
            around.sCurHP = (float)ac.RealCurHp / (float)ac.HP;

            long assistHurt = 0;
            //辅助攻击伤害
            if (ac.FormationID >= 1 && ac.FormationID <= 3
                && ac.CurHP != 0 && ac.RealCurHp - bbHurt > 0)
            {
                ap = GetPhalanx(ac.FormationID + 2);
                if (ap != null && ap.CurHP != 0)
                {
                    around.sAssistPhalanx = ap;
                    assistHurt = (long)Math.Ceiling(CalculationHurt(ap, dc, random) * ScSLGPvP.AssistForce);
                    around.asCurHP = (float)ap.RealCurHp / (float)ap.HP;
                }
            }
            around.assistHurt = assistHurt;
            around.tCHPer4assistHurt = (float)Math.Max(0, dc.RealCurHp - assistHurt - hurt) / (float)dc.HP;
            //有额外攻击需求不需要生成额外攻击数值
            if (ac.CurHP != 0 && ac.RealCurHp - bbHurt > 0 && dc.CurHP == dc.HP && dc.HP * ScSLGPvP.ExtralAttack <= hurt && supportExtra && !EnterExtraAttack)
            {
                isExtra = true;
            }

            if (onAttack != null)
            {
                onAttack(ac, dc, ap, isBB);
            }

            around.ActiveExtra = isExtra;

            //损耗值校正
            if (dc.RealCurHp - hurt > 0)
            {
                hurt = AdjustHurt(dc, hurt);
                ac.ExportHurt[dc.FormationID - 1] += hurt;
            }
            else
            {
                dc.SkillHP = 0;
                ac.ExportHurt[dc.FormationID - 1] += dc.CurHP;
            }

            // The counterattack uses the same shield and overkill rules, credited to the
            // defender's ExportHurt for the attacker's slot.
            if (ac.RealCurHp - bbHurt > 0)
            {
                bbHurt = AdjustHurt(ac, bbHurt);
                dc.ExportHurt[ac.FormationID - 1] += bbHurt;
            }
            else
            {
                ac.SkillHP = 0;
                dc.ExportHurt[ac.FormationID - 1] += ac.CurHP;
            }

            dc.CurHP -= hurt;
            // tCampHp is sampled after the base hit only, before the assist damage lands.
            around.tCampHp = (float)camp.GetCurCampHp() / (float)camp.StartHp;
            if (ap != null)
            {
                if (dc.RealCurHp - assistHurt > 0)
                {
                    assistHurt = AdjustHurt(dc, assistHurt);
                    ap.ExportHurt[dc.FormationID - 1] += assistHurt;
                }
                else
                {
                    dc.SkillHP = 0;
                    ap.ExportHurt[dc.FormationID - 1] += dc.CurHP;
                }
            }


            // A target at 0 after the base hit records the attacker's type as its killer. If an
            // assist exists and the target is at 0 after it, the assist's type overwrites that,
            // even when the base hit already did the kill.
            if (dc.CurHP == 0)
            {
                dc.Killed_Phalanx_Type = ac.PhalanxType;
            }
            dc.CurHP -= assistHurt;
            if (ap != null && dc.CurHP == 0)
            {
                dc.Killed_Phalanx_Type = ap.PhalanxType;
            }

            ac.CurHP -= bbHurt;
            if (ac.CurHP == 0)
            {
                ac.Killed_Phalanx_Type = dc.PhalanxType;
            }


            around.atCampHp = (float)camp.GetCurCampHp() / (float)camp.StartHp;
            around.sCampHp = (float)GetCurCampHp() / (float)StartHp;

            if (enable_log)
            {
                log = ((ac.IsDefend == 0 ? "[攻击方 方阵位置]" : "[防守方 方阵位置]") + ac.FormationID.ToString()) + "【攻击了】" + ((dc.IsDefend == 0 ? "[攻击方 方阵位置]" : "[防守方 方阵位置]") + dc.FormationID.ToString())
                        + "\n造成了 基本伤害：" + hurt.ToString() + "收到了 反击伤害：" + bbHurt.ToString() + "\n克制结果：" + hfac.ToString() + "\n"
                        + (ap != null ? ((ap.IsDefend == 0 ? "[攻击方 方阵位置]" : "[防守方 方阵位置]") + ap.FormationID.ToString() + " 【发起了辅助攻击】 造成了 辅助攻击伤害：" + assistHurt.ToString() + "\n") : "")
                        + (isExtra ? "【触发了一次额外攻击】\n" : "") + ((ac.IsDefend == 0 ? "[攻击方 方阵位置]" : "[防守方 方阵位置]") + ac.FormationID.ToString()) + "当前血量为：" + (ac.CurHP).ToString()
                        + ((dc.IsDefend == 0 ? "[攻击方 方阵位置]" : "[防守方 方阵位置]") + dc.FormationID.ToString()) + "当前血量为：" + (dc.CurHP).ToString();
            }
            if (PushAttackRoundCB != null)
            {
                PushAttackRoundCB(around);
            }
            else
            {
                around = null;
            }
            return true;
        }

        /// <summary>
        /// Heals each phalanx by a fraction of its missing HP, rounded up. For example, HP 1000,
        /// CurHP 400, per 0.25: ceil(600×0.25) = 150, giving 550.
        /// </summary>
        public void Revert(float per)
        {
            if (!mSupportRevert)
                return;
            for (int i = 0; i < 9; i++)
            {
                if (mPhalanxs[i] != null)
                {
                    mPhalanxs[i].CurHP += (long)Math.Ceiling((mPhalanxs[i].HP - mPhalanxs[i].CurHP) * per);
                }
            }
        }

        /// <summary>
        /// Element j is the total hurt all of this camp's phalanxes dealt to the enemy phalanx in
        /// slot j+1.
        /// </summary>
        public float[] GetTotalExportHurt()
        {
            float[] Eht = new float[9];
            for (int i = 0; i < 9; i++)
            {
                if (mPhalanxs[i] != null)
                {
                    for (int j = 0; j < 9; j++)
                        Eht[j] += mPhalanxs[i].ExportHurt[j];
                }
            }
            return Eht;
        }

        /// <summary>
        /// 按比例1计算死兵数
        /// </summary>
        /// <returns></returns>
        public float CalDeadAccount()
        {
            // Uses rate 1 and caps the result in the same way as the overload.
            return CalDeadAccount(1);
        }

        /// <summary>
        /// 按比例计算死兵数，不超过阵营总兵数
        /// </summary>
        /// <returns></returns>
        public float CalDeadAccount(float deadRate)
        {
            // Sums each phalanx's dead count at the given rate and caps the total at the camp's
            // current army count. The excess is then subtracted from player accounts, scanning
            // levels 1–4 by slot. In each group it is taken from the first account whose DeadCount
            // is larger than the amount left. Once that subtraction succeeds the remainder is 0,
            // so no later account changes.
            long all = 0;
            for (int i = 0; i < 9; i++)
            {
                if (mPhalanxs[i] != null)
                {
                    all += mPhalanxs[i].CalAllDeadAccount(deadRate);
                }
            }

            //判断死兵数与剩余兵数
            long total = GetTotalArmyCount();
            if(all > total)
            {
                long  remove = all - total;
                all = total;
                ScArmyGroup group = null;
                for (int i = 0; i < 9; i++)
                {
                    if (mPhalanxs[i] != null)
                    {
                        for (int j = 1; j < 5; j++)
                        {
                            if (mPhalanxs[i].AccountMaps == null)
                                continue;
                            if (mPhalanxs[i].AccountMaps.ContainsKey(j))
                            {
                                group = mPhalanxs[i].AccountMaps[j];
                                for (int k = 0; k < group.Accounts.Count; k++)
                                {
                                    if (group.Accounts[k].DeadCount > remove)
                                    {
                                        group.Accounts[k].DeadCount -= remove;
                                        remove = 0;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }


            return all;
        }

        public long CalKillAccount(ScSLGCamp target)
        {
            // Every own phalanx receives the full hurt the whole camp dealt to enemy slot j,
            // together with that enemy phalanx, and the per-phalanx results are summed.
            float[] eht = GetTotalExportHurt();
            long Kill = 0;
            for (int i = 0; i < 9; i++)
            {
                if (mPhalanxs[i] != null)
                {
                    for (int j = 0; j < 9; j++)
                    {
                        if (target.GetPhalanx(j) != null)
                        {
                            Kill += mPhalanxs[i].CalKillAccount(eht[j], target.GetPhalanx(j));
                        }
                    }
                }
            }

            //死兵数平衡
            ulong totalDead = target.GetTotalDead();
            // The kill total is forced to equal the target's actual dead count. A surplus is taken
            // from the first account whose KillCount exceeds it: for example, Kill 120 against 100
            // dead removes 20. A shortfall makes killOff negative, so the first account with any
            // kills gains it: Kill 80 against 100 dead adds 20. Only one account changes, and 100
            // is returned in both cases.
            if(Kill != (long)totalDead)
            {
                long killOff = (Kill > (long)totalDead)?(Kill - (long)totalDead):(-((long)totalDead - Kill));
                Kill = (long)totalDead;
                ScArmyGroup group = null;
                bool killed = true;
                long tempKillOff = killOff > 0 ? killOff : 0;
                for (int i = 0; i < 9; i++)
                {
                    if (mPhalanxs[i] != null)
                    {
                        for (int j = 1; j < 5 && killed; j++)
                        {
                            if(mPhalanxs[i].AccountMaps == null)
                                continue;
                            if(mPhalanxs[i].AccountMaps.ContainsKey(j))
                            {
                                group = mPhalanxs[i].AccountMaps[j];
                                for (int k = 0; k < group.Accounts.Count; k++)
                                {
                                    if (group.Accounts[k].KillCount > tempKillOff)
                                    {
                                        group.Accounts[k].KillCount -= killOff;
                                        killed = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (!killed)
                    {
                        break;
                    }
                }
            }
              

            return Kill;
        }

        public string CalRevertNumWithRate(float per, ScSLGCamp target)
        {
            string log = "----计算回复比例 per:" + per + "--------------\n";
            //回兵计算
            for (int i = 0; i < players.Count; i++)
            {
                log += "++++++ player : " + i + "+++++++\n";
                log += players[i].CalRevertNumWithRate(per);
            }

            //斩杀计算
            long Kill = target.GetTotalKill();
            long total = 0;
            for (int i = 0; i < players.Count; i++) total += players[i].TotalRevertCount;
            int maxIndex = target.players.Count - 1;
            long Counter = 0;
            for (int i = 0; i < target.players.Count; i++)
            {
                long tar = 0;
                if (i != maxIndex)
                {
                    // With no kills at all every share is 0.
                    tar = Kill == 0 ? 0 : (long)Math.Round(target.players[i].GetKill() / (double)Kill * total, 0);
                }
                else
                {
                    tar = Math.Max(0, total - Counter);
                }
                for (int j = 0; j < target.players[i].Accounts.Count; j++)
                {
                    // Each account gives up at most its own KillCount, and the rest of this
                    // player's share moves on to the next account.
                    long tp = Math.Min(tar, target.players[i].Accounts[j].KillCount);
                    target.players[i].Accounts[j].KillCount -= tp;
                    tar -= (tp);
                    Counter += tp;
                    tar = tar <= 0 ? (tar = 0) : tar;
                }
            }
            return log;
        }

        public string CalInjuredNum(float per)
        {
            string log = "----计算伤兵比例 per:" + per + "--------------\n";
            for (int i = 0, maxLen = players.Count; i < maxLen; i++)
            {
                // Each player adds its own lines to the shared log through ref.
                players[i].CalInjuredNum(per, ref log);
            }
            return log;
        }

        public void GetDeadAndLostForce(out ulong total_dead, out float loss_force)
        {
            // Totals DeadCount and LossForce over every account of every player in this camp.
            total_dead = 0;
            loss_force = 0;
            for (int i = 0, maxLen = players.Count; i < maxLen; i++)
            {
                for (int j = 0; j < players[i].Accounts.Count; j++)
                {
                    total_dead += (ulong)players[i].Accounts[j].DeadCount;
                    loss_force += players[i].Accounts[j].LossForce;
                }
            }
        }
        /// <summary>
        /// 阵营死兵总数
        /// </summary>
        /// <returns></returns>
        public ulong GetTotalDead()
        {
            // Players with a null account list are skipped; every account's DeadCount is added as
            // unsigned.
            ulong total = 0;
            for (int i = 0, maxLen = players.Count; i < maxLen; i++)
            {
                if (players[i].Accounts != null)
                {
                    for (int j = 0; j < players[i].Accounts.Count; j++)
                    {
                        total += (ulong)players[i].Accounts[j].DeadCount;
                    }
                }
            }
            return total;
        }

        /// <summary>
        /// 阵营斩杀总数
        /// </summary>
        /// <returns></returns>
        public long GetTotalKill()
        {
            // Sums KillCount over every account of every player; a null account list is skipped.
            long total = 0;
            for (int i = 0, maxLen = players.Count; i < maxLen; i++)
            {
                if (players[i].Accounts != null)
                {
                    for (int j = 0; j < players[i].Accounts.Count; j++)
                    {
                        total += ((long)players[i].Accounts[j].KillCount);
                    }
                }
            }
            return total;
        }

        /// <summary>
        /// 获取阵营损失的总经验
        /// </summary>
        /// <returns></returns>
        public float GetLossExp()
        {
            // Adds the Exp of every account of every player.
            float exp = 0;
            for (int i = 0, maxLen = players.Count; i < maxLen; i++)
            {
                for (int j = 0; j < players[i].Accounts.Count; j++)
                {
                    exp += players[i].Accounts[j].Exp;
                }
            }
            return exp;
        }

        //检查战报是否有效，只要有一个有==1，则有效
        public bool hadVaildExp()
        {
            // Both flags must equal 1 on the same player; a camp with no players gives false.
            for (int i = 0, maxLen = players.Count; i < maxLen; i++)
            {
                if (players[i].IsSponsor == 1 && players[i].HadCommander == 1)
                {
                    return true;
                }
            }
            return false;
        }

        public void FillKillAndInjuredResult(ScSLGCamp camp)
        {
            // The dictionaries are rebuilt from the given camp's phalanxes, normally the opposing
            // camp. Only level groups 1–4 are read.
            atk_kill_armys.Clear();
            atk_injured_armys.Clear();
            ScArmyGroup group = null;
            for (int i = 0; i < 9; i++)
            {
                if (camp[i] != null)
                {
                    for (int j = 1; j < 5; j++)
                    {
                        if (camp[i].AccountMaps == null)
                            continue;
                        if (camp[i].AccountMaps.ContainsKey(j))
                        {
                            group = camp[i].AccountMaps[j];
                            for (int k = 0; k < group.Accounts.Count; k++)
                            {
                                // Armies of the same type and level merge into one entry. For
                                // example, ArmyType 3 at Level 2 gives key 302.
                                int key = group.Accounts[k].Army.ArmyType * 100 + group.Accounts[k].Army.Level;
                                if (atk_kill_armys.ContainsKey(key))
                                {
                                    atk_kill_armys[key].Num += group.Accounts[k].DeadCount;
                                }
                                else
                                {
                                    atk_kill_armys.Add(key, new ScSLGATKResult() { ArmyID = key, Num = group.Accounts[k].DeadCount });
                                }
                                //attack kill
                                kill_army_count += (group.Accounts[k].DeadCount);


                                if (atk_injured_armys.ContainsKey(key))
                                {
                                    atk_injured_armys[key].Num += group.Accounts[k].InjuredNum;
                                }
                                else
                                {
                                    atk_injured_armys.Add(key, new ScSLGATKResult() { ArmyID = key, Num = group.Accounts[k].InjuredNum });
                                }
                                //attack injured
                                injured_army_count += (group.Accounts[k].InjuredNum);

                            }
                        }
                    }
                }
            }
        }
    } 
}
