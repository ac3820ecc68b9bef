/*
 * Gathers statistics for one battle and packs them into a PVEBattleResult message. Every Add
 * method does nothing until Initialize sets the active flag, and nothing in this class turns that
 * flag off again. Units, defenses, bonuses, weapons, explodes and buffs each keep the first object
 * seen for an id, next to a dictionary that counts how often that id arrived. ToProtoMsg first
 * adds the remaining HP of population-using units from the root's unit manager. It then copies the
 * totals, the team and god-skill lists, and each stored record with its count into the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bravetec;
using Bravetec.Unit;
using Bravetec.Skill;
using ProtoMsg;

namespace Bravetec
{
	public class ScCollectorMgr: IScRootRegister
	{
		/// <summary>
		/// Each created unit id is appended, so duplicates stay and the list length is that team's
		/// creation count.
		/// </summary>
		private Dictionary<int, List<int>> mCreateUnitCount = new Dictionary<int, List<int>>(); // team_id => List =>unit_id;
		/// <summary>
		/// Maps a god skill id to the number of AddGodSkillCount calls for it; ToProtoMsg walks
		/// these keys to build the god-skill entries.
		/// </summary>
		private Dictionary<int, int> mCreateGodSkillCount = new Dictionary<int, int>();
		/// <summary>
		/// Holds explode ids per god skill in call order. ToProtoMsg reads this for every counted
		/// skill, so a counted skill with no entry here throws KeyNotFoundException.
		/// </summary>
		private Dictionary<int, List<int>> mGodSkillExplodes = new Dictionary<int, List<int>>();
		/// <summary>
		/// Holds the lowest cooldown reported per god skill; like the explode lists, it must hold
		/// an entry for every skill that was counted.
		/// </summary>
		private Dictionary<int, float> mGodSkillCd = new Dictionary<int, float>();

		/// <summary>
		/// Stores the first data object seen per unit table id, while mUnitCounts holds how many
		/// times that id was added; the five dictionary pairs below follow the same pattern.
		/// </summary>
		private Dictionary<int,ScUnitData> mCUnitDatas = new Dictionary<int,ScUnitData>();
		private Dictionary<int, int> mUnitCounts = new Dictionary<int, int>();
		
		/// <summary>
		/// Keyed by the unit id passed to AddBonusDatas, not by a field of the data.
		/// </summary>
		private Dictionary<int, ScUnitBonus> mCBonusDatas = new Dictionary<int, ScUnitBonus>();
		private Dictionary<int, int> mBonusCounts = new Dictionary<int, int>();
		
		private Dictionary<int, ScUnitDefenseData> mCDefenseDatas = new Dictionary<int,ScUnitDefenseData>();
		private Dictionary<int, int> mDefenseCounts = new Dictionary<int, int>();
		
		private Dictionary<int,ScSkillWeaponData> mCSkillWeaponDatas = new Dictionary<int,ScSkillWeaponData>();
		private Dictionary<int, int> mSkillWeaponCounts = new Dictionary<int, int>();
		
		private Dictionary<int,ScSkillExplodeData> mCSkillExplodeDatas = new Dictionary<int,ScSkillExplodeData>();
		private Dictionary<int, int> mSkillExplodeCounts = new Dictionary<int, int>();
		
		private Dictionary<int,ScSkillBuffData> mCSkillBuffDatas = new Dictionary<int,ScSkillBuffData>();
		private Dictionary<int, int> mSkillBuffCounts = new Dictionary<int, int>();

		/// <summary>
		/// Set by Initialize; ToProtoMsg dereferences it, so calling ToProtoMsg before Initialize
		/// throws.
		/// </summary>
		private ScRoot mRoot = null;

		private int mCostBullet = 0;
		private float mPlayerCreateUnitHP = 0; 
		private float mPlayerEndUnitRemainHP = 0;

		private bool mActived = false;
		
		public void AddCostBullet(int buttle){
			if(!this.mActived) return;
			this.mCostBullet += buttle;
		}
		
		public void AddPlayerCreateUnitHP(float hp){
			if(!this.mActived) return;
			this.mPlayerCreateUnitHP += hp;
		}
		
		public void AddPlayerEndUnitRemainHP(float hp){
			if(!this.mActived) return;
			this.mPlayerEndUnitRemainHP += hp;
		}

		/// <summary>
		/// Keeps the lowest value: reports of 5, then 3, then 4 leave 3.
		/// </summary>
		public void AddGodSkillCd(int skill_id, float cd){
			if(!this.mActived) return;
			if(!this.mGodSkillCd.ContainsKey(skill_id)){
				this.mGodSkillCd.Add(skill_id, cd);
			}else this.mGodSkillCd[skill_id] = System.Math.Min(this.mGodSkillCd[skill_id], cd);
		}

		public void AddUnitCount(int team_id, int unit_id){
			if(!this.mActived) return;
			if(!this.mCreateUnitCount.ContainsKey(team_id)){
				this.mCreateUnitCount.Add(team_id, new List<int>());
			}
			this.mCreateUnitCount[team_id].Add(unit_id);
		}

		/// <summary>
		/// A new skill starts at 0 and is then incremented, so the first call stores 1.
		/// </summary>
		public void AddGodSkillCount(int skill_id){
			if(!this.mActived) return;
			if(!this.mCreateGodSkillCount.ContainsKey(skill_id)){
				this.mCreateGodSkillCount.Add(skill_id, 0);
			}
			this.mCreateGodSkillCount[skill_id] = this.mCreateGodSkillCount[skill_id] + 1;
		}

		public void AddGodSkillExplode(int skill_id,int explode){
			if(!this.mActived) return;
			if(!this.mGodSkillExplodes.ContainsKey(skill_id)){
				this.mGodSkillExplodes.Add(skill_id,new List<int>());
			}
			this.mGodSkillExplodes[skill_id].Add(explode);
		}
		
		/// <summary>
		/// A later object with an id already stored is dropped and only the count rises: adding
		/// three objects with table id 7 keeps the first and sets its count to 3.
		/// </summary>
		public void AddUnitData(ScUnitData data){
			if(!this.mActived) return;
			if(data == null) return;
			if(!this.mCUnitDatas.ContainsKey(data._unitTableId)){
				this.mCUnitDatas.Add(data._unitTableId,data);
				this.mUnitCounts.Add(data._unitTableId, 1);
			}else
			{
				this.mUnitCounts[data._unitTableId] = this.mUnitCounts[data._unitTableId] + 1;
			}
		}
		
		public void AddBonusDatas(int unit_id,ScUnitBonus data){
			if(!this.mActived) return;
			if(data == null) return;
			if(!this.mCBonusDatas.ContainsKey(unit_id)){
				this.mCBonusDatas.Add(unit_id,data);
				this.mBonusCounts.Add(unit_id, 1);
			}else
			{
				this.mBonusCounts[unit_id] = this.mBonusCounts[unit_id] + 1;
			}
		}
		
		public void AddDefenseData(ScUnitDefenseData data){
			if(!this.mActived) return;
			if(data == null) return;
			if(!this.mCDefenseDatas.ContainsKey(data._unitDefenseTableId)){
				this.mCDefenseDatas.Add(data._unitDefenseTableId,data);
				this.mDefenseCounts.Add(data._unitDefenseTableId,1);
			}else
			{
				this.mDefenseCounts[data._unitDefenseTableId] = this.mDefenseCounts[data._unitDefenseTableId] + 1;
			}
		}
		
		public void AddSkillWeaponData(ScSkillWeaponData data){
			if(!mActived) return;
			if(data == null) return;
			// The data id is cast to int for the key; ToProtoMsg casts the same way to look up the
			// count.
			if(!this.mCSkillWeaponDatas.ContainsKey((int)data.id)){
				this.mCSkillWeaponDatas.Add((int)data.id,data);
				this.mSkillWeaponCounts.Add((int)data.id,1);
			}else
			{
				this.mSkillWeaponCounts[(int)data.id] = this.mSkillWeaponCounts[(int)data.id] + 1;
			}
		}
		
		public void AddSkillExplodeData(ScSkillExplodeData data){
			if(!this.mActived) return;
			if(data == null) return;
			if(!this.mCSkillExplodeDatas.ContainsKey((int)data.id)){
				this.mCSkillExplodeDatas.Add((int)data.id, data);
				this.mSkillExplodeCounts.Add((int)data.id, 1);
			}else
			{
				this.mSkillExplodeCounts[(int)data.id] = this.mSkillExplodeCounts[(int)data.id] + 1;
			}
		}
		
		public void AddSkillBuffData(ScSkillBuffData data){
			if(!this.mActived) return;
			if(data == null) return;
			if(!this.mCSkillBuffDatas.ContainsKey((int)data.id)){
				this.mCSkillBuffDatas.Add((int)data.id,data);
				this.mSkillBuffCounts.Add((int)data.id,1);
			}else
			{
				this.mSkillBuffCounts[(int)data.id] = this.mSkillBuffCounts[(int)data.id] + 1;
			}
		}
		
		/// <summary>
		/// Sums the HP of each unit whose usePopulation is set, using the soldier attribute if
		/// present and otherwise the building attribute; a unit with neither adds nothing. It goes
		/// through AddPlayerEndUnitRemainHP, so it adds nothing while inactive.
		/// </summary>
		private void CollentEndPlayerUnit(){
			ScUnitMgr mgr = this.mRoot.GetMgr<ScUnitMgr>();
			if(mgr != null){
				ScUnit u = null;
				// Units are fetched by index from 0 to UnitCount - 1, and null slots are skipped.
				for(int i = 0, max = mgr.UnitCount; i < max; i++){
					u = mgr.GetUnit(i);
					if(u != null && u.usePopulation){
						if(u.SoldierAttribute != null){
							this.AddPlayerEndUnitRemainHP(u.SoldierAttribute.HP);
						}else if(u.BuildAttribulte != null){
							this.AddPlayerEndUnitRemainHP(u.BuildAttribulte.HP);
						}
					}
				}
			}
		}
		
		public ProtoMsg.PVEBattleResult ToProtoMsg(){
			// Each call adds the current remaining HP on top of the stored total, so two calls
			// without a Clear in between count that HP twice.
			this.CollentEndPlayerUnit();
			
			ProtoMsg.PVEBattleResult res = new ProtoMsg.PVEBattleResult();
			res.costBullet = (uint)this.mCostBullet;
			res.playerCreateUnitHP = this.mPlayerCreateUnitHP;
			res.playerEndUnitRemainHP = this.mPlayerEndUnitRemainHP;
			
			ProtoMsg.PBTeamCount tpb = null;
			foreach(var v in this.mCreateUnitCount){
				tpb = new ProtoMsg.PBTeamCount();
				tpb.teamId = (uint)v.Key;
				for(int i=0; i < v.Value.Count;i++){
					tpb.unitLists.Add((uint)v.Value[i]);
				}
				res.teamCouns.Add(tpb);
			}
			
			ProtoMsg.PBGodSkillCount gpb = null;
			foreach(var v in this.mCreateGodSkillCount){
				gpb = new ProtoMsg.PBGodSkillCount();
				gpb.godSkillId = (uint)v.Key;
				gpb.godSkillCount = (uint)v.Value;
				// The uint cast truncates the cooldown, so 2.7 becomes 2.
				gpb.godSkillCd = (uint)this.mGodSkillCd[v.Key];
				for(int i = 0,max = this.mGodSkillExplodes[v.Key].Count;i < max; i++){
					gpb.godSkillExplodeId.Add((uint)this.mGodSkillExplodes[v.Key][i]);
				}
				res.godskillCounts.Add(gpb);
			}
			
			ProtoMsg.PBUnitData ubp = null;
			foreach(var v in this.mCUnitDatas.Values){
				ubp = v.ToProtoMsg();
				// The count set here replaces any value already in count after the record's own
				// conversion.
				ubp.count = (uint)this.mUnitCounts[v._unitTableId];
				res.unitDatas.Add(ubp);
			}
			
			ProtoMsg.PBDefenseData dpb = null;
			foreach(var v in this.mCDefenseDatas.Values){
				dpb = v.ToProtoMsg();
				dpb.count = (uint)this.mDefenseCounts[v._unitDefenseTableId];
				res.defenseDatas.Add(dpb);
			}
			
			ProtoMsg.PBUnitBonus bpb = null;
			foreach(KeyValuePair<int,ScUnitBonus> kv in this.mCBonusDatas){
				// The bonus conversion is given the key because the unit id is not read from the
				// bonus data itself.
				bpb = kv.Value.ToProtoMsg(kv.Key);
				bpb.count = (uint)this.mBonusCounts[kv.Key];
				res.bonusData.Add(bpb);
			}
			
			ProtoMsg.PBWeaponData wpb = null;
			foreach(var v in this.mCSkillWeaponDatas.Values){
				wpb = v.ToProtoMsg();
				wpb.count = (uint)this.mSkillWeaponCounts[(int)v.id];
				res.weaponDatas.Add(wpb);
			}
			
			ProtoMsg.PBExplodeData lpb = null;
			foreach(var v in this.mCSkillExplodeDatas.Values){
				lpb = v.ToProtoMsg();
				lpb.count = (uint)this.mSkillExplodeCounts[(int)v.id];
				res.explodeDatas.Add(lpb);
			}
			
			ProtoMsg.PBBuffData ipb = null;
			foreach(var v in this.mCSkillBuffDatas.Values){
				ipb = v.ToProtoMsg();
				ipb.count = (uint)this.mSkillBuffCounts[(int)v.id];
				res.buffDatas.Add(ipb);
			}
			
			return res;
		}
		
		/// <summary>
		/// Stores the root that ToProtoMsg needs and turns collection on; anything passed to the
		/// Add methods before this call is not kept.
		/// </summary>
		public void Initialize (ScRoot root)
		{
			this.mActived = true;
			this.mRoot = root;
		}
		
		public void Start ()
		{
		}

		/// <summary>
		/// Resets the totals and every dictionary so the next battle starts empty. The active flag
		/// and root are kept, so Add calls keep counting right away.
		/// </summary>
		public void Clear ()
		{
			this.mCostBullet = 0;
			this.mPlayerCreateUnitHP = 0;
			this.mPlayerEndUnitRemainHP = 0;

			this.mGodSkillCd.Clear();

			this.mCreateUnitCount.Clear();
			this.mCreateGodSkillCount.Clear();

			this.mCUnitDatas.Clear();
			this.mCBonusDatas.Clear();
			this.mCDefenseDatas.Clear();
			this.mCSkillWeaponDatas.Clear();
			this.mCSkillExplodeDatas.Clear();
			this.mCSkillBuffDatas.Clear();
			this.mGodSkillExplodes.Clear();

			this.mUnitCounts.Clear();
			this.mBonusCounts.Clear();
			this.mDefenseCounts.Clear();
			this.mSkillWeaponCounts.Clear();
			this.mSkillExplodeCounts.Clear();
			this.mSkillBuffCounts.Clear();
		}

		public bool  EnableRootUpdate ()
		{
			return false;
		}
		
		public void RUpdate (float _dt)
		{
		}

		public void RLateUpdate (float _dt)
		{
		}
		
		public void ClearMsg ()
		{
		}

		public void Pause (float _dt)
		{
		}
	}
}
