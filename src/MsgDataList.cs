/*
 * Converts per-frame message queues into protobuf-net records and back, and writes or reads those
 * records as a file. AddMsg appends to mAllMsg one CMsgList.Msg per non-empty type list, copying
 * each supported message field by field. Save serializes a given CMsgList to disk. Load
 * deserializes it and hands it to PareMsg, which rebuilds message lists from it. The numeric
 * Msg.type links both directions: AddMsg stores the list index, and PareMsg uses it to pick which
 * repeated field to read and which slot to fill.
 */
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using System;
using ProtoMsg;
using UnityEngine;
using Bravetec;
using Bravetec.Unit;
using Bravetec.Level;
using Bravetec.Skill;

namespace Bravetec {

    /// <summary>
    /// 将消息堆与数据同化
    /// </summary>
    public class MsgDataList
    {
        /// <summary>
        /// Collects one CMsgList.Msg per message type of each AddMsg call, in call order. Save serializes whichever
        /// CMsgList it is given, so pass this one to write it out.
        /// </summary>
        public CMsgList mAllMsg = new CMsgList();
        public MsgDataList()
        {

        }

        /// <summary>
        /// Copies the three components of a Unity vector into the given protobuf position object in
        /// place, so the caller's message sees the values through the shared reference.
        /// </summary>
        void Vec3ToProtoPos(Vector3 vpos, Positions pos)
        {
            if (pos == null)
                pos = new Positions();

            pos.x = vpos.x;
            pos.y = vpos.y;
            pos.z = vpos.z;
        }

        /// <summary>
        /// Vector3 is a struct, so vpos arrives as a copy and the updated copy is returned; callers
        /// must assign the result back, as every caller in PareMsg does.
        /// </summary>
        Vector3 ProtoPosToVec3(Positions pos, Vector3 vpos)
        {
            // A missing position yields the caller's current vector unchanged, so a field absent
            // from the file keeps the message's default value.
            if (pos == null)
                return vpos;

            vpos.x = pos.x;
            vpos.y = pos.y;
            vpos.z = pos.z;
            return vpos;
        }

        /// <summary>
        /// 将消息队列转换成数据
        /// </summary>
        /// <param name="index"></param>
        /// <param name="msgSet"></param>
        public void AddMsg(uint index, List<List<IScMsgBase>> msgSet)
        {
            // Walks every message type by list index, so msgSet must hold at least
            // ScDefineDisMsgTypes.MsgTypes.Count lists or indexing throws.
            for ( int i = 0; i < ScDefineDisMsgTypes.MsgTypes.Count; i++)
            {
                var list = msgSet[i];
                // Empty type lists produce no Msg, so the stored data holds only entries for types
                // that had messages in this frame.
                if (list.Count == 0)
                    continue;
                // One Msg per message type of the frame, typed so that PareMsg reads its list. The
                // Msg is added before it is filled. Because it is a reference, the lists filled
                // below still show up in mAllMsg.
                CMsgList.Msg msg = new CMsgList.Msg();
                msg.index = index;
                // The list index becomes the stored type; PareMsg maps 0 to CreateUnit, 1 to Unit,
                // 2 to CreateSkill, 3 to Skill and 4 to GlobalLeve.
                msg.type = (uint)i;
                mAllMsg.msg.Add(msg);
                for (int j = 0; j < list.Count; j++)
                {
                    var itemMsgBase = list[j];
                    if (itemMsgBase == null)
                        continue;

                    // The signed id is stored as uint and cast back to int on load, so negative
                    // ids survive the round trip: -1 becomes 4294967295 here and -1 again in
                    // PareMsg.
                    int uid = itemMsgBase.GetEntityUID();
                    // Dispatch uses the message's own dispose type, not the list index; a message
                    // whose type matches no case adds nothing, and its Msg may remain with empty
                    // lists.
                    switch (itemMsgBase.GetDisposeType())
                    {
                        case ScDefineDisMsgEnum.SDDM_CREATE_UNIT_MSG:
                            {
                                ScCreateUnitMsg createUnitMsg = itemMsgBase as ScCreateUnitMsg;
                                var cmsgCreateUnit = new CMsgCreateUnit();
                                msg.CreateUnit.Add( cmsgCreateUnit );

                                cmsgCreateUnit.msgbase = new CMsgBase();
                                cmsgCreateUnit.msgbase.type = (uint)itemMsgBase.GetDisposeType();
                                cmsgCreateUnit.msgbase.unitID = (uint)uid;

                                // Only the count and the command lists are carried over; PareMsg
                                // restores exactly these fields and the entity id.
                                cmsgCreateUnit.unitCount = (uint)createUnitMsg.UnitCount;

                                // Add and sub commands are kept in separate repeated fields in
                                // their original order so PareMsg can rebuild both lists one to
                                // one.
                                for (int k = 0; k < createUnitMsg.AddCommands.Count; k++)
                                {
                                    var itemAddCommand = createUnitMsg.AddCommands[k];
                                    var itemCMsgCommand = new CMsgCreateUnit.Command();
                                    cmsgCreateUnit.addCommands.Add(itemCMsgCommand);

                                    itemCMsgCommand.insID   = (uint)itemAddCommand.InsID;
                                    itemCMsgCommand.tableID = (uint)itemAddCommand.TableID;
                                    itemCMsgCommand.teamID  = (uint)itemAddCommand.TeamID;

                                    // Positions and directions are written into the Positions
                                    // objects already held by the command rather than replacing
                                    // them.
                                    Vec3ToProtoPos(itemAddCommand.pos, itemCMsgCommand.pos);
                                    Vec3ToProtoPos(itemAddCommand.dir, itemCMsgCommand.dir);
                                }

                                for (int k = 0; k < createUnitMsg.SubCommands.Count; k++)
                                {
                                    var itemSubCommand = createUnitMsg.SubCommands[k];
                                    var itemCMsgCommand = new CMsgCreateUnit.Command();
                                    cmsgCreateUnit.subCommands.Add(itemCMsgCommand);

                                    itemCMsgCommand.insID   = (uint)itemSubCommand.InsID;
                                    itemCMsgCommand.tableID = (uint)itemSubCommand.TableID;
                                    itemCMsgCommand.teamID  = (uint)itemSubCommand.TeamID;

                                    Vec3ToProtoPos(itemSubCommand.pos, itemCMsgCommand.pos);
                                    Vec3ToProtoPos(itemSubCommand.dir, itemCMsgCommand.dir);
                                }
                            }
                            break;
                        // A unit update carries the immediate flag, transform values, scale and
                        // animation state; the enum-like animation state is stored as uint and
                        // cast back to int on load.
                        case ScDefineDisMsgEnum.SDDM_UNIT_MSG:
                            {
                                ScUnitMsg unitMsg = itemMsgBase as ScUnitMsg;
                                var unitCMsg = new CMsgUnit();
                                msg.Unit.Add( unitCMsg );

                                unitCMsg.msgbase        = new CMsgBase();
                                unitCMsg.msgbase.type   = (uint)itemMsgBase.GetDisposeType();
                                unitCMsg.msgbase.unitID = (uint)uid;

                                unitCMsg.isImmediately  = unitMsg.isImmediately;
                                Vec3ToProtoPos(unitMsg.Pos, unitCMsg.Pos);
                                Vec3ToProtoPos(unitMsg.Dir, unitCMsg.Dir);

                                unitCMsg.Scale = unitMsg.Scale;
                                unitCMsg.AnimState = (uint)unitMsg.AnimState;
                    }
                            break;
                        // Skill creation commands carry only the instance id, position and
                        // direction, with no table or team id as in unit creation.
                        case ScDefineDisMsgEnum.SDDM_CREATE_SKILL_MSG:
                            {
                                ScCreateSkillMsg createSkillMsg = itemMsgBase as ScCreateSkillMsg;
                                var createCMsgSKill = new CMsgCreateSkill();
                                msg.CreateSkill.Add( createCMsgSKill );

                                createCMsgSKill.msgbase = new CMsgBase();
                                createCMsgSKill.msgbase.type = (uint)itemMsgBase.GetDisposeType();
                                createCMsgSKill.msgbase.unitID = (uint)uid;

                                createCMsgSKill.skillCount = (uint)createSkillMsg.SkillCount;

                                // Add commands fill addCommands and sub commands fill subCommands,
                                // keeping the two groups apart for PareMsg.
                                for (int k = 0; k < createSkillMsg.AddCommands.Count; k++)
                                {
                                    var itemSubCommand = createSkillMsg.AddCommands[k];
                                    
                                    var sceCreateSkillCmd = new CMsgCreateSkill.Command();
                                    createCMsgSKill.addCommands.Add( sceCreateSkillCmd );

                                    sceCreateSkillCmd.insID = (uint)itemSubCommand.InsID;
                                    Vec3ToProtoPos(itemSubCommand.pos, sceCreateSkillCmd.pos);
                                    Vec3ToProtoPos(itemSubCommand.dir, sceCreateSkillCmd.dir);
                                }

                                for (int k = 0; k < createSkillMsg.SubCommands.Count; k++)
                                {
                                    var itemSubCommand = createSkillMsg.SubCommands[k];

                                    var sceCreateSkillCmd = new CMsgCreateSkill.Command();
                                    createCMsgSKill.subCommands.Add( sceCreateSkillCmd );

                                    sceCreateSkillCmd.insID = (uint)itemSubCommand.InsID;
                                    Vec3ToProtoPos(itemSubCommand.pos, sceCreateSkillCmd.pos);
                                    Vec3ToProtoPos(itemSubCommand.dir, sceCreateSkillCmd.dir);
                                }
                            }
                            break;
                        // A skill message adds the effect id and the immediate flag to the usual
                        // base, position and direction fields.
                        case ScDefineDisMsgEnum.SDDM_SKILL_MSG:
                            {
                                ScSKillMsg skillMsg = itemMsgBase as ScSKillMsg;
                                var skillCMsg = new CMsgSkill();
                                msg.Skill.Add( skillCMsg );

                                skillCMsg.msgbase = new CMsgBase();
                                skillCMsg.msgbase.type = (uint)itemMsgBase.GetDisposeType();
                                skillCMsg.msgbase.unitID = (uint)uid;

                                skillCMsg.EffectID = skillMsg.EffectID;
                                skillCMsg.isImmediately = skillMsg.isImmediately;

                                Vec3ToProtoPos(skillMsg.Pos, skillCMsg.Pos);
                                Vec3ToProtoPos(skillMsg.Dir, skillCMsg.Dir);
                            }
                            break;
                        // Game-over messages are read as ScGlobalLevelMsg and stored in the
                        // GlobalLeve list, which PareMsg reads for type 4.
                        case ScDefineDisMsgEnum.SDDM_GAMEOVER_MSG:
                            {
                                var sourceMsg = itemMsgBase as ScGlobalLevelMsg;

                                var globalLevel = new CMsgGlobalLeve();
                                msg.GlobalLeve.Add( globalLevel );

                                // Unlike the other cases, msgbase and mCommand are not assigned
                                // here; this relies on a new CMsgGlobalLeve already holding both
                                // objects.
                                globalLevel.msgbase.type = (uint)itemMsgBase.GetDisposeType();
                                globalLevel.msgbase.unitID = (uint)uid;

                                // The game result enum is stored as its int value; PareMsg casts
                                // the int back to ScGlobalLevelMsg.GameResoult.
                                globalLevel.mCommand.GameOver = (int)sourceMsg.mCommand.cmdGameOver;
                            }
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// 分解消息队列
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public List<List<List<IScMsgBase>>> PareMsg(CMsgList msg)
        {
            // Holds one full set of per-type lists for each stored Msg. The frame index is not
            // used to group them, so two Msgs from one AddMsg call become two separate sets.
            List<List<List<IScMsgBase>>> result = new List<List<List<IScMsgBase>>>();

            for (int i = 0; i < msg.msg.Count; i++)
            {

                var itemMsg = msg.msg[i];
                // Only types 0 to 4 have a decoding case; other entries are skipped entirely and
                // add no set to the result.
                if (itemMsg.type > 4)
                {
                    continue;
                }
                /// 正常存放
                var set = new List<List<IScMsgBase>>();
                // Each set gets one empty list per known type so callers can index it like the
                // msgSet passed to AddMsg; only the slot for this Msg's type is filled.
                for (int j = 0, c = ScDefineDisMsgTypes.MsgTypes.Count; j < c; j++)
                {
                    set.Add(new List<IScMsgBase>());
                }
                result.Add(set);

                // For example, a Msg with type 1 and two Unit records yields a set whose list 1
                // holds two ScUnitMsg objects while every other list stays empty.
                switch (itemMsg.type)
                {
                    case 0:
                        {
                            for (int j = 0; j < itemMsg.CreateUnit.Count; j++)
                            {
                                var itemCreateUnit = itemMsg.CreateUnit[j];
                                uint uid = itemCreateUnit.msgbase.unitID;
                                var createUnitMsg = new ScCreateUnitMsg();
                                // The new message is added to the set before its fields are
                                // filled, which is safe because the list holds the reference.
                                set[(int)itemMsg.type].Add(createUnitMsg);

                                // Casting the stored uint back to int restores the signed id
                                // written by AddMsg.
                                createUnitMsg.SetEntityUID((int)uid);
                                createUnitMsg.UnitCount = (int)itemCreateUnit.unitCount;

                                for (int k = 0; k < itemCreateUnit.addCommands.Count; k++)
                                {
                                    var sceAddCommand = itemCreateUnit.addCommands[k];
                                    var addCmd = new ScCreateUnitMsg.Command();
                                    createUnitMsg.AddCommands.Add(addCmd);

                                    addCmd.InsID = (int)sceAddCommand.insID;
                                    addCmd.TableID = (int)sceAddCommand.tableID;
                                    addCmd.TeamID = (int)sceAddCommand.teamID;
                                    // Each converted vector is assigned back because Vector3 is a
                                    // value type and ProtoPosToVec3 works on a copy.
                                    addCmd.pos = ProtoPosToVec3(sceAddCommand.pos, addCmd.pos);
                                    addCmd.dir = ProtoPosToVec3(sceAddCommand.dir, addCmd.dir);
                                }

                                for (int k = 0; k < itemCreateUnit.subCommands.Count; k++)
                                {
                                    var sceSubCommand = itemCreateUnit.subCommands[k];
                                    var subCmd = new ScCreateUnitMsg.Command();
                                    createUnitMsg.SubCommands.Add(subCmd);
                                    subCmd.InsID = (int)sceSubCommand.insID;
                                    subCmd.TableID = (int)sceSubCommand.tableID;
                                    subCmd.TeamID = (int)sceSubCommand.teamID;
                                    subCmd.pos = ProtoPosToVec3(sceSubCommand.pos, subCmd.pos);
                                    subCmd.dir = ProtoPosToVec3(sceSubCommand.dir, subCmd.dir);
                                }
                            }
                        }
                        break;
                    case 1:
                        {
                            for (int j = 0; j < itemMsg.Unit.Count; j++)
                            {
                                var itemUnit = itemMsg.Unit[j];
                                uint uid = itemUnit.msgbase.unitID;
                                var unitMsg = new ScUnitMsg();
                                set[(int)itemMsg.type].Add(unitMsg);

                                unitMsg.SetEntityUID((int)uid);

                                // Direction and position are read in the reverse order of AddMsg,
                                // which has no effect because they are independent fields.
                                unitMsg.Dir = ProtoPosToVec3(itemUnit.Dir, unitMsg.Dir);
                                unitMsg.Pos = ProtoPosToVec3(itemUnit.Pos, unitMsg.Pos);

                                unitMsg.isImmediately = itemUnit.isImmediately;

                                unitMsg.Scale = itemUnit.Scale;
                                unitMsg.AnimState = (int)itemUnit.AnimState;
                            }
                        }
                        break;
                    // Skill creation is rebuilt with the same split as on save: addCommands into
                    // AddCommands and subCommands into SubCommands.
                    case 2:
                        {
                            for (int j = 0; j < itemMsg.CreateSkill.Count; j++)
                            {
                                var itemCreateSkill = itemMsg.CreateSkill[j];
                                uint uid = itemCreateSkill.msgbase.unitID;
                                var createSkillMsg = new ScCreateSkillMsg();
                                set[(int)itemMsg.type].Add(createSkillMsg);

                                createSkillMsg.SetEntityUID((int)uid);
                                createSkillMsg.SkillCount = (int)itemCreateSkill.skillCount;

                                for (int k = 0; k < itemCreateSkill.addCommands.Count; k++)
                                {
                                    var sceCreateSkillCmd = itemCreateSkill.addCommands[k];
                                    var cmd = new ScCreateSkillMsg.Command();
                                    createSkillMsg.AddCommands.Add(cmd);

                                    cmd.InsID = (int)sceCreateSkillCmd.insID;
                                    cmd.pos = ProtoPosToVec3(sceCreateSkillCmd.pos, cmd.pos);
                                    cmd.dir = ProtoPosToVec3(sceCreateSkillCmd.dir, cmd.dir);
                                }

                                for (int k = 0; k < itemCreateSkill.subCommands.Count; k++)
                                {
                                    var sceSubCommand = itemCreateSkill.subCommands[k];
                                    var subCmd = new ScCreateSkillMsg.Command();
                                    createSkillMsg.SubCommands.Add(subCmd);

                                    subCmd.InsID = (int)sceSubCommand.insID;
                                    subCmd.pos = ProtoPosToVec3(sceSubCommand.pos, subCmd.pos);
                                    subCmd.dir = ProtoPosToVec3(sceSubCommand.dir, subCmd.dir);
                                }
                            }
                        }
                        break;
                    // Each Skill record becomes an ScSKillMsg with its effect id, immediate flag
                    // and transform restored.
                    case 3:
                        {
                            for (int j = 0; j < itemMsg.Skill.Count; j++)
                            {
                                var itemSkill = itemMsg.Skill[j];
                                uint uid = itemSkill.msgbase.unitID;
                                var skillMsg = new ScSKillMsg();
                                set[(int)itemMsg.type].Add(skillMsg);

                                skillMsg.SetEntityUID((int)uid);
                                skillMsg.EffectID = itemSkill.EffectID;
                                skillMsg.isImmediately = itemSkill.isImmediately;

                                skillMsg.Pos = ProtoPosToVec3(itemSkill.Pos, skillMsg.Pos);
                                skillMsg.Dir = ProtoPosToVec3(itemSkill.Dir, skillMsg.Dir);
                            }
                        }
                        break;
                    // Each GlobalLeve record becomes a game-over message whose int result is cast
                    // back to the game result enum.
                    case 4:
                        {
                            for (int j = 0; j < itemMsg.GlobalLeve.Count; j++)
                            {
                                var itemGameOver = itemMsg.GlobalLeve[j];
                                uint uid = itemGameOver.msgbase.unitID;
                                var overMsg = new Level.ScGlobalLevelMsg();
                                set[(int)itemMsg.type].Add(overMsg);

                                overMsg.SetEntityUID((int)uid);
                                overMsg.mCommand.cmdGameOver = (Level.ScGlobalLevelMsg.GameResoult)itemGameOver.mCommand.GameOver;
                            }
                        }
                        break;

                }
            }

            // The outer list follows the order of msg.msg, so the order of AddMsg calls and of
            // types within each call is kept.
            return result;
        }

        /// <summary>
        /// 将数据存盘
        /// </summary>
        /// <param name="allMsg"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        public bool Save( CMsgList allMsg, string file )
        {
            // Ensures the file exists before it is opened for writing.
            if (File.Exists(file) == false)
            {
                FileStream sr = File.Create(file);
                sr.Dispose();
            }

            Console.WriteLine("开始序列化并导出文件……" + file);

            // File.Create truncates an existing file, so the serialized list replaces any earlier
            // content instead of being appended.
            using (var s = File.Create( file ))
            {
                // protobuf-net writes the whole CMsgList, including every Msg gathered by AddMsg,
                // as a single message.
                Serializer.Serialize(s, allMsg );
                s.Close();
            }

            Console.WriteLine("序列化完毕");
            // Returns true whenever it gets this far; file or serialization errors surface as
            // exceptions rather than a false result.
            return true;
        }

        /// <summary>
        /// 将数据读入数据结构
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public List<List<List<IScMsgBase>>> Load(string file)
        {
            // A missing file returns null rather than an empty list, so callers must check for
            // null.
            if (File.Exists(file) == false)
                return null;
            using (var f = File.OpenRead(file))
            {
                 CMsgList msg = null;
                // Reads back one CMsgList as written by Save, then converts it with PareMsg, so
                // the result has the same shape as PareMsg's output.
                msg = Serializer.Deserialize<CMsgList>( f );
                f.Close();
                return PareMsg(msg);
            }
        }
    }
}
