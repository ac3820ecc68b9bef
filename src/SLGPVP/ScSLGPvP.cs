/*
 * Runs a turn-based auto battle between an attacking and a defending camp and reports the outcome
 * through the camps and a text log. StartBattle builds the camps from the players and activates
 * hero skills. It then calls Round until CheckRoundEnd sees a dead camp or 200 rounds. Each Round
 * walks both camps' nine formation slots in alternating turns and fires the skill callback after
 * every second successful attack. After the fight, HP is reverted by a win or lose percentage, and
 * Account works out deaths, kills, reverted and injured counts. The static fields hold the combat
 * tuning that all of this reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using ProtoMsg;

namespace Bravetec.SLGPVP
{
	public class ScSLGPvP
	{
		/**
			attack addition value 4 all [GodLike] 
		**/
		public static float ExtralAttack;
		/**
			force addition value 4 all [GodLike]
		**/
		public static float ExtralAttackForce;
		/**
			force addition per [assistTrue]
		**/
		public static float AssistForce;
		/**
			force addition per [restraintTrue]
		**/
		public static float RestraintForce;
		/**
			force addition per [weakTrue]
		**/
		public static float WeakForce;
		/**
			force addition per [defenseTrue]
		**/
		public static float DefenseForce;
		/**
			random attack range when attack : CriticalChance 
			chance range : (0,CriticalChance)
		**/
		public static float CriticalChance;
		/**
			attack damage when in critical attack
		**/
		public static float CriticalFactor;
		
		/**
			random defense range when attack : BlockChance 
			chance range : [CriticalChance,CriticalChance + BlockChance)
		**/
		public static float BlockChance;
		/**
			defense damage when in block defense
		**/
		public static float BlockFactor;

		/**
			the ground need caculate the SkillFactor [config]
		**/
		public static float MagicHurtFactor6;
		/**
			the ground need caculate the SkillFactor [config]
		**/
		public static float MagicHurtFactor14;
		/**
			calculate the injured account when in win or lose
		**/
		public static float IndjuredConfigRate;
		/**
			calculate the dead account when in win or lose
		**/
		public static float IndDeadConfigRate;

		public static int PhalanxDisplayBase = 500;
		/// <summary>
		/// Only the lengths are fixed here; GetResultRevertPer indexes the three six-entry win/lose
		/// tables in parallel.
		/// </summary>
		public static float[] AttackModeHpBonuses = new float[8];
		public static float[] DefenseModeHpBonuses = new float[8];
		public static int[] WinLoseRoundCount = new int[6];
		public static float[] WinRevertPercent = new float[6];
		public static float[] LoseRevertPercent = new float[6];
		public static int[][] RestraintRelations = new int[6][];
		/// <summary>
		/// These default to 1 and are what Account hands to each camp's CalDeadAccount, separate
		/// from the dead rates parsed from the config strings.
		/// </summary>
		public static float ADeadRate = 1;
		public static float DDeadRate = 1;
		public static ProtoMsg.SceneBattleType BattleType = ProtoMsg.SceneBattleType.SBT_NORMAL;

		#region logger
		/// <summary>
		/// mAttackRound counts successful attacks for the whole battle and is not reset inside
		/// Round. mCurSkillRound remembers the attack count at which the last skill round fired. It
		/// starts at -1 so that the first skill round fires at count 0.
		/// </summary>
		private int mAttackRound = 0;
		private int mSkillRound = 0;
		private int mCurSkillRound = -1;
		private string mLog;
		public string Log
		{
			get { return mLog; }
		}

		public int AttackRound
		{
			get { return mAttackRound; }
		}

		public void PrintLog() 
		{ 		
		}
		#endregion

		/// <summary>
		/// Set by GeneratePhalanx and copied into both camps.
		/// </summary>
		private float Magic_Factor = 1;
		public static float GetAttackChance(ScRandom random)
		{
			// ran is compared against percentages. With CriticalChance 0.1 and BlockChance 0.2,
			// values 0-10 give CriticalFactor, 11-30 give BlockFactor and any other value gives a
			// neutral 1.
			int ran = random.Range(0, 100);
			if (ran >= 0 && ran <= CriticalChance * 100)
				return ScSLGPvP.CriticalFactor;
			else if (ran > CriticalChance * 100 && ran <= CriticalChance * 100 + BlockChance * 100)
				return ScSLGPvP.BlockFactor;
			else
				return 1;
		}
		
		public ScSLGCamp[] GeneratePhalanx(ScSLGPlayer[] players,string strPhalanxCfg = "")
		{
			// Index 0 holds the camp of players whose IsDefend is 0 and index 1 those with 1.
			// Several players on one side share a camp, which is filled once from the first of
			// them.
			ScSLGCamp[] cmaps = new ScSLGCamp[2];
			ScSLGPhalanx phalanx = null;

			for (int i = 0,len = players.Length ; i < len ; i++)
			{
				int pos = players[i].IsDefend;
				if (cmaps[pos] == null)
				{
					cmaps[pos] = new ScSLGCamp();
					cmaps[pos].FillPhalanx4Camp(players[i],strPhalanxCfg);
				}

				cmaps[pos].EnterCamp(players[i]);
			}

			int _count = 0;	
			for(int i = 0,len = cmaps.Length ; i < len ; i++ )
			{
				// Only slots 0-5 of each camp are counted.
				for (int k = 0 ; k < 6 ; k++)
				{
					phalanx = cmaps[i].GetPhalanx(k);
					if (phalanx != null)
					{
						_count++;
					}
				}
			}
			// With 8 phalanxes, MagicHurtFactor6 of 6 and MagicHurtFactor14 of 14, this gives 1.
			Magic_Factor = (_count + MagicHurtFactor6) / MagicHurtFactor14;
			for (int i = 0,len = cmaps.Length ; i < len ; i++ )
			{
				cmaps[i].Magic_Factor = Magic_Factor;
			}
			return cmaps;
		}
		
		//round attack message
		public string Round(ScSLGCamp ACamp,ScSLGCamp DCamp,int RoundCount,ScRandom random,bool enable_log,OnRoundStartCallBack OnRoundStart = null,ScSLGCamp.OnAttackCallBack OnAttack = null )
		{
			string u = string.Empty;
			if (ACamp == null || DCamp == null)
				return u;
			int an = 0;
			int dn = 0;
			int ai = 0;
			bool extra = false;
			ACamp.ResetBeatBack();
			DCamp.ResetBeatBack();
			// an and dn are the next slot of each camp, and the loop runs until both sides have
			// passed slot 8. The parity of ai picks the side: even is the defender, odd the
			// attacker. Since ai starts at 0, the defending camp's slot 0 acts first.
			while(an<=8 || dn <= 8)
			{
				//before an attack
				if (mAttackRound % 2 == 0 && mCurSkillRound != mAttackRound)
				{
					mCurSkillRound = mAttackRound;
					mSkillRound ++ ;

					if (OnRoundStart != null)
					{
						u += OnRoundStart(mSkillRound,mAttackRound);
						if (!ACamp.CheckLived() || !DCamp.CheckLived())
							return u;
					}
				}

				if (an < 9 && ai % 2 != 0)
				{
					string s;
					bool attaked = ACamp.Attack(an , DCamp , RoundCount == 0 , enable_log ,random , out extra ,out s , OnAttack);

					if (attaked)
					{
						mAttackRound ++ ;
					}

					if (enable_log && attaked)
					{
						u += "【回合   】"+RoundCount.ToString() + " ---- " + mAttackRound + "\n" + s + "\n";
						u += PrintCamps(ACamp);
						u += PrintCamps(DCamp);
					}

					// An extra attack keeps the same slot for another action instead of advancing
					// to the next one.
					if(!extra)
					{ 
						ACamp.EnterExtraAttack = false;
						an ++;
					}
					else	
						ACamp.EnterExtraAttack = true;

					// The turn passes only after a successful, non-extra attack. A slot that could
					// not attack advances without handing over the turn, so the same side tries
					// its next slot.
					if (attaked && !extra)
					{
						ai ++ ;
					}
				}
				else if (an >= 9 && ai % 2 != 0)
				{
					ai ++;
				}

				//before dn attack
				if (mAttackRound % 2 == 0 && mCurSkillRound != mAttackRound)
				{
					mCurSkillRound = mAttackRound;
					mSkillRound ++ ;

					if (OnRoundStart != null)
					{
						u += OnRoundStart(mSkillRound,mAttackRound);
						if (!ACamp.CheckLived() || !DCamp.CheckLived())
							return u;
					}
				}

				if (dn < 9 && ai % 2 == 0)
				{
					string s;
					bool attaked = DCamp.Attack(dn , ACamp , RoundCount == 0 , enable_log ,random , out extra ,out s , OnAttack);

					if (attaked)
					{
						mAttackRound ++ ;
					}

					if (enable_log && attaked)
					{
						u += "【回合   】"+RoundCount.ToString() + " ---- " + mAttackRound + "\n" + s + "\n";
						u += PrintCamps(DCamp);
						u += PrintCamps(ACamp);
					}

					if(!extra)
					{
						DCamp.EnterExtraAttack = false;
						dn ++;
					}
					else DCamp.EnterExtraAttack = true;

					if (attaked && !extra)
					{
						ai ++ ;
					}					
				}
				else if (dn >= 9 && ai % 2 == 0)
				{
					ai ++;
				}
			}

			return u;
		}

		public bool CheckRoundEnd(ScSLGCamp[] camps, int RoundCount)
		{
			for (int i = 0,len = camps.Length ; i < len ; i++)
			{
				if (!camps[i].CheckLived())
					return true;
			}

			// A hard cap of 200 rounds ends the battle even when both camps survive.
			if (RoundCount >= 200)
				return true;

			return false;	
		}

		//get revert winlose rate with round count in win or lose
		public float GetResultRevertPer(ScSLGCamp camp,int roundCount)
		{
			// Picks the first threshold greater than roundCount; with thresholds 10, 20, 30 and
			// roundCount 15, index 1 is used. A living camp gets the win percent and a dead one
			// the lose percent. A roundCount of 0, or one at or beyond every threshold, gives 0.
			for (int i = 0 ; i < WinLoseRoundCount.Length ; i++)
			{
				if (roundCount > 0 && roundCount < WinLoseRoundCount[i])
				{
					if (camp.CheckLived())
					{
						return WinRevertPercent[i];
					}
					else
					{
						return LoseRevertPercent[i];
					}
				}
			}
			return 0;
		}

		public void Account(ScSLGCamp[] camps, string strAConfig,string strDConfig)
		{
			float aDeadRate = 0;
			float aInRate = 0;
			// Each config is "deadRate,injuredRate", parsed with the invariant culture; an empty
			// string leaves both rates at 0.
			if (strAConfig != "")
			{
				string[] strSA = strAConfig.Split(',');
				aDeadRate = float.Parse(strSA[0], CultureInfo.InvariantCulture);
				aInRate = float.Parse(strSA[1], CultureInfo.InvariantCulture);
			}
			float dDeadRate = 0 ;
			float dInRate = 0 ;
			if (strDConfig != "")
			{
				string[] strSD = strDConfig.Split(',');
				dDeadRate = float.Parse(strSD[0], CultureInfo.InvariantCulture);
				dInRate = float.Parse(strSD[1], CultureInfo.InvariantCulture);
			}
			// The steps run in this order: deaths from the static rates, then kills against the
			// other camp, then reverts using the parsed dead rate, then injured counts using the
			// parsed injured rate, and finally the filled results. The revert and injured steps
			// append their text to the log.
			camps[0].CalDeadAccount(ScSLGPvP.ADeadRate);
			camps[1].CalDeadAccount(ScSLGPvP.DDeadRate);
			camps[0].CalKillAccount(camps[1]);
			camps[1].CalKillAccount(camps[0]);
			mLog += camps[0].CalRevertNumWithRate(aDeadRate ,camps[1]);
			mLog += camps[1].CalRevertNumWithRate(dDeadRate , camps[0]);
			mLog += camps[0].CalInjuredNum(aInRate);
			mLog += camps[1].CalInjuredNum(dInRate);

			camps[0].FillKillAndInjuredResult(camps[1]);
			camps[1].FillKillAndInjuredResult(camps[0]);

		}

		public string PrintCamps(ScSLGCamp camp)
		{
			ScSLGPhalanx phalanx;
			// The side label is chosen from IsDefend.
			string s = "\n-------------" +
				(camp.IsDefend ? "【防守方】" : "【进攻方】 ")
					+ "--------------\n";
			for (int i = 0 ; i < 9 ; i++)
			{
				phalanx = camp.GetPhalanx(i);
				if (phalanx != null)
				{
					// Each line shows FormationID, HP including skill HP, then attack and armor; a
					// skill value of 0 or more replaces the base value.
					s += (camp.IsDefend ? "【防守方】" : "【进攻方】")  
						+ phalanx.FormationID + " ," 
						+ (phalanx.CurHP + phalanx.SkillHP) + " ," 
						+ (phalanx.SkillAttack >= 0 ? phalanx.SkillAttack :  phalanx.Attack) + " ," 
						+ (phalanx.SkillArmor >= 0 ? phalanx.SkillArmor : phalanx.Armor) + "\n";
				}
			}
			return s;
		}

		public string PrintHero(ScSLGPlayer[] players)
		{
			ScSLGPVPHero hero = null;
			// Lists each player's heroes with uid, base id, level and skill id; players without
			// heroes are skipped.
			string s = "\n-------------玩家的英雄--------------\n";
			for (int i = 0 ; i < players.Length; i++)
			{
				if (players[i].Heros != null)
				{
					for (int k = 0; k < players[i].Heros.Length ; k++)
					{
						hero = players[i].Heros[k];
						s += (players[i].IsDefend == 1 ? "【防守方 玩家】" : "【进攻方 玩家】")  
							+ players[i].uid + " ," 
								+ hero.baseid + " ," 
								+ hero.level + " ," 
								+ hero.skill_id + "\n";
					}

				}
			}
			return s;
		}

		/// <summary>
		/// Skill configuration handed to the skill manager in StartBattle.
		/// </summary>
		public Dictionary<int,ScSLGSkillData> SkillDataMap;


		// start and return history message 
		// enable_log : calculate history record swith
		public ScSLGCamp[] StartBattle(ScSLGPlayer[] players,uint random_seed = 0,bool enable_log = false,string strAConfig = "", 
				                    string strDConfig = "", 
				                    string strPhalanxCfg = "")
		{
			mLog = string.Empty;

			mLog += " strAConfig :" + strAConfig + "  strDConfig:" + strDConfig + " strPhalanxCfg:" + strPhalanxCfg;

			// One ScRandom built from the seed is shared by the skill manager and every Round, so
			// all draws come from one sequence.
			ScRandom random = new ScRandom((int)random_seed);
			ScSLGCamp[] cmaps = GeneratePhalanx(players , strPhalanxCfg);
			//print hero skill message
			if (enable_log)	mLog += PrintHero(players);

			ScSLGSKillMgr skillmgr = new ScSLGSKillMgr(cmaps , SkillDataMap, random);
			skillmgr.EnableLog = enable_log;
			// Hero skills are activated before the camps are started.
			skillmgr.ActiveHeroSkill(cmaps);

			int roundcount = 0;
			ScSLGCamp acmap = null;
			ScSLGCamp dcmap = null;
			// The defending camp becomes dcmap and the other becomes acmap.
			for (int i = 0 ,len = cmaps.Length ; i < len ; i ++)
			{
				cmaps[i].Start();
				if (cmaps[i].IsDefend)
				{
					dcmap = cmaps[i];
				}
				else
				{
					acmap = cmaps[i];
				}
			}

			if (enable_log)
			{
				mLog += "--------------------回合--------------------\n";
				mLog += PrintCamps(acmap);
				mLog += PrintCamps(dcmap);
			}

			while(!CheckRoundEnd(cmaps,roundcount))
			{
				// The skill manager supplies both callbacks: AccountSkill runs at each skill
				// round, and OnAttackTimes is passed to every attack.
				mLog += Round(acmap,dcmap,roundcount,random,enable_log,skillmgr.AccountSkill,skillmgr.OnAttackTimes);
				++ roundcount;
			}

			// Survival is stored before the HP revert and the accounting.
			acmap.isLived = acmap.CheckLived();
			dcmap.isLived = dcmap.CheckLived();
			
			if (enable_log)
			{
				mLog += "--------------------win lose paras--------------------" + mAttackRound + "\n";
				for (int i = 0,len = WinLoseRoundCount.Length ; i<len ; i++)
					mLog += WinLoseRoundCount[i] + ",";
				mLog += "\n";
				for (int i = 0,len = WinRevertPercent.Length ; i<len ; i++)
					mLog += WinRevertPercent[i] + ",";
				mLog += "\n";
				for (int i = 0,len = LoseRevertPercent.Length ; i<len ; i++)
					mLog += LoseRevertPercent[i] + ",";
				mLog += "\n";
			}

			//revert HP
			for (int i = 0,len = cmaps.Length ; i < len ; i++)
			{
				// The revert percent is looked up with the total successful attack count, not the
				// round count.
				cmaps[i].Revert(GetResultRevertPer(cmaps[i],mAttackRound));
			}
			//account：Dead man | mount of killer | mount of injured
			Account(cmaps, strAConfig, strDConfig);

			if (enable_log)
			{
				mLog += "--------------------结算--------------------\n";
				for (int i = 0 ; i < players.Length ; i++)
				{
					mLog += (players[i].IsDefend > 0 ? "防守方的玩家结算信息" : "攻击方的玩家结算信息") + "\n";
					for (int j = 0 ;j < players[i].Accounts.Count ; j ++)
					{
						mLog += "【部队】" + players[i].Accounts[j].Army.ArmyType +"星级:" +players[i].Accounts[j].Army.Level +"死亡数量："+ players[i].Accounts[j].DeadCount + "击杀数量：" + players[i].Accounts[j].KillCount + "\n";
					}
				}
				mLog += "--------------------random--------------------\n";
				// Appends every recorded random draw to the log.
				for (int i = 0 ; i < random.mRecord.Count ; i++)
				{
					mLog += random.mRecord[i] + ",";
				}
			}

			//destroy skill mgr
			skillmgr.Destroy();
			skillmgr = null;

			return cmaps;
		}



		/// <summary>
		/// Called at each skill round with the skill round count and the attack count; the text it
		/// returns is appended to the log, and the battle ends if a camp is dead afterwards.
		/// </summary>
		public delegate string OnRoundStartCallBack(int RountCount,int AttackRount);
	}
}
