/*
 * Records soldier creations and god-skill explodes as timestamped text commands and replays them
 * from a file. Setup picks the state and file, then runs Initialize, which allocates an empty list
 * in record mode, or loads the file and sets the play index to 0 in play mode. RLateUpdate
 * advances an internal clock by each frame delta; recording stamps commands with that clock, and
 * RUpdate plays every loaded command whose stamp has been reached. EndRecord writes one line per
 * command under persistentDataPath and then clears. Each command serializes and parses itself, and
 * subclasses add fields after the shared first four.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using Bravetec;
using Bravetec.Unit;
using Bravetec.Skill;
using UnityEngine;

/// <summary>
/// Sc录制系统： 录制 -> 客户端,复盘-> 客户端
/// </summary>
namespace Bravetec
{
	public class ScRecordMgr : IScRootRegister
	{
		/// <summary>
		/// The file saved and loaded when Setup names none.
		/// </summary>
		public static readonly string _RecordTempFile = "_tmp_record.red";
		
		/// <summary>
		/// Null in NIL state and after Clear, so Record and EndRecord do nothing until Initialize
		/// allocates or loads it again.
		/// </summary>
		private List<RedCommand> mCommands = null;
		
		/// <summary>
		/// Any state other than NIL lets RUpdate and RLateUpdate run; Clear sets it back to NIL.
		/// </summary>
		private RecordState mState = RecordState.RS_NIL;
		private string mRecordFile = null;
		
		/// <summary>
		/// Battle clock, advanced only by RLateUpdate while the state is not NIL. Neither Clear nor
		/// Setup resets it, so a later session keeps counting from its current value.
		/// </summary>
		private float mRealtimeSinceStartup = 0;
		
		/// <summary>
		/// Index of the next command to play; -1 means playback has not been set up, and UpdatePlay
		/// does nothing.
		/// </summary>
		private int mPlayIndex = -1;
		
		public RecordState State {
			get { return mState; }
		}
		
		private ScRoot mRoot;
		
		public ScRoot Root {
			get { return mRoot; }
		}
		
		/// <summary>
		/// 设置 record 系统
		/// </summary>
		/// <param name='state'>
		/// State.
		/// </param>
		public void Setup(RecordState state, string record_file_name = "") {
			mState = state;
			
			// A relative name is taken under persistentDataPath.
			if (string.IsNullOrEmpty(record_file_name)) {
				mRecordFile = _RecordTempFile;
			} else
				mRecordFile = record_file_name;
			// The root has already run Initialize, so the commands are allocated or loaded here.
			Initialize(mRoot);
		}
		
		/// <summary>
		/// 录制指令
		/// </summary>
		/// <param name='cmd'>
		/// Cmd.
		/// </param>
		private void Record(RedCommand cmd) {
			// Stamps and stores only in record mode with a non-null command and an allocated list.
			if (!(mState == RecordState.RS_RECORD && cmd != null) || mCommands == null) return;
			
			// The stamp overwrites the -1 default and becomes the first time replay can fire this
			// command.
			cmd.RecordCurTime(mRealtimeSinceStartup);
			mCommands.Add(cmd);
		}
		
		/// <summary>
		/// Records the soldier.
		/// </summary>
		/// <param name='id'>
		/// Identifier.
		/// </param>
		/// <param name='pos'>
		/// Position.
		/// </param>
		/// <param name='dir'>
		/// Dir.
		/// </param>
		public void RecordSoldier(
			int id,
			Vector3 pos, 
			Vector3 dir,
			int teamid,
			string travelable_tags,
			float born_time, 
			bool guideTarget, int initalState
		) {
			// Checked here as well as in Record, so no command object is built when not recording.
			if (mState != RecordState.RS_RECORD || mCommands == null) return;
			
			// The as cast always succeeds because CreateRecordSoldier returns a RedCreateSoldier.
			RedCreateSoldier redSoldier =
					CreateRecordSoldier(id, pos, dir, teamid, travelable_tags, born_time, guideTarget, initalState) as RedCreateSoldier;
			
			Record(redSoldier);
		}
		
		/// <summary>
		/// Builds a command without checking the state, so callers can make one for RedCmd2Str.
		/// RedTime stays -1 until Record stamps it, and mRoot and its battle must exist.
		/// </summary>
		public RedCommand CreateRecordSoldier(
			int id,
			Vector3 pos, 
			Vector3 dir,
			int teamid,
			string travelable_tags,
			float born_time, 
			bool guideTarget, int initalState) {
			
			RedCreateSoldier redSoldier = new RedCreateSoldier();
			
			redSoldier.id = id;
			redSoldier.pos = pos;
			redSoldier.dir = dir;
			redSoldier.teamid = teamid;
			redSoldier.travelable_tags = travelable_tags;
			redSoldier.born_time = born_time;
			redSoldier.guideTarget = guideTarget;
			redSoldier.initalState = initalState;
			// Parse2CMD later compares this uid with the replaying battle's uid to decide the
			// team.
			redSoldier.RecordCharaUid(mRoot.GetBattle().startInfo.charaUid);
			
			return redSoldier;
		}
		
		/// <summary>
		/// Records the god skill.
		/// </summary>
		/// <param name='id'>
		/// Identifier.
		/// </param>
		/// <param name='pos'>
		/// Position.
		/// </param>
		/// <param name='dir'>
		/// Dir.
		/// </param>
		public void RecordGodSkill(int castSkill, int id, 
			Vector3 pos, 
			Vector3 dir,
			int teamid, float weaponAntiDefense = -1f, 
			float attackWeaponCoef = -1f, int damageType = -1, 
			float inheritDamage = -1f, float subjoinTime = -1f) {
			
			if (mState != RecordState.RS_RECORD || mCommands == null) return;
			
			RedCreateSkill redSkill =
					CreateRecordGodSkill(castSkill, id, pos, dir, teamid, weaponAntiDefense, attackWeaponCoef, damageType, inheritDamage, subjoinTime) as RedCreateSkill;
			
			Record(redSkill);
		}
		
		/// <summary>
		/// The -1 defaults are stored as given, written out in ToString and read back by SubParse,
		/// so a replay passes the same values.
		/// </summary>
		public RedCommand CreateRecordGodSkill(int castSkill, int id, 
			Vector3 pos, 
			Vector3 dir,
			int teamid, float weaponAntiDefense = -1f, 
			float attackWeaponCoef = -1f, int damageType = -1, 
			float inheritDamage = -1f, float subjoinTime = -1f) {
			
			RedCreateSkill redSkill = new RedCreateSkill();
			
			redSkill.id = id;
			redSkill.pos = pos;
			redSkill.dir = dir;
			redSkill.teamid = teamid;
			redSkill.weaponAntiDefense = weaponAntiDefense;
			redSkill.attackWeaponCoef = attackWeaponCoef;
			redSkill.damageType = damageType;
			redSkill.inheritDamage = inheritDamage;
			redSkill.subjoinTime = subjoinTime;
			redSkill.castSkill = castSkill;
			redSkill.RecordCharaUid(mRoot.GetBattle().startInfo.charaUid);
			
			return redSkill;
		}
		
		
		/// <summary>
		/// Joins commands with '$' and no trailing separator, so two commands give "A$B" and an
		/// empty array gives an empty string. No command text may contain '$', or Str2RedCmd would
		/// split it wrongly.
		/// </summary>
		public string RedCmd2Str(RedCommand[] cmds) {
			string ret = string.Empty;
			for (int i=0,size=cmds.Length; i<size; ++i) {
				ret += cmds[i].ToString() + ((i>=size-1)?"":"$");
			}
			
			return ret;
		}
		
		/// <summary>
		/// Reverses RedCmd2Str by splitting on '$' and parsing each piece; an empty input still
		/// yields one empty piece, and Parse2CMD throws on it.
		/// </summary>
		public RedCommand[] Str2RedCmd(string str) {
			string[] strs = str.Split('$');
			RedCommand[] ret = new RedCommand[strs.Length];
			
			for (int i=0,size=ret.Length; i<size; ++i) {
				ret[i] = Parse2CMD(strs[i]);
			}
			
			return ret;
		}
		
		/// <summary>
		/// 结束 calls by logic
		/// </summary>
		public void EndRecord() {
			// Writes only in record mode; after a successful write Clear sets NIL, so a second
			// call does nothing.
			if (mState != RecordState.RS_RECORD || mCommands == null) return;
			
			StreamWriter _sw = null;
			
			
			try {
				string _file_path = Path.Combine(Application.persistentDataPath, mRecordFile);
				DebugUtils.Log("Save Record : => " + _file_path);
				
				if (!Directory.Exists(Application.persistentDataPath)) {
					Directory.CreateDirectory(Application.persistentDataPath);
				}
				
				// Clears attributes such as read-only so the existing file can be overwritten.
				if (File.Exists(_file_path)) File.SetAttributes(_file_path, FileAttributes.Normal);
				
				// false overwrites the file instead of appending to it.
				_sw = new StreamWriter(_file_path, false);
				
				for (int i=0,size=mCommands.Count; i<size; ++i) {
					_sw.WriteLine(mCommands[i].ToString());
				}
				
				_sw.Close();
				// Reached only when writing succeeded; on an exception the error is logged, Clear
				// is skipped, and the commands stay in memory.
				Clear();
			}
			catch (Exception _e) {
				DebugUtils.LogError("save record failed: " + _e.ToString());
			}
		}
		
		/// <summary>
		/// 加载 record file
		/// </summary>
		private void LoadRecord() {
			// The list is created before reading, so a missing file leaves it empty and a failure
			// midway keeps the commands parsed so far.
			if (!(mState == RecordState.RS_PLAY)) return;
			
			mCommands = new List<RedCommand>();
			
			string _file_path = Path.Combine(Application.persistentDataPath, mRecordFile);
			
			try {
				using (StreamReader _sr = File.OpenText(_file_path)) {
					if (_sr == null) return;
					
					while (!_sr.EndOfStream) {
						// One command per line; a blank or malformed line throws, the catch logs
						// it, and the rest of the file is not loaded.
						Parse(_sr.ReadLine());
					}
					
					_sr.Close();
				}
				
			}
			catch (Exception _e) {
				DebugUtils.LogError("load record failed: " + _file_path + " => " + _e.ToString());
			}
		}
		
		/// <summary>
		/// The line format is "uid|time|type:id;pos;dir;teamid;extra...". Numbers are written and
		/// read with the invariant culture.
		/// </summary>
		public RedCommand Parse2CMD(string line){
			RedCommand cmd = null;
			// A line without two '|' separators makes the indexing below throw
			// IndexOutOfRangeException.
			string[] _parts = line.Split('|');
			// Parsed with the invariant culture to match how ToString writes the time.
			float _time = float.Parse(_parts[1], CultureInfo.InvariantCulture);
			int _uid = int.Parse(_parts[0]);
			
			string[] _sub_data = _parts[2].Split(':');
			
			int _type = int.Parse(_sub_data[0]);
			
			switch ((RedCmdType)_type) {
			case RedCmdType.RCT_Soldier:
					cmd = new RedCreateSoldier();
					
					break;
				
			case RedCmdType.RCT_Skill:
					cmd = new RedCreateSkill();
					
					break;
				
				default:	// impossible
					break;
			}
			
			// A type code other than 1 or 2 leaves cmd null, so this call throws
			// NullReferenceException.
			cmd.Parse(_sub_data[1]);
			
			cmd.RecordCurTime(_time);
			cmd.RecordCharaUid(_uid);
			
			// Commands recorded by another character are moved to team 2: a file recorded by uid 5
			// and replayed by uid 8 puts every unit and skill on team 2, while uid 5 replaying
			// keeps the recorded teams.
			if (_uid != mRoot.GetBattle().startInfo.charaUid) {
				cmd.teamid = 2;
			}
			
			return cmd;
		}
		
		private void Parse(string line) {			
			RedCommand cmd = Parse2CMD(line);
			mCommands.Add(cmd);
		}
		
		/// <summary>
		/// Called both by the root and by Setup. Record mode replaces the list, so a second call
		/// drops recorded commands; NIL leaves everything as it is.
		/// </summary>
		public void Initialize (ScRoot root)
		{
			mRoot = root;
			switch (mState) {
			case RecordState.RS_RECORD:
					mCommands = new List<RedCommand>();
					
					break;
				
			case RecordState.RS_PLAY:
					LoadRecord();
					mPlayIndex = 0;
					
					break;
			}
		}
		
		public void Start ()
		{
		}
		
		public void Pause (float _dt)
		{
		}
		
		/// <summary>
		/// Drops the commands, marks playback as not set up, and returns to NIL, which stops both
		/// update methods.
		/// </summary>
		public void Clear ()
		{
			if (mCommands != null) {
				mCommands.Clear();
			}
			mCommands = null;
			mPlayIndex = -1;
			mState = RecordState.RS_NIL;
		}
		
		/// <summary>
		/// Enables the root update.
		/// </summary>
		/// <returns>
		/// The root update.
		/// </returns>
		public bool  EnableRootUpdate ()
		{
			return true;
		}

		/// <summary>
		/// Assumes commands are in ascending time order, because the loop stops at the first future
		/// one. With stamps 0.5, 1.2, 1.0 and the clock at 1.1, only the first plays, and the 1.0
		/// command waits until 1.2 is reached.
		/// </summary>
		private void UpdatePlay() {
			if (!(this.mState == RecordState.RS_PLAY)) return;
			
			if (!(mCommands != null && mCommands.Count != 0) || mPlayIndex < 0) return;
			
			// Several commands can fire in one frame when their stamps fall within the same delta.
			while (mPlayIndex < mCommands.Count && mRealtimeSinceStartup >= mCommands[mPlayIndex].RedTime) {
				
				mCommands[mPlayIndex].Play(mRoot);
				mPlayIndex++;
			}
		}
		
		/// <summary>
		/// Compares commands against the clock as advanced by earlier RLateUpdate calls; in record
		/// mode UpdatePlay returns at once.
		/// </summary>
		public void RUpdate (float _dt)
		{
			if (mState == RecordState.RS_NIL) return;
			
			UpdatePlay();
		}
		
		public void ClearMsg ()
		{
		}
		
		public void RLateUpdate (float _dt)
		{
			if (mState == RecordState.RS_NIL) return;
			
			// The clock also runs in record mode, which is what gives recorded commands their
			// stamps.
			mRealtimeSinceStartup += _dt;
		}
		
		public enum RecordState {
			RS_NIL = 0,
			RS_RECORD = 1,
			RS_PLAY = 2
		}
		
		// 录制文件类型
		public enum RedCmdType
		{
			/// <summary>
			/// These numbers are the type field written to and read from each line, so changing
			/// them makes older record files unreadable.
			/// </summary>
			RCT_Soldier = 1,
			RCT_Skill = 2
		}
		
		/// <summary>
		/// 当前的 Red 类型， 如：
		/// RedSoldier 
		/// 
		/// </summary>
		public class RedCommand
		{
			public int id;
			public Vector3 pos;
			public Vector3 dir;
			public int teamid;
			
			/// <summary>
			/// Stays -1 until Record or Parse2CMD sets it.
			/// </summary>
			public float RedTime = -1f;
			
			public int CharaUid = -1;
			
			public void RecordCurTime(float time) {
				this.RedTime = time;
			}
			
			public void RecordCharaUid(int uid) {
				this.CharaUid = uid;
			}
			
			public virtual void Play(ScRoot root) {
			}
			
			public virtual int GetCmdType() {
				return -1;
			}

			public override string ToString ()
			{
				// Produces "uid|time|type:id;pos;dir;teamid", and subclasses append their own
				// fields after teamid with ';'.
				return CharaUid + "|" + RedTime.ToString(CultureInfo.InvariantCulture) + "|" + GetCmdType() + ":" + id + ";" + pos.ToString("R") + ";" + dir.ToString("R") + ";" + teamid;
			}
			
			/// <summary>
			/// Fields are assigned by position: 0 to 3 fill the shared fields and later positions
			/// go to SubParse. A shorter line leaves the remaining fields at their defaults.
			/// </summary>
			public void Parse(string sub_data) {
				string[] _parts = sub_data.Split(';');
				
				for(int i = 0, max = _parts.Length; i < max; i++){
					switch (i) {
					case 0:
							this.id = int.Parse(_parts[i]);
							
							break;
					case 1:
							this.pos = RawTable.ParseVector3(_parts[i]);
							
							break;
					case 2:
							this.dir = RawTable.ParseVector3(_parts[i]);

							break;
					case 3:
							this.teamid = int.Parse(_parts[i]);

							break;
					default:
							this.SubParse(i, _parts[i]);
							
							break;
					}
				}
			}
			
			/// <summary>
			/// The base command ignores extra fields.
			/// </summary>
			public virtual void SubParse(int i, string para) { 
				
			}
		}
		
		// ////////////////////////////////
		// ======== Create Soldier =======
		public class RedCreateSoldier: RedCommand
		{
			public string travelable_tags;
			public float born_time;
			public bool guideTarget;
			public int initalState;
			
			public override int GetCmdType ()
			{
				return (int)RedCmdType.RCT_Soldier;
			}

			public override void Play (ScRoot root)
			{
				// Recreates the unit through the unit manager's builder with the recorded fields
				// and activates it at once. The born time is passed to the builder and does not
				// delay playback.
				UnitParam _param = root.UnitMgr.CreateUnitParam()
					.UnitData(this.id)
					.Pos(this.pos)
					.Dir(this.dir)
					.Teamid(this.teamid)
					.Tag(this.travelable_tags)
					.Born(this.born_time)
					.GuideTarget(this.guideTarget)
					.InitalState(initalState);
				
				ScUnit _unit = _param.GenerateUnit();
				_unit.Active();
			}
			
			public override string ToString ()
			{	
				// The bool is written as "True" or "False", which bool.Parse reads back.
				return base.ToString() + ";" + travelable_tags + ";" + born_time.ToString(CultureInfo.InvariantCulture) + ";" + guideTarget + ";" + initalState;
			}
			
			/// <summary>
			/// Indexes 4 to 7 match the order in which ToString appends the fields.
			/// </summary>
			public override void SubParse (int i, string para)
			{	
				switch (i) {
				case 4:
						this.travelable_tags = para;
						
						break;
				case 5:
						this.born_time = float.Parse(para, CultureInfo.InvariantCulture);

						break;
				case 6:
						this.guideTarget = bool.Parse(para);

						break;
				case 7:
						this.initalState = int.Parse(para);
						
						break;
				}
			}
		}
		
		// ////////////////////////////////
		// ======== Create Skill =======
		public class RedCreateSkill: RedCommand
		{
			public float weaponAntiDefense = -1f;
			public float attackWeaponCoef = -1f;
			public int damageType = -1;
			public float inheritDamage = -1f;
			public float subjoinTime = -1f;
			public int castSkill = -1;
			
			public override int GetCmdType ()
			{
				return (int)RedCmdType.RCT_Skill;
			}
			
			public override void Play (ScRoot root)
			{
				// Replays through CreateExplode, using the recorded id as the explode id, and
				// passes back the recorded numeric values, including any -1 defaults.
				root.SkillMgr.CreateExplode((int)this.id,
				          this.pos, this.dir, this.teamid, 
				          this.weaponAntiDefense, this.attackWeaponCoef, 
				          this.damageType, this.inheritDamage, this.subjoinTime, 
				          -1);
			}

			public override string ToString ()
			{
				// Field order here matches SubParse indexes 4 to 9.
				return base.ToString() + ";" + weaponAntiDefense.ToString(CultureInfo.InvariantCulture) + ";" + attackWeaponCoef.ToString(CultureInfo.InvariantCulture) + ";" 
				+ damageType + ";" + inheritDamage.ToString(CultureInfo.InvariantCulture) + ";" + subjoinTime.ToString(CultureInfo.InvariantCulture) + ";" + castSkill;
			}
			
			public override void SubParse (int i, string para)
			{
				switch (i) {
				case 4:
						this.weaponAntiDefense = float.Parse(para, CultureInfo.InvariantCulture);
						
						break;
				case 5:
						this.attackWeaponCoef = float.Parse(para, CultureInfo.InvariantCulture);

						break;
				case 6:
						this.damageType = int.Parse(para);

						break;
				case 7:
						this.inheritDamage = float.Parse(para, CultureInfo.InvariantCulture);

						break;
				case 8:
						this.subjoinTime = float.Parse(para, CultureInfo.InvariantCulture);

						break;
				case 9:
						this.castSkill = int.Parse(para);

						break;
				}
			}
		}
	}
}
