/*
 * Builds and settles server-side hero skills for a two-camp SLG PVP battle. ActiveHeroSkill
 * creates one skill per hero from the shared data map. AccountSkill runs each round: it resets the
 * shared result, lets every valid skill check and run its activation, prunes invalid skills, and
 * appends the result's settlement to the returned log. The two fill methods add entries to
 * mCurRound, which AccountSkill clears at its start and passes to the push callback at its end.
 * OnAttackTimes lets active skills react to each attack exchange.
 */
using System.Collections.Generic;
using Bravetec;

namespace Bravetec.SLGPVP
{
	/// <summary>
	/// Battle Skill 管理器 (服务器端)
	/// </summary>
	public class ScSLGSKillMgr
	{
		/// <summary>
		/// Receives the finished round record. While it is null, both fill methods return at once
		/// and no record is built or pushed.
		/// </summary>
		public delegate void PushSkillRoundCallBack(ScSLGSkillRound around);
		public PushSkillRoundCallBack pushSkillRoundCallBack;
		
		/// <summary>
		/// Handed to each skill when it is created, so a later change reaches only skills created
		/// after it. AccountSkill also passes it to the result's settlement step.
		/// </summary>
		public bool EnableLog
		{
			set
			{
				mEnableLog = value;
			}
			get
			{
				return mEnableLog;
			}
		}
		
		public ScRandom random
		{
			get
			{
				return mRandom;
			}
		}
		
		/// <summary>
		/// Holds the text built by the latest AccountSkill call; Destroy sets it to null.
		/// </summary>
		public string log
		{
			get
			{
				return mLog;
			}
		}
		
		/// <summary>
		/// Skills from both CreateSkill overloads, in creation order. AccountSkill and
		/// OnAttackTimes prune entries whose isValid is false.
		/// </summary>
		private List<ScSLGSkill> mSkills = new List<ScSLGSkill>();
		
		/// <summary>
		/// Skill data keyed by data id. While null, both CreateSkill overloads return null.
		/// </summary>
		private Dictionary<int, ScSLGSkillData> mDatas;
		/// <summary>
		/// One result object shared by all skills. It is reset at the start of every AccountSkill,
		/// so it only holds the current round.
		/// </summary>
		private ScSLGSkillResult mResult;
		private ScRandom mRandom;
		private string mLog;
		private bool mEnableLog = false;
		
		/// <summary>
		/// Record of the round being accounted. AccountSkill sets it to null, and the first fill
		/// call afterwards creates it.
		/// </summary>
		private ScSLGSkillRound mCurRound;

		public ScSLGSKillMgr(ScSLGCamp[] camps, Dictionary<int, ScSLGSkillData> data_map, ScRandom random)
		{
			mResult = new ScSLGSkillResult(camps);
			mRandom = random;
			
			mDatas = data_map;
		}
		
		/// <summary>
		/// Adds one activation entry, creating the record and its list on first use, so a round
		/// with no activation leaves actives null.
		/// </summary>
		public void FillSKillRound4Active(bool is_defend, int skill_id, uint hero_base_id)
		{
			if (pushSkillRoundCallBack == null) return;
			
			if (mCurRound == null)
				mCurRound = new ScSLGSkillRound();
			
			if (mCurRound.actives == null)
				mCurRound.actives = new List<ScSLGSkillActive>();

			mCurRound.actives.Add(new ScSLGSkillActive()
			{
				is_defend = is_defend,
				skill_id = skill_id,
                hero_base_id = hero_base_id
			});
		}
		
		public void FillSKillRound4Release(ScSLGSkillData data,
		                                   List<ScSLGPhalanx> phalanx,
		                                   bool is_spurting)
		{
			if (pushSkillRoundCallBack == null) return;
			// An empty list records nothing, and the checks below can read phalanx[0] without
			// guarding it.
			if (phalanx.Count == 0) return;
			
			if (mCurRound == null)
				mCurRound = new ScSLGSkillRound();
			
			if (mCurRound.releases == null)
				mCurRound.releases = new List<ScSLGSkillRelease>();

			ScSLGSkillRelease sr = new ScSLGSkillRelease();
			// The side comes from the first phalanx only; the others are taken to be on the same
			// side.
			sr.is_defend = phalanx[0].IsDefend == 1;
			sr.is_spurting = is_spurting;
			sr.explode_id = data.explodeld;
			
			// phalanx_type keeps the order of the input list: entry i is the type of phalanx[i].
			sr.phalanx_type = new int[phalanx.Count];
			sr.is_explode = data.is_explode;
			sr.search_type = (ScSLGSearchType)data.search_type;

			for (int i = 0; i < phalanx.Count; i++)
			{
				sr.phalanx_type[i] = phalanx[i].PhalanxType;
			}
			mCurRound.releases.Add(sr);
		}		
		
		/// <summary>
		/// camps[0] is treated as left and camps[1] as right. Only the first player of each camp
		/// gives heroes. Each hero's skill has its own camp as source and the other camp as target.
		/// A hero whose skill_id is not in the data map gets no skill, and nothing reports it.
		/// </summary>
		public void ActiveHeroSkill(ScSLGCamp[] camps)
		{
			ScSLGCamp left = camps[0];
			ScSLGCamp right = camps[1];
            ScSLGPVPHero curHero = null;

			//Left

			if (left.players.Count > 0)
			{
				if (left.players[0].Heros != null)
				{
					for (int i = 0; i < left.players[0].Heros.Length; i++)
					{
                        curHero = left.players[0].Heros[i];
                        CreateSkill((int)curHero.skill_id, curHero, left, right);
					}
				}
			}

			//Right

			if (right.players.Count > 0)
			{
				if (right.players[0].Heros != null)
				{
					for (int i = 0; i < right.players[0].Heros.Length; i++)
					{
                        curHero = right.players[0].Heros[i];
                        CreateSkill((int)curHero.skill_id, curHero, right, left);
					}
				}
			}
		}
		
		public ScSLGSkill CreateSkill(int data_id, ScSLGPVPHero hero, ScSLGCamp source_camp, ScSLGCamp target_camp)
		{
			if (mDatas == null) return null;
			
			ScSLGSkillData data;
			ScSLGSkill skill = null;
			if (mDatas.TryGetValue(data_id, out data))
			{
				skill = new ScSLGSkill(hero, data, this, source_camp, target_camp, mEnableLog);
				mSkills.Add(skill);
			}
			return skill;
		}
		
		/// <summary>
		/// Creates a skill tied to main_skill_id with an explicit impact camp and phalanx lists,
		/// instead of a source and target camp pair.
		/// </summary>
		public ScSLGSkill CreateSkill(int data_id, ScSLGPVPHero hero, int main_skill_id, ScSLGCamp impactCamp, List<ScSLGPhalanx> impactPhalanxs, List<ScSLGPhalanx> spurtingPhalanxs)
		{
			if (mDatas == null) return null;

            ScSLGSkillData data;
            ScSLGSkill skill = null;
			if (mDatas.TryGetValue(data_id, out data))
			{
				skill = new ScSLGSkill(hero, main_skill_id, data, this, impactCamp, impactPhalanxs, spurtingPhalanxs, mEnableLog);
				mSkills.Add(skill);
			}
			return skill;
		}
		
		public string AccountSkill(int skill_round, int attack_round)
		{
			mResult.Reset();
			mLog = "";
			
			// Clearing the record here means a round that runs no fill call pushes nothing.
			mCurRound = null;
			// The index only advances on a kept skill; RemoveAt shifts the next skill into slot i.
			// Skills chained in this round were already run by ActiveNextSkill, so n stops before them.
			for (int i = 0, n = mSkills.Count; i < n; )
			{
				if (mSkills[i].isValid)
				{
					mSkills[i].ResetLog();
                    // A skill runs its effect only when CheckActive passes for this skill_round.
                    // The log check below still includes any skill already marked as activated.
                    if (mSkills[i].CheckActive(skill_round, mResult))
					{
						mSkills[i].ExeActivedSkill(mResult);
					}
					if (mSkills[i].isActived)
						mLog += mSkills[i].log;
					i++;
				}
				else
				{
					// The skill is destroyed before it leaves the list, so its resources are
					// released while it can still be reached.
					mSkills[i].Destroy();
					mSkills.RemoveAt(i);
					n--;
				}
			}
			
			// The settlement comes after every skill has run, so the log lists the skills first
			// and the result's summary last.
			mLog += mResult.Account(mEnableLog);
			
			
			if (pushSkillRoundCallBack != null && mCurRound != null)
			{
				// HP snapshots are taken only when something was released this round: two camps,
				// nine phalanx slots each, plus one total per camp.
				if (mCurRound.releases != null && mCurRound.releases.Count != 0)
				{
					mCurRound.phalanx_hps = new float[2][];
					mCurRound.phalanx_hps[0] = new float[9];
					mCurRound.phalanx_hps[1] = new float[9];
					
					mCurRound.total_hps = new float[2];
					
					mResult.FillCampCurHP(ref mCurRound.phalanx_hps, ref mCurRound.total_hps);
				}
				
				// For example, attack_round 10 is stored as 8.
				mCurRound.attack_round = attack_round - 2; //最后两回合是对数值的删改处理
				pushSkillRoundCallBack(mCurRound);
			}
			
			return mLog;
		}

		/// <summary>
		/// For each activated skill, the attacker gets attack effects and the defender gets defense
		/// effects. SupportBeatBack also runs the reversed pairing. An assist phalanx gets attack
		/// effects, and the defender gets defense effects again. The index advances only when a
		/// skill is kept, because RemoveAt shifts the next skill into slot i.
		/// </summary>
		public void OnAttackTimes(ScSLGPhalanx APhalanx, ScSLGPhalanx DPhalanx, ScSLGPhalanx AssistPhalanx, bool SupportBeatBack)
		{
			for (int i = 0; i < mSkills.Count; )
			{
				if (mSkills[i].isValid)
				{
					if (mSkills[i].isActived)
					{
						mSkills[i].ExeAttackSkill(APhalanx);
						mSkills[i].ExeDefenseSkill(DPhalanx);
						if (SupportBeatBack)
						{
							mSkills[i].ExeAttackSkill(DPhalanx);
							mSkills[i].ExeDefenseSkill(APhalanx);
						}
						
						//增加被动技能对援助伤害的反馈
						if (AssistPhalanx != null)
						{
							mSkills[i].ExeAttackSkill(AssistPhalanx);
							mSkills[i].ExeDefenseSkill(DPhalanx);
						}
					}
					i++;
				}
				else
				{
					mSkills.RemoveAt(i);
				}
			}
		}
		
		/// <summary>
		/// Tears the manager down. mSkills becomes null, so no other method can be called
		/// afterwards.
		/// </summary>
		public void Destroy()
		{
			mRandom = null;
			mLog = null;
			mResult.Destroy();
			for (int i = 0; i < mSkills.Count; i++)
			{
				if (mSkills[i] != null)
				{
					mSkills[i].Destroy();
				}
			}
			mSkills.Clear();
			mSkills = null;
			mDatas = null;
			pushSkillRoundCallBack = null;
		}
	}
}
