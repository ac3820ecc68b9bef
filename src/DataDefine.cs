/// <summary>
/// Holds only public integer constants, grouped by a shared name prefix such as
/// Chapters_ClimbReward or UnitInfo_units, and each group numbers its members consecutively from 0
/// with no gaps and no repeats. Because every group restarts at 0, the same value appears under
/// many names, so a value alone never tells which group it came from and callers must take the
/// constant from the group they mean. A group's largest value plus one gives how many slots it
/// spans, for example 6 + 1 = 7 for the first group. The class has no methods, fields or state, so
/// no call order matters.
/// </summary>
public class DataDefine
{
	/// <summary>
	/// Chapters_ClimbReward spans seven values, 0 through 6, with the three Condition members at 1,
	/// 2 and 3. As C# const fields these numbers are copied into every assembly that references
	/// them at compile time, so changing one here reaches other assemblies only after they are
	/// rebuilt.
	/// </summary>
	public const int Chapters_ClimbReward_Id = 0;
	public const int Chapters_ClimbReward_Condition1 = 1;
	public const int Chapters_ClimbReward_Condition2 = 2;
	public const int Chapters_ClimbReward_Condition3 = 3;
	public const int Chapters_ClimbReward_Award = 4;
	public const int Chapters_ClimbReward_AwardShow = 5;
	public const int Chapters_ClimbReward_AwardIcon = 6;
	/// <summary>
	/// Chapters_ClimbChapter spans twenty values, 0 through 19. Inserting a new member in the
	/// middle of any group means raising every later member of that group by one, or two names
	/// would share a value.
	/// </summary>
	public const int Chapters_ClimbChapter_Id = 0;
	public const int Chapters_ClimbChapter_ClimbChapterId = 1;
	public const int Chapters_ClimbChapter_RequiredLevel = 2;
	public const int Chapters_ClimbChapter_NameLabel = 3;
	public const int Chapters_ClimbChapter_DesLabel = 4;
	public const int Chapters_ClimbChapter_Type = 5;
	public const int Chapters_ClimbChapter_Icon = 6;
	public const int Chapters_ClimbChapter_RewardIcon = 7;
	public const int Chapters_ClimbChapter_fight = 8;
	public const int Chapters_ClimbChapter_StarCondition = 9;
	public const int Chapters_ClimbChapter_StarConditionShow = 10;
	public const int Chapters_ClimbChapter_MoveTime = 11;
	/// <summary>
	/// Soilder, Formation, HeroID and HeroAdd sit at 12 to 15 here, but the same four names sit at
	/// 45 to 48 in Chapters_battles, 4 to 7 in PvpArena_PvpRobot and 1 to 4 in
	/// WorldCityWar_BattleField, so a constant from one group cannot stand in for another's.
	/// </summary>
	public const int Chapters_ClimbChapter_Soilder = 12;
	public const int Chapters_ClimbChapter_Formation = 13;
	public const int Chapters_ClimbChapter_HeroID = 14;
	public const int Chapters_ClimbChapter_HeroAdd = 15;
	public const int Chapters_ClimbChapter_NormalDropId = 16;
	public const int Chapters_ClimbChapter_NormalShowDropId = 17;
	public const int Chapters_ClimbChapter_chapterID = 18;
	public const int Chapters_ClimbChapter_ChapterScore = 19;
	/// <summary>
	/// UnitInfo_group spans seven values, 0 through 6, with unit_ID at 2 and DelayTime last at 6.
	/// </summary>
	public const int UnitInfo_group_ID = 0;
	public const int UnitInfo_group_name = 1;
	public const int UnitInfo_group_unit_ID = 2;
	public const int UnitInfo_group_army_num = 3;
	public const int UnitInfo_group_summon_CD = 4;
	public const int UnitInfo_group_cross_fire = 5;
	public const int UnitInfo_group_DelayTime = 6;
	/// <summary>
	/// UnitInfo_units is among the larger groups, forty values from 0 through 39; the two weapons
	/// come as name-then-coef pairs at 12 and 13, then 14 and 15, so weapon k sits at 12 + 2(k - 1)
	/// and its coef one above.
	/// </summary>
	public const int UnitInfo_units_ID = 0;
	public const int UnitInfo_units_ArmyType = 1;
	public const int UnitInfo_units_ArmyLevel = 2;
	public const int UnitInfo_units_name = 3;
	public const int UnitInfo_units_NameLabel = 4;
	public const int UnitInfo_units_DesLabel = 5;
	public const int UnitInfo_units_battle_ID = 6;
	public const int UnitInfo_units_type = 7;
	public const int UnitInfo_units_CreateFire = 8;
	public const int UnitInfo_units_HP = 9;
	public const int UnitInfo_units_def = 10;
	public const int UnitInfo_units_armor_type = 11;
	public const int UnitInfo_units_weapon1 = 12;
	public const int UnitInfo_units_weapon1_coef = 13;
	public const int UnitInfo_units_weapon2 = 14;
	public const int UnitInfo_units_weapon2_coef = 15;
	public const int UnitInfo_units_s_skill = 16;
	public const int UnitInfo_units_speed = 17;
	public const int UnitInfo_units_vision = 18;
	public const int UnitInfo_units_AI = 19;
	public const int UnitInfo_units_size = 20;
	public const int UnitInfo_units_height = 21;
	public const int UnitInfo_units_breakHP = 22;
	public const int UnitInfo_units_breakTime = 23;
	public const int UnitInfo_units_population = 24;
	public const int UnitInfo_units_need_bullet = 25;
	public const int UnitInfo_units_drop_ID = 26;
	public const int UnitInfo_units_HpPath = 27;
	public const int UnitInfo_units_HpSize = 28;
	public const int UnitInfo_units_AttackRolationType = 29;
	public const int UnitInfo_units_MinAngle = 30;
	public const int UnitInfo_units_MinAttackDistance = 31;
	public const int UnitInfo_units_Prefab = 32;
	public const int UnitInfo_units_icon = 33;
	public const int UnitInfo_units_SoldierIcon = 34;
	public const int UnitInfo_units_travelable_tag = 35;
	public const int UnitInfo_units_attackweight = 36;
	public const int UnitInfo_units_EliteParam = 37;
	public const int UnitInfo_units_ShowNumber = 38;
	public const int UnitInfo_units_Showtype = 39;
	/// <summary>
	/// Chapters_Chapters spans fifteen values, 0 through 14, with the front and backward chapter
	/// links next to each other at 2 and 3.
	/// </summary>
	public const int Chapters_Chapters_Id = 0;
	public const int Chapters_Chapters_Type = 1;
	public const int Chapters_Chapters_FrontChapterId = 2;
	public const int Chapters_Chapters_BackwardChapterId = 3;
	public const int Chapters_Chapters_OpenLevelId = 4;
	public const int Chapters_Chapters_StringId = 5;
	public const int Chapters_Chapters_Number = 6;
	public const int Chapters_Chapters_Icon = 7;
	public const int Chapters_Chapters_NameLabel = 8;
	public const int Chapters_Chapters_Description = 9;
	public const int Chapters_Chapters_Content = 10;
	public const int Chapters_Chapters_Bg = 11;
	public const int Chapters_Chapters_UIPrefab = 12;
	public const int Chapters_Chapters_Rewards = 13;
	public const int Chapters_Chapters_Sandid = 14;
	/// <summary>
	/// Chapters_battles spans forty-nine values, 0 through 48, the second largest group after
	/// Hero_PassiveSkill; with 49 slots, the last member HeroAdd is 48.
	/// </summary>
	public const int Chapters_battles_Id = 0;
	public const int Chapters_battles_ChapterId = 1;
	public const int Chapters_battles_FrontId = 2;
	public const int Chapters_battles_RequiredLevel = 3;
	public const int Chapters_battles_StringId = 4;
	public const int Chapters_battles_Scene = 5;
	public const int Chapters_battles_SceneData = 6;
	public const int Chapters_battles_NameLabel = 7;
	public const int Chapters_battles_DesLabel = 8;
	public const int Chapters_battles_EnemyId = 9;
	/// <summary>
	/// The three StarCondition members run 10, 11, 12, so condition k is 9 + k; for k = 2 that
	/// gives 11.
	/// </summary>
	public const int Chapters_battles_StarCondition1 = 10;
	public const int Chapters_battles_StarCondition2 = 11;
	public const int Chapters_battles_StarCondition3 = 12;
	/// <summary>
	/// The drop members come in first, normal and fast-through order from 13 to 17, with each Show
	/// variant one above its drop: FirstDropId 13 and FirstShowDropId 14, NormalDropId 15 and
	/// NormalShowDropId 16.
	/// </summary>
	public const int Chapters_battles_FirstDropId = 13;
	public const int Chapters_battles_FirstShowDropId = 14;
	public const int Chapters_battles_NormalDropId = 15;
	public const int Chapters_battles_NormalShowDropId = 16;
	public const int Chapters_battles_FastThroughDropId = 17;
	public const int Chapters_battles_SummonEnergy = 18;
	public const int Chapters_battles_SummonEnergyRecovery = 19;
	public const int Chapters_battles_SkillEnergy = 20;
	public const int Chapters_battles_BulletCoef = 21;
	public const int Chapters_battles_EnergyCoef = 22;
	public const int Chapters_battles_Time = 23;
	public const int Chapters_battles_Population = 24;
	public const int Chapters_battles_CameraX = 25;
	public const int Chapters_battles_CameraZ = 26;
	public const int Chapters_battles_TitleCameraAnimation = 27;
	public const int Chapters_battles_BGM = 28;
	public const int Chapters_battles_PreBattle = 29;
	public const int Chapters_battles_BeginText = 30;
	public const int Chapters_battles_EnergyCost = 31;
	public const int Chapters_battles_Icon = 32;
	public const int Chapters_battles_Unlock = 33;
	public const int Chapters_battles_fight = 34;
	public const int Chapters_battles_suppress = 35;
	public const int Chapters_battles_SweepDrop = 36;
	public const int Chapters_battles_notice = 37;
	public const int Chapters_battles_EnergyType = 38;
	public const int Chapters_battles_ActFight = 39;
	public const int Chapters_battles_RequiredBaseLevel = 40;
	public const int Chapters_battles_EliteParam = 41;
	public const int Chapters_battles_EliteNum = 42;
	public const int Chapters_battles_EliteDropHint = 43;
	public const int Chapters_battles_Type = 44;
	public const int Chapters_battles_Soilder = 45;
	public const int Chapters_battles_Formation = 46;
	public const int Chapters_battles_HeroID = 47;
	public const int Chapters_battles_HeroAdd = 48;
	/// <summary>
	/// Chapters_TeamSlot spans four values, 0 through 3.
	/// </summary>
	public const int Chapters_TeamSlot_Id = 0;
	public const int Chapters_TeamSlot_SlotType = 1;
	public const int Chapters_TeamSlot_Slot = 2;
	public const int Chapters_TeamSlot_UnlockBattle = 3;
	/// <summary>
	/// Chapters_SandWar spans eleven values, 0 through 10, with the front and next links at 2 and
	/// 3.
	/// </summary>
	public const int Chapters_SandWar_Id = 0;
	public const int Chapters_SandWar_Type = 1;
	public const int Chapters_SandWar_FrontSandId = 2;
	public const int Chapters_SandWar_NextSandId = 3;
	public const int Chapters_SandWar_HaveChapterId = 4;
	public const int Chapters_SandWar_Number = 5;
	public const int Chapters_SandWar_Icon = 6;
	public const int Chapters_SandWar_SandMap = 7;
	public const int Chapters_SandWar_Rewards = 8;
	public const int Chapters_SandWar_SandName = 9;
	public const int Chapters_SandWar_SandDesc = 10;
	/// <summary>
	/// Chapters_StarCondition spans six values, 0 through 5: Id, Type, two arguments and then Trace
	/// and Description.
	/// </summary>
	public const int Chapters_StarCondition_Id = 0;
	public const int Chapters_StarCondition_Type = 1;
	public const int Chapters_StarCondition_Arg1 = 2;
	public const int Chapters_StarCondition_Arg2 = 3;
	public const int Chapters_StarCondition_Trace = 4;
	public const int Chapters_StarCondition_Description = 5;
	/// <summary>
	/// UnitInfo_AIParamCfg spans three values, 0 through 2.
	/// </summary>
	public const int UnitInfo_AIParamCfg_ID = 0;
	public const int UnitInfo_AIParamCfg_AI_Types = 1;
	public const int UnitInfo_AIParamCfg_Param = 2;
	/// <summary>
	/// UnitInfo_weapon spans twenty-eight values, 0 through 27; the three shoot offsets run X, Y, Z
	/// at 4, 5, 6.
	/// </summary>
	public const int UnitInfo_weapon_ID = 0;
	public const int UnitInfo_weapon_name = 1;
	public const int UnitInfo_weapon_clip = 2;
	public const int UnitInfo_weapon_anti_def = 3;
	public const int UnitInfo_weapon_shoot_offset_X = 4;
	public const int UnitInfo_weapon_shoot_offset_Y = 5;
	public const int UnitInfo_weapon_shoot_offset_Z = 6;
	public const int UnitInfo_weapon_launch_percent = 7;
	public const int UnitInfo_weapon_bullet_prefab = 8;
	public const int UnitInfo_weapon_shoot_model = 9;
	/// <summary>
	/// CD, reload, range and max_range run 10 through 13, and the bullet members follow at 14
	/// through 17.
	/// </summary>
	public const int UnitInfo_weapon_CD = 10;
	public const int UnitInfo_weapon_reload = 11;
	public const int UnitInfo_weapon_range = 12;
	public const int UnitInfo_weapon_max_range = 13;
	public const int UnitInfo_weapon_bullet_speed = 14;
	public const int UnitInfo_weapon_bullet_radius = 15;
	public const int UnitInfo_weapon_bullet_type = 16;
	public const int UnitInfo_weapon_bullet_hight = 17;
	public const int UnitInfo_weapon_hit_range = 18;
	public const int UnitInfo_weapon_hit_rate = 19;
	public const int UnitInfo_weapon_miss_range = 20;
	public const int UnitInfo_weapon_effect = 21;
	public const int UnitInfo_weapon_damage = 22;
	public const int UnitInfo_weapon_damage_type = 23;
	public const int UnitInfo_weapon_show_type = 24;
	public const int UnitInfo_weapon_explode_Id = 25;
	public const int UnitInfo_weapon_first_attack = 26;
	public const int UnitInfo_weapon_buff_Id = 27;
	/// <summary>
	/// UnitInfo_damagecoeffient spans three values, 0 through 2; the group name and its first
	/// member id are used as written.
	/// </summary>
	public const int UnitInfo_damagecoeffient_id = 0;
	public const int UnitInfo_damagecoeffient_Dam_Amr = 1;
	public const int UnitInfo_damagecoeffient_damage_coef = 2;
	/// <summary>
	/// UnitInfo_construction spans eleven values, 0 through 10.
	/// </summary>
	public const int UnitInfo_construction_ID = 0;
	public const int UnitInfo_construction_name = 1;
	public const int UnitInfo_construction_battle_ID = 2;
	public const int UnitInfo_construction_type = 3;
	public const int UnitInfo_construction_HP = 4;
	public const int UnitInfo_construction_def = 5;
	public const int UnitInfo_construction_armor_type = 6;
	public const int UnitInfo_construction_AI = 7;
	public const int UnitInfo_construction_level = 8;
	public const int UnitInfo_construction_bouns = 9;
	public const int UnitInfo_construction_prefab = 10;
	/// <summary>
	/// UnitInfo_defence spans twenty-seven values, 0 through 26; members that share a name with
	/// UnitInfo_units sit at other numbers, for example HP is 6 here but 9 there.
	/// </summary>
	public const int UnitInfo_defence_ID = 0;
	public const int UnitInfo_defence_name = 1;
	public const int UnitInfo_defence_NameLabel = 2;
	public const int UnitInfo_defence_battle_ID = 3;
	public const int UnitInfo_defence_type = 4;
	public const int UnitInfo_defence_vision_blind = 5;
	public const int UnitInfo_defence_HP = 6;
	public const int UnitInfo_defence_def = 7;
	public const int UnitInfo_defence_armor_type = 8;
	public const int UnitInfo_defence_AI = 9;
	public const int UnitInfo_defence_s_skill = 10;
	public const int UnitInfo_defence_solt_number = 11;
	public const int UnitInfo_defence_solt_contect = 12;
	public const int UnitInfo_defence_weapon1_coef = 13;
	public const int UnitInfo_defence_attack_angle = 14;
	public const int UnitInfo_defence_vision = 15;
	public const int UnitInfo_defence_height = 16;
	public const int UnitInfo_defence_BuffId = 17;
	public const int UnitInfo_defence_HpPath = 18;
	public const int UnitInfo_defence_HpSize = 19;
	public const int UnitInfo_defence_prefab = 20;
	public const int UnitInfo_defence_drop_ID = 21;
	public const int UnitInfo_defence_level_tag = 22;
	public const int UnitInfo_defence_born_time = 23;
	public const int UnitInfo_defence_attackweight = 24;
	public const int UnitInfo_defence_EliteParam = 25;
	public const int UnitInfo_defence_Elite_ID = 26;
	/// <summary>
	/// Production_Production spans eight values, 0 through 7.
	/// </summary>
	public const int Production_Production_Id = 0;
	public const int Production_Production_ProductionId = 1;
	public const int Production_Production_Wave = 2;
	public const int Production_Production_NatureTime = 3;
	public const int Production_Production_LoopTime = 4;
	public const int Production_Production_UnitId = 5;
	public const int Production_Production_UnitNumber = 6;
	public const int Production_Production_interval = 7;
	/// <summary>
	/// Skill_GodSkill spans twenty-two values, 0 through 21; the three description members run 4,
	/// 5, 6 just before delay at 7.
	/// </summary>
	public const int Skill_GodSkill_ID = 0;
	public const int Skill_GodSkill_SkillId = 1;
	public const int Skill_GodSkill_level = 2;
	public const int Skill_GodSkill_Name = 3;
	public const int Skill_GodSkill_Description = 4;
	public const int Skill_GodSkill_LongDescription = 5;
	public const int Skill_GodSkill_LevelDescription = 6;
	public const int Skill_GodSkill_delay = 7;
	public const int Skill_GodSkill_GrowValue = 8;
	public const int Skill_GodSkill_Cost = 9;
	public const int Skill_GodSkill_CostIncrease = 10;
	public const int Skill_GodSkill_IconId = 11;
	public const int Skill_GodSkill_ExplodeId = 12;
	public const int Skill_GodSkill_radius = 13;
	public const int Skill_GodSkill_Duration = 14;
	public const int Skill_GodSkill_Prefab = 15;
	public const int Skill_GodSkill_CoolDown = 16;
	public const int Skill_GodSkill_weapon1_coef = 17;
	public const int Skill_GodSkill_anti_def = 18;
	public const int Skill_GodSkill_type = 19;
	public const int Skill_GodSkill_maskType = 20;
	public const int Skill_GodSkill_showtype = 21;
	/// <summary>
	/// UnitInfo_explode spans fifteen values, 0 through 14; the three timing members TimeInterval,
	/// TotalTime and DelayTime run 10 through 12.
	/// </summary>
	public const int UnitInfo_explode_ID = 0;
	public const int UnitInfo_explode_FriendDamage = 1;
	public const int UnitInfo_explode_EffectType = 2;
	public const int UnitInfo_explode_damage = 3;
	public const int UnitInfo_explode_damage_type = 4;
	public const int UnitInfo_explode_show_type = 5;
	public const int UnitInfo_explode_DamageRradius = 6;
	public const int UnitInfo_explode_Debuff = 7;
	public const int UnitInfo_explode_AreaAura = 8;
	public const int UnitInfo_explode_ExplodePrefab = 9;
	public const int UnitInfo_explode_TimeInterval = 10;
	public const int UnitInfo_explode_TotalTime = 11;
	public const int UnitInfo_explode_DelayTime = 12;
	public const int UnitInfo_explode_SpecialType = 13;
	public const int UnitInfo_explode_SpecialParam = 14;
	/// <summary>
	/// Global_global spans four values, 0 through 3.
	/// </summary>
	public const int Global_global_ID = 0;
	public const int Global_global_Value = 1;
	public const int Global_global_ValueType = 2;
	public const int Global_global_Name = 3;
	/// <summary>
	/// Global_staminaprice spans three values, 0 through 2, with price and price2 adjacent.
	/// </summary>
	public const int Global_staminaprice_ID = 0;
	public const int Global_staminaprice_price = 1;
	public const int Global_staminaprice_price2 = 2;
	/// <summary>
	/// Skill_Buff spans nine values, 0 through 8.
	/// </summary>
	public const int Skill_Buff_ID = 0;
	public const int Skill_Buff_BuffType = 1;
	public const int Skill_Buff_Duration = 2;
	public const int Skill_Buff_Frequency = 3;
	public const int Skill_Buff_SuperimposedMode = 4;
	public const int Skill_Buff_ModifyParams = 5;
	public const int Skill_Buff_MaxPlurality = 6;
	public const int Skill_Buff_PrefabName = 7;
	public const int Skill_Buff_LevelFuncParam = 8;
	/// <summary>
	/// Item_Item spans twenty-eight values, 0 through 27; param1 to param3 run 13 to 15, so param k
	/// is 12 + k.
	/// </summary>
	public const int Item_Item_ID = 0;
	public const int Item_Item_name = 1;
	public const int Item_Item_sname = 2;
	public const int Item_Item_type = 3;
	public const int Item_Item_subtype = 4;
	public const int Item_Item_quality = 5;
	public const int Item_Item_itemlevel = 6;
	public const int Item_Item_level = 7;
	public const int Item_Item_description = 8;
	public const int Item_Item_icon = 9;
	public const int Item_Item_pilesize = 10;
	public const int Item_Item_price = 11;
	public const int Item_Item_canuse = 12;
	public const int Item_Item_param1 = 13;
	public const int Item_Item_param2 = 14;
	public const int Item_Item_param3 = 15;
	public const int Item_Item_gather = 16;
	public const int Item_Item_gather2 = 17;
	public const int Item_Item_itemsize = 18;
	public const int Item_Item_itemuse = 19;
	public const int Item_Item_shownum = 20;
	public const int Item_Item_quickUse = 21;
	public const int Item_Item_showSum = 22;
	public const int Item_Item_statisticsType = 23;
	public const int Item_Item_statisticsNum = 24;
	public const int Item_Item_showtypename = 25;
	public const int Item_Item_showtypedes = 26;
	public const int Item_Item_addCreateMonster = 27;
	/// <summary>
	/// Item_SLGBuff spans eighteen values, 0 through 17.
	/// </summary>
	public const int Item_SLGBuff_ID = 0;
	public const int Item_SLGBuff_BuffType = 1;
	public const int Item_SLGBuff_Duration = 2;
	public const int Item_SLGBuff_Frequency = 3;
	public const int Item_SLGBuff_OverlayMode = 4;
	public const int Item_SLGBuff_OverlayMax = 5;
	public const int Item_SLGBuff_Effect = 6;
	public const int Item_SLGBuff_Icon = 7;
	public const int Item_SLGBuff_description = 8;
	public const int Item_SLGBuff_description01 = 9;
	public const int Item_SLGBuff_showtype = 10;
	public const int Item_SLGBuff_buffcategory = 11;
	public const int Item_SLGBuff_BuffTitle = 12;
	public const int Item_SLGBuff_itemid = 13;
	/// <summary>
	/// Item_SLGBuff_ ends in a bare underscore yet still holds slot 14; removing it would move
	/// Icon01, showtypename and showtypedes from 15, 16, 17 down to 14, 15, 16.
	/// </summary>
	public const int Item_SLGBuff_ = 14;
	public const int Item_SLGBuff_Icon01 = 15;
	public const int Item_SLGBuff_showtypename = 16;
	public const int Item_SLGBuff_showtypedes = 17;
	/// <summary>
	/// Item_Bufflist spans eight values, 0 through 7.
	/// </summary>
	public const int Item_Bufflist_ID = 0;
	public const int Item_Bufflist_Show = 1;
	public const int Item_Bufflist_BuffTitle = 2;
	public const int Item_Bufflist_BuffDescription = 3;
	public const int Item_Bufflist_Content = 4;
	public const int Item_Bufflist_ExchangeId = 5;
	public const int Item_Bufflist_icon = 6;
	public const int Item_Bufflist_Activation = 7;
	/// <summary>
	/// Item_Equip spans thirty-two values, 0 through 31.
	/// </summary>
	public const int Item_Equip_ID = 0;
	public const int Item_Equip_EquipType = 1;
	public const int Item_Equip_EquipSerialnum = 2;
	public const int Item_Equip_NeedMaterial = 3;
	public const int Item_Equip_NeedEquip = 4;
	public const int Item_Equip_Time = 5;
	/// <summary>
	/// Six blocks of four follow, each AdditionArmy, AdditionAttr, Value, Global; block k starts at
	/// 6 + 4(k - 1), so block 3 starts at 14 and block 6 at 26, ending at Global6 = 29 before Fight
	/// at 30.
	/// </summary>
	public const int Item_Equip_AdditionArmy1 = 6;
	public const int Item_Equip_AdditionAttr1 = 7;
	public const int Item_Equip_Value1 = 8;
	public const int Item_Equip_Global1 = 9;
	public const int Item_Equip_AdditionArmy2 = 10;
	public const int Item_Equip_AdditionAttr2 = 11;
	public const int Item_Equip_Value2 = 12;
	public const int Item_Equip_Global2 = 13;
	public const int Item_Equip_AdditionArmy3 = 14;
	public const int Item_Equip_AdditionAttr3 = 15;
	public const int Item_Equip_Value3 = 16;
	public const int Item_Equip_Global3 = 17;
	public const int Item_Equip_AdditionArmy4 = 18;
	public const int Item_Equip_AdditionAttr4 = 19;
	public const int Item_Equip_Value4 = 20;
	public const int Item_Equip_Global4 = 21;
	public const int Item_Equip_AdditionArmy5 = 22;
	public const int Item_Equip_AdditionAttr5 = 23;
	public const int Item_Equip_Value5 = 24;
	public const int Item_Equip_Global5 = 25;
	public const int Item_Equip_AdditionArmy6 = 26;
	public const int Item_Equip_AdditionAttr6 = 27;
	public const int Item_Equip_Value6 = 28;
	public const int Item_Equip_Global6 = 29;
	public const int Item_Equip_Fight = 30;
	public const int Item_Equip_Recycling = 31;
	/// <summary>
	/// Item_Material spans three values, 0 through 2.
	/// </summary>
	public const int Item_Material_ID = 0;
	public const int Item_Material_Item = 1;
	public const int Item_Material_Num = 2;
	/// <summary>
	/// Item_EquipText spans four values, 0 through 3.
	/// </summary>
	public const int Item_EquipText_ID = 0;
	public const int Item_EquipText_AdditionArmy = 1;
	public const int Item_EquipText_AdditionAttr = 2;
	public const int Item_EquipText_UnlockedText = 3;
	/// <summary>
	/// Audios_audio_units spans twelve values, 0 through 11, with die01 and die02 adjacent at 5 and
	/// 6.
	/// </summary>
	public const int Audios_audio_units_ID = 0;
	public const int Audios_audio_units_idle = 1;
	public const int Audios_audio_units_run = 2;
	public const int Audios_audio_units_attack_loop = 3;
	public const int Audios_audio_units_standby = 4;
	public const int Audios_audio_units_die01 = 5;
	public const int Audios_audio_units_die02 = 6;
	public const int Audios_audio_units_reload = 7;
	public const int Audios_audio_units_hurt = 8;
	public const int Audios_audio_units_stun = 9;
	public const int Audios_audio_units_born = 10;
	public const int Audios_audio_units_collection = 11;
	/// <summary>
	/// Building_Building spans thirty-nine values, 0 through 38.
	/// </summary>
	public const int Building_Building_ID = 0;
	public const int Building_Building_name = 1;
	public const int Building_Building_LogicType = 2;
	public const int Building_Building_ShowType = 3;
	public const int Building_Building_description = 4;
	public const int Building_Building_Upgradable = 5;
	public const int Building_Building_Demolish = 6;
	public const int Building_Building_NeedLand = 7;
	public const int Building_Building_icon = 8;
	public const int Building_Building_Gather = 9;
	public const int Building_Building_BuildAmount = 10;
	public const int Building_Building_NeedPlayerLevel = 11;
	public const int Building_Building_UnlockCondition = 12;
	public const int Building_Building_Land = 13;
	public const int Building_Building_BtnIcon = 14;
	public const int Building_Building_LevelMax = 15;
	public const int Building_Building_offsetTop = 16;
	public const int Building_Building_offsetLevel = 17;
	public const int Building_Building_offsetBubble = 18;
	public const int Building_Building_bubbleIcon = 19;
	public const int Building_Building_offsetbottom = 20;
	public const int Building_Building_appointname = 21;
	public const int Building_Building_appointicon = 22;
	public const int Building_Building_appointorder = 23;
	public const int Building_Building_appointtype = 24;
	public const int Building_Building_appointUnlock = 25;
	/// <summary>
	/// Three triples of ArmyType, AttrType, Value follow; triple k starts at 26 + 3(k - 1), so
	/// triple 2 begins at 29 and triple 3 at 32, ending at Value3 = 34.
	/// </summary>
	public const int Building_Building_ArmyType1 = 26;
	public const int Building_Building_AttrType1 = 27;
	public const int Building_Building_Value1 = 28;
	public const int Building_Building_ArmyType2 = 29;
	public const int Building_Building_AttrType2 = 30;
	public const int Building_Building_Value2 = 31;
	public const int Building_Building_ArmyType3 = 32;
	public const int Building_Building_AttrType3 = 33;
	public const int Building_Building_Value3 = 34;
	public const int Building_Building_AttrText = 35;
	public const int Building_Building_appointtext = 36;
	public const int Building_Building_appointAttr = 37;
	public const int Building_Building_DemolishGold = 38;
	/// <summary>
	/// Building_Warehouse spans eight values, 0 through 7. It opens with Id, LabId, BuildLevel,
	/// AddPower at 0 to 3, the same four-member start used by Clinic, Wall, CallUp, ParadeGround,
	/// Radar, Armoury, Laboratory, TradingPost, Embassy, WarHall and Jail.
	/// </summary>
	public const int Building_Warehouse_Id = 0;
	public const int Building_Warehouse_LabId = 1;
	public const int Building_Warehouse_BuildLevel = 2;
	public const int Building_Warehouse_AddPower = 3;
	/// <summary>
	/// The four PV members follow the shared start at 4 through 7.
	/// </summary>
	public const int Building_Warehouse_PV_Food = 4;
	public const int Building_Warehouse_PV_Iron = 5;
	public const int Building_Warehouse_PV_Oil = 6;
	public const int Building_Warehouse_PV_Electric = 7;
	/// <summary>
	/// Building_Clinic spans five values, 0 through 4, with Hurt the only member past the shared
	/// start.
	/// </summary>
	public const int Building_Clinic_Id = 0;
	public const int Building_Clinic_LabId = 1;
	public const int Building_Clinic_BuildLevel = 2;
	public const int Building_Clinic_AddPower = 3;
	public const int Building_Clinic_Hurt = 4;
	/// <summary>
	/// Building_Wall spans seven values, 0 through 6.
	/// </summary>
	public const int Building_Wall_Id = 0;
	public const int Building_Wall_LabId = 1;
	public const int Building_Wall_BuildLevel = 2;
	public const int Building_Wall_AddPower = 3;
	public const int Building_Wall_MaxDefenceNumber = 4;
	public const int Building_Wall_WallDefence = 5;
	public const int Building_Wall_RepairValue = 6;
	/// <summary>
	/// Building_BuildingUpdate spans sixteen values, 0 through 15; slot 1 is BuildId, not the LabId
	/// that several other Building groups use at 1.
	/// </summary>
	public const int Building_BuildingUpdate_Id = 0;
	public const int Building_BuildingUpdate_BuildId = 1;
	public const int Building_BuildingUpdate_BuildLevel = 2;
	public const int Building_BuildingUpdate_NeedPlayerLevel = 3;
	public const int Building_BuildingUpdate_UnlockCondition = 4;
	public const int Building_BuildingUpdate_NeedItem = 5;
	public const int Building_BuildingUpdate_WorkerCD = 6;
	public const int Building_BuildingUpdate_RewardItem = 7;
	public const int Building_BuildingUpdate_DemolishTime = 8;
	public const int Building_BuildingUpdate_Prefabe = 9;
	public const int Building_BuildingUpdate_UpgradePrefab = 10;
	public const int Building_BuildingUpdate_Desc = 11;
	public const int Building_BuildingUpdate_ArmyType = 12;
	public const int Building_BuildingUpdate_AttrType = 13;
	public const int Building_BuildingUpdate_Value = 14;
	public const int Building_BuildingUpdate_AddPower = 15;
	/// <summary>
	/// Building_LandList spans six values, 0 through 5.
	/// </summary>
	public const int Building_LandList_Id = 0;
	public const int Building_LandList_NeedPlayerLevel = 1;
	public const int Building_LandList_UnlockCondition = 2;
	public const int Building_LandList_NeedItem = 3;
	public const int Building_LandList_Lands = 4;
	public const int Building_LandList_TreePrefab = 5;
	/// <summary>
	/// Building_Core spans sixteen values, 0 through 15, and opens with Id, BuildId, BuildLevel,
	/// AddPower.
	/// </summary>
	public const int Building_Core_Id = 0;
	public const int Building_Core_BuildId = 1;
	public const int Building_Core_BuildLevel = 2;
	public const int Building_Core_AddPower = 3;
	public const int Building_Core_AccelerateMarch = 4;
	public const int Building_Core_UnlockInfo = 5;
	/// <summary>
	/// Building_Core_ has only a trailing underscore but still fills 6, which keeps ResShowNumber1
	/// to ResShowNumber4 at 7 through 10, so ResShowNumber k is 6 + k.
	/// </summary>
	public const int Building_Core_ = 6;
	public const int Building_Core_ResShowNumber1 = 7;
	public const int Building_Core_ResShowNumber2 = 8;
	public const int Building_Core_ResShowNumber3 = 9;
	public const int Building_Core_ResShowNumber4 = 10;
	public const int Building_Core_ArmyNumber = 11;
	public const int Building_Core_Picture = 12;
	public const int Building_Core_ConsulPicture = 13;
	public const int Building_Core_HelpTime = 14;
	public const int Building_Core_AttackValue = 15;
	/// <summary>
	/// Building_CallUp spans six values, 0 through 5.
	/// </summary>
	public const int Building_CallUp_Id = 0;
	public const int Building_CallUp_LabId = 1;
	public const int Building_CallUp_BuildLevel = 2;
	public const int Building_CallUp_AddPower = 3;
	public const int Building_CallUp_TrainNumber = 4;
	public const int Building_CallUp_TrainSpeed = 5;
	/// <summary>
	/// Building_ParadeGround spans six values, 0 through 5.
	/// </summary>
	public const int Building_ParadeGround_Id = 0;
	public const int Building_ParadeGround_LabId = 1;
	public const int Building_ParadeGround_BuildLevel = 2;
	public const int Building_ParadeGround_AddPower = 3;
	public const int Building_ParadeGround_ArmyLimit = 4;
	public const int Building_ParadeGround_ArmyLimitall = 5;
	/// <summary>
	/// Building_Radar spans fifteen values, 0 through 14; the min and max pairs for total army and
	/// army detail run 8, 9 and 10, 11.
	/// </summary>
	public const int Building_Radar_Id = 0;
	public const int Building_Radar_LabId = 1;
	public const int Building_Radar_BuildLevel = 2;
	public const int Building_Radar_AddPower = 3;
	public const int Building_Radar_Effect = 4;
	public const int Building_Radar_Time = 5;
	public const int Building_Radar_FormationNumber = 6;
	public const int Building_Radar_SoliderShow = 7;
	public const int Building_Radar_TotalArmymin = 8;
	public const int Building_Radar_TotalArmymax = 9;
	public const int Building_Radar_ArmyDetailmin = 10;
	public const int Building_Radar_ArmyDetailmax = 11;
	public const int Building_Radar_HeroNumber = 12;
	public const int Building_Radar_Commander = 13;
	public const int Building_Radar_AttackDecrease = 14;
	/// <summary>
	/// Building_Armoury spans seven values, 0 through 6.
	/// </summary>
	public const int Building_Armoury_Id = 0;
	public const int Building_Armoury_LabId = 1;
	public const int Building_Armoury_BuildLevel = 2;
	public const int Building_Armoury_AddPower = 3;
	public const int Building_Armoury_SpeedUp = 4;
	public const int Building_Armoury_JewelryPos = 5;
	public const int Building_Armoury_Text = 6;
	/// <summary>
	/// Building_JailInfo spans six values, 0 through 5, with the lower and upper player level
	/// bounds at 1 and 2.
	/// </summary>
	public const int Building_JailInfo_Id = 0;
	public const int Building_JailInfo_PlayerlvlLower = 1;
	public const int Building_JailInfo_PlayerlvlUpper = 2;
	public const int Building_JailInfo_zone1cvalue = 3;
	public const int Building_JailInfo_RansomCoef = 4;
	public const int Building_JailInfo_OfferCoef = 5;
	/// <summary>
	/// Guide_Info spans nineteen values, 0 through 18, and its last member Guide_Info_ has an empty
	/// suffix but still counts at 18.
	/// </summary>
	public const int Guide_Info_id = 0;
	public const int Guide_Info_guide_type = 1;
	public const int Guide_Info_guide_step = 2;
	public const int Guide_Info_response_type = 3;
	public const int Guide_Info_respon_param = 4;
	public const int Guide_Info_start = 5;
	public const int Guide_Info_start_param = 6;
	public const int Guide_Info_update = 7;
	public const int Guide_Info_update_during = 8;
	public const int Guide_Info_update_obj = 9;
	public const int Guide_Info_ui_prefab = 10;
	public const int Guide_Info_display = 11;
	public const int Guide_Info_pause = 12;
	public const int Guide_Info_save = 13;
	public const int Guide_Info_text = 14;
	public const int Guide_Info_param_str = 15;
	public const int Guide_Info_Fade_InOut = 16;
	public const int Guide_Info_chapter = 17;
	public const int Guide_Info_ = 18;
	/// <summary>
	/// Guide_IngameUi spans five values, 0 through 4.
	/// </summary>
	public const int Guide_IngameUi_id = 0;
	public const int Guide_IngameUi_buttom_type = 1;
	public const int Guide_IngameUi_select_index = 2;
	public const int Guide_IngameUi_battle_id = 3;
	public const int Guide_IngameUi_guide_id = 4;
	/// <summary>
	/// Audios_audio_count spans four values, 0 through 3.
	/// </summary>
	public const int Audios_audio_count_ID = 0;
	public const int Audios_audio_count_file = 1;
	public const int Audios_audio_count_active_count = 2;
	public const int Audios_audio_count_volume = 3;
	/// <summary>
	/// Building_Resouce spans eight values, 0 through 7, and uses AddFight at 3 where most Building
	/// groups put AddPower.
	/// </summary>
	public const int Building_Resouce_ID = 0;
	public const int Building_Resouce_BuildId = 1;
	public const int Building_Resouce_BuildLevel = 2;
	public const int Building_Resouce_AddFight = 3;
	public const int Building_Resouce_Yield = 4;
	public const int Building_Resouce_Capacity = 5;
	public const int Building_Resouce_AccelItem = 6;
	public const int Building_Resouce_Info = 7;
	/// <summary>
	/// Building_Review spans seven values, 0 through 6.
	/// </summary>
	public const int Building_Review_Id = 0;
	public const int Building_Review_Type = 1;
	public const int Building_Review_text = 2;
	public const int Building_Review_ValueFuc = 3;
	public const int Building_Review_CommanderFuc = 4;
	public const int Building_Review_Percent = 5;
	public const int Building_Review_OtherInfo = 6;
	/// <summary>
	/// Gm_Gm spans six values, 0 through 5, with parentId at 1.
	/// </summary>
	public const int Gm_Gm_Id = 0;
	public const int Gm_Gm_parentId = 1;
	public const int Gm_Gm_name = 2;
	public const int Gm_Gm_localExecute = 3;
	public const int Gm_Gm_description = 4;
	public const int Gm_Gm_command = 5;
	/// <summary>
	/// Soldier_soldier spans forty-four values, 0 through 43; ID and soldierId are separate members
	/// at 0 and 1.
	/// </summary>
	public const int Soldier_soldier_ID = 0;
	public const int Soldier_soldier_soldierId = 1;
	public const int Soldier_soldier_unitId = 2;
	public const int Soldier_soldier_grade = 3;
	public const int Soldier_soldier_barrack = 4;
	public const int Soldier_soldier_barrackLevel = 5;
	public const int Soldier_soldier_SoldierIcon = 6;
	public const int Soldier_soldier_TabName = 7;
	public const int Soldier_soldier_SoldierName = 8;
	public const int Soldier_soldier_SoldierDes = 9;
	public const int Soldier_soldier_SoldierTab = 10;
	public const int Soldier_soldier_science = 11;
	public const int Soldier_soldier_scienceLevel = 12;
	public const int Soldier_soldier_unlockPlayerLevel = 13;
	public const int Soldier_soldier_needItem = 14;
	public const int Soldier_soldier_trainTime = 15;
	public const int Soldier_soldier_trainCost = 16;
	public const int Soldier_soldier_teamCount = 17;
	/// <summary>
	/// The attack, hp and defend members run 20 through 22, while separate Defence and Speed
	/// members appear later at 30 and 31, so near-identical names here are different slots.
	/// </summary>
	public const int Soldier_soldier_food = 18;
	public const int Soldier_soldier_weight = 19;
	public const int Soldier_soldier_attack = 20;
	public const int Soldier_soldier_hp = 21;
	public const int Soldier_soldier_defend = 22;
	public const int Soldier_soldier_penetration = 23;
	public const int Soldier_soldier_AttackSpeed = 24;
	public const int Soldier_soldier_dissolveCost = 25;
	public const int Soldier_soldier_features = 26;
	public const int Soldier_soldier_BattleId = 27;
	public const int Soldier_soldier_CureCost = 28;
	public const int Soldier_soldier_CureTime = 29;
	public const int Soldier_soldier_Defence = 30;
	public const int Soldier_soldier_Speed = 31;
	public const int Soldier_soldier_Fight = 32;
	/// <summary>
	/// CoefATK and CoefHP sit at 33 and 34, but CoefDef is the final member at 43 rather than next
	/// to them.
	/// </summary>
	public const int Soldier_soldier_CoefATK = 33;
	public const int Soldier_soldier_CoefHP = 34;
	public const int Soldier_soldier_Exp = 35;
	public const int Soldier_soldier_FakeArmor = 36;
	public const int Soldier_soldier_armyFormation = 37;
	public const int Soldier_soldier_BarrackAdd = 38;
	public const int Soldier_soldier_ArmyType = 39;
	public const int Soldier_soldier_Restrain = 40;
	public const int Soldier_soldier_Restrained = 41;
	public const int Soldier_soldier_Popup = 42;
	public const int Soldier_soldier_CoefDef = 43;
	/// <summary>
	/// Global_speedupprice spans five values, 0 through 4, the same layout as Global_Resourceprice:
	/// ID, Type, Min, Max, Price.
	/// </summary>
	public const int Global_speedupprice_ID = 0;
	public const int Global_speedupprice_Type = 1;
	public const int Global_speedupprice_Min = 2;
	public const int Global_speedupprice_Max = 3;
	public const int Global_speedupprice_Price = 4;
	/// <summary>
	/// Building_Barrack spans seven values, 0 through 6.
	/// </summary>
	public const int Building_Barrack_Id = 0;
	public const int Building_Barrack_BuildId = 1;
	public const int Building_Barrack_BuildLevel = 2;
	public const int Building_Barrack_BattlePoint = 3;
	public const int Building_Barrack_MaxNum = 4;
	public const int Building_Barrack_Info = 5;
	public const int Building_Barrack_Value = 6;
	/// <summary>
	/// Exp_PlayerExp spans nine values, 0 through 8.
	/// </summary>
	public const int Exp_PlayerExp_ID = 0;
	public const int Exp_PlayerExp_PlayerExp = 1;
	public const int Exp_PlayerExp_Energy = 2;
	public const int Exp_PlayerExp_EnergyMax = 3;
	public const int Exp_PlayerExp_HeroMaxLevel = 4;
	public const int Exp_PlayerExp_TalentPoint = 5;
	public const int Exp_PlayerExp_TotalTalentPoint = 6;
	public const int Exp_PlayerExp_CommanderFight = 7;
	public const int Exp_PlayerExp_Mpoint = 8;
	/// <summary>
	/// Exp_Commander spans eight values, 0 through 7.
	/// </summary>
	public const int Exp_Commander_ID = 0;
	public const int Exp_Commander_NeedPlayerLvl = 1;
	public const int Exp_Commander_SoldierNum = 2;
	public const int Exp_Commander_CommanderPkvalue = 3;
	public const int Exp_Commander_LevelupRate = 4;
	public const int Exp_Commander_ItemConsume = 5;
	public const int Exp_Commander_GoldConsume = 6;
	public const int Exp_Commander_GoldAddRate = 7;
	/// <summary>
	/// Hero_Hero spans forty-two values, 0 through 41.
	/// </summary>
	public const int Hero_Hero_Id = 0;
	public const int Hero_Hero_Quality = 1;
	public const int Hero_Hero_ExpCard = 2;
	public const int Hero_Hero_AutoDevour = 3;
	public const int Hero_Hero_NameLabel = 4;
	public const int Hero_Hero_sname = 5;
	public const int Hero_Hero_Biography = 6;
	public const int Hero_Hero_BioUrl = 7;
	public const int Hero_Hero_Description = 8;
	public const int Hero_Hero_SkillId = 9;
	public const int Hero_Hero_Picture = 10;
	public const int Hero_Hero_Icon = 11;
	/// <summary>
	/// Five AdditionArmy and AdditionAttr pairs run 12 through 21; pair k starts at 12 + 2(k - 1),
	/// so pair 4 is 18 and 19.
	/// </summary>
	public const int Hero_Hero_AdditionArmy1 = 12;
	public const int Hero_Hero_AdditionAttr1 = 13;
	public const int Hero_Hero_AdditionArmy2 = 14;
	public const int Hero_Hero_AdditionAttr2 = 15;
	public const int Hero_Hero_AdditionArmy3 = 16;
	public const int Hero_Hero_AdditionAttr3 = 17;
	public const int Hero_Hero_AdditionArmy4 = 18;
	public const int Hero_Hero_AdditionAttr4 = 19;
	public const int Hero_Hero_AdditionArmy5 = 20;
	public const int Hero_Hero_AdditionAttr5 = 21;
	public const int Hero_Hero_Badge = 22;
	public const int Hero_Hero_StarLevel = 23;
	public const int Hero_Hero_Piece = 24;
	public const int Hero_Hero_DevourExp = 25;
	public const int Hero_Hero_born = 26;
	public const int Hero_Hero_death = 27;
	public const int Hero_Hero_allegiance = 28;
	public const int Hero_Hero_rank = 29;
	public const int Hero_Hero_battles = 30;
	public const int Hero_Hero_passiveskill = 31;
	public const int Hero_Hero_showpassiveskill = 32;
	public const int Hero_Hero_chipID = 33;
	public const int Hero_Hero_chipnum = 34;
	public const int Hero_Hero_IsShow = 35;
	public const int Hero_Hero_SLGSkillId = 36;
	public const int Hero_Hero_HeroGrowth = 37;
	public const int Hero_Hero_HeroTitle = 38;
	public const int Hero_Hero_HeroTitleName = 39;
	public const int Hero_Hero_HeroTitleDes = 40;
	public const int Hero_Hero_ResolveNum = 41;
	/// <summary>
	/// Hero_HeroExp spans four values, 0 through 3.
	/// </summary>
	public const int Hero_HeroExp_Id = 0;
	public const int Hero_HeroExp_exp = 1;
	public const int Hero_HeroExp_levelExp = 2;
	public const int Hero_HeroExp_expOld = 3;
	/// <summary>
	/// Hero_HeroStarUp spans fourteen values, 0 through 13.
	/// </summary>
	public const int Hero_HeroStarUp_Id = 0;
	public const int Hero_HeroStarUp_heroId = 1;
	public const int Hero_HeroStarUp_star = 2;
	public const int Hero_HeroStarUp_grade = 3;
	/// <summary>
	/// Five DefaultValue and GrowValue pairs follow; DefaultValue k is 4 + 2(k - 1) and GrowValue k
	/// one above it, so pair 3 is 8 and 9.
	/// </summary>
	public const int Hero_HeroStarUp_DefaultValue1 = 4;
	public const int Hero_HeroStarUp_GrowValue1 = 5;
	public const int Hero_HeroStarUp_DefaultValue2 = 6;
	public const int Hero_HeroStarUp_GrowValue2 = 7;
	public const int Hero_HeroStarUp_DefaultValue3 = 8;
	public const int Hero_HeroStarUp_GrowValue3 = 9;
	public const int Hero_HeroStarUp_DefaultValue4 = 10;
	public const int Hero_HeroStarUp_GrowValue4 = 11;
	public const int Hero_HeroStarUp_DefaultValue5 = 12;
	public const int Hero_HeroStarUp_GrowValue5 = 13;
	/// <summary>
	/// Hero_HeroGradeUp spans eleven values, 0 through 10; Value1 to Value5 run 3 to 7, so Value k
	/// is 2 + k.
	/// </summary>
	public const int Hero_HeroGradeUp_Id = 0;
	public const int Hero_HeroGradeUp_heroId = 1;
	public const int Hero_HeroGradeUp_grade = 2;
	public const int Hero_HeroGradeUp_Value1 = 3;
	public const int Hero_HeroGradeUp_Value2 = 4;
	public const int Hero_HeroGradeUp_Value3 = 5;
	public const int Hero_HeroGradeUp_Value4 = 6;
	public const int Hero_HeroGradeUp_Value5 = 7;
	public const int Hero_HeroGradeUp_BadgeGrade = 8;
	public const int Hero_HeroGradeUp_unlockLevel = 9;
	public const int Hero_HeroGradeUp_needItem = 10;
	/// <summary>
	/// Hero_Badge spans twenty-three values, 0 through 22, with BadgeID at 1 separate from Id at 0.
	/// </summary>
	public const int Hero_Badge_Id = 0;
	public const int Hero_Badge_BadgeID = 1;
	public const int Hero_Badge_name = 2;
	public const int Hero_Badge_icon = 3;
	public const int Hero_Badge_quality = 4;
	public const int Hero_Badge_unlockLevel = 5;
	public const int Hero_Badge_armyType = 6;
	public const int Hero_Badge_attrType = 7;
	public const int Hero_Badge_value = 8;
	public const int Hero_Badge_armyMax = 9;
	/// <summary>
	/// Six ItemId and ItemCount pairs run 10 through 21; ItemId k is 10 + 2(k - 1), so ItemId5 is
	/// 18 and ItemCount5 is 19.
	/// </summary>
	public const int Hero_Badge_ItemId1 = 10;
	public const int Hero_Badge_ItemCount1 = 11;
	public const int Hero_Badge_ItemId2 = 12;
	public const int Hero_Badge_ItemCount2 = 13;
	public const int Hero_Badge_ItemId3 = 14;
	public const int Hero_Badge_ItemCount3 = 15;
	public const int Hero_Badge_ItemId4 = 16;
	public const int Hero_Badge_ItemCount4 = 17;
	public const int Hero_Badge_ItemId5 = 18;
	public const int Hero_Badge_ItemCount5 = 19;
	public const int Hero_Badge_ItemId6 = 20;
	public const int Hero_Badge_ItemCount6 = 21;
	public const int Hero_Badge_HeroGrade = 22;
	/// <summary>
	/// Hero_Rules spans seven values, 0 through 6.
	/// </summary>
	public const int Hero_Rules_Id = 0;
	public const int Hero_Rules_star = 1;
	public const int Hero_Rules_grade = 2;
	public const int Hero_Rules_num = 3;
	public const int Hero_Rules_ExpCoef = 4;
	public const int Hero_Rules_chipnum = 5;
	public const int Hero_Rules_maxlevel = 6;
	/// <summary>
	/// Hero_NeedText spans five values, 0 through 4.
	/// </summary>
	public const int Hero_NeedText_Id = 0;
	public const int Hero_NeedText_AdditionArmy = 1;
	public const int Hero_NeedText_AdditionAttr = 2;
	public const int Hero_NeedText_LockedText = 3;
	public const int Hero_NeedText_UnlockedText = 4;
	/// <summary>
	/// Hero_Fight spans two values, 0 and 1.
	/// </summary>
	public const int Hero_Fight_Id = 0;
	public const int Hero_Fight_Coef = 1;
	/// <summary>
	/// Hero_CoefRule spans two values and opens with pkvalue at 0 instead of an Id member.
	/// </summary>
	public const int Hero_CoefRule_pkvalue = 0;
	public const int Hero_CoefRule_coefficent = 1;
	/// <summary>
	/// Hero_PassiveSkill is the largest group, fifty-one values from 0 through 50.
	/// </summary>
	public const int Hero_PassiveSkill_Id = 0;
	public const int Hero_PassiveSkill_Skillname = 1;
	public const int Hero_PassiveSkill_SkillLevelMax = 2;
	public const int Hero_PassiveSkill_SkillLvlupType = 3;
	public const int Hero_PassiveSkill_Skilldes = 4;
	public const int Hero_PassiveSkill_AttriText = 5;
	public const int Hero_PassiveSkill_SkillIcon = 6;
	public const int Hero_PassiveSkill_sign = 7;
	public const int Hero_PassiveSkill_ActiveCondition = 8;
	public const int Hero_PassiveSkill_Coef = 9;
	/// <summary>
	/// Ten blocks of four follow, each ArmyType, AttrType, DefaultValue, GrowValue; block k starts
	/// at 10 + 4(k - 1), so block 7 starts at 34 and block 10 ends at 49 just before BattleMoveBuff
	/// at 50.
	/// </summary>
	public const int Hero_PassiveSkill_ArmyType1 = 10;
	public const int Hero_PassiveSkill_AttrType1 = 11;
	public const int Hero_PassiveSkill_DefaultValue1 = 12;
	public const int Hero_PassiveSkill_GrowValue1 = 13;
	public const int Hero_PassiveSkill_ArmyType2 = 14;
	public const int Hero_PassiveSkill_AttrType2 = 15;
	public const int Hero_PassiveSkill_DefaultValue2 = 16;
	public const int Hero_PassiveSkill_GrowValue2 = 17;
	public const int Hero_PassiveSkill_ArmyType3 = 18;
	public const int Hero_PassiveSkill_AttrType3 = 19;
	public const int Hero_PassiveSkill_DefaultValue3 = 20;
	public const int Hero_PassiveSkill_GrowValue3 = 21;
	public const int Hero_PassiveSkill_ArmyType4 = 22;
	public const int Hero_PassiveSkill_AttrType4 = 23;
	public const int Hero_PassiveSkill_DefaultValue4 = 24;
	public const int Hero_PassiveSkill_GrowValue4 = 25;
	public const int Hero_PassiveSkill_ArmyType5 = 26;
	public const int Hero_PassiveSkill_AttrType5 = 27;
	public const int Hero_PassiveSkill_DefaultValue5 = 28;
	public const int Hero_PassiveSkill_GrowValue5 = 29;
	public const int Hero_PassiveSkill_ArmyType6 = 30;
	public const int Hero_PassiveSkill_AttrType6 = 31;
	public const int Hero_PassiveSkill_DefaultValue6 = 32;
	public const int Hero_PassiveSkill_GrowValue6 = 33;
	public const int Hero_PassiveSkill_ArmyType7 = 34;
	public const int Hero_PassiveSkill_AttrType7 = 35;
	public const int Hero_PassiveSkill_DefaultValue7 = 36;
	public const int Hero_PassiveSkill_GrowValue7 = 37;
	public const int Hero_PassiveSkill_ArmyType8 = 38;
	public const int Hero_PassiveSkill_AttrType8 = 39;
	public const int Hero_PassiveSkill_DefaultValue8 = 40;
	public const int Hero_PassiveSkill_GrowValue8 = 41;
	public const int Hero_PassiveSkill_ArmyType9 = 42;
	public const int Hero_PassiveSkill_AttrType9 = 43;
	public const int Hero_PassiveSkill_DefaultValue9 = 44;
	public const int Hero_PassiveSkill_GrowValue9 = 45;
	public const int Hero_PassiveSkill_ArmyType10 = 46;
	public const int Hero_PassiveSkill_AttrType10 = 47;
	public const int Hero_PassiveSkill_DefaultValue10 = 48;
	public const int Hero_PassiveSkill_GrowValue10 = 49;
	public const int Hero_PassiveSkill_BattleMoveBuff = 50;
	/// <summary>
	/// Hero_PassiveskillLevelUp spans seven values, 0 through 6.
	/// </summary>
	public const int Hero_PassiveskillLevelUp_Id = 0;
	public const int Hero_PassiveskillLevelUp_SkillLvlupType = 1;
	public const int Hero_PassiveskillLevelUp_SkillLevel = 2;
	public const int Hero_PassiveskillLevelUp_NeedHeroLevel = 3;
	public const int Hero_PassiveskillLevelUp_SkillQuality = 4;
	public const int Hero_PassiveskillLevelUp_SkillLevelConsume = 5;
	public const int Hero_PassiveskillLevelUp_SkillPkvalue = 6;
	/// <summary>
	/// Hero_Recommendation spans two values, 0 and 1.
	/// </summary>
	public const int Hero_Recommendation_ID = 0;
	public const int Hero_Recommendation_Hero = 1;
	/// <summary>
	/// Global_Resourceprice spans five values, 0 through 4.
	/// </summary>
	public const int Global_Resourceprice_ID = 0;
	public const int Global_Resourceprice_Type = 1;
	public const int Global_Resourceprice_Min = 2;
	public const int Global_Resourceprice_Max = 3;
	public const int Global_Resourceprice_Price = 4;
	/// <summary>
	/// Technology_Detail spans twenty-one values, 0 through 20; Level is 2 and MaxLevel 3, the
	/// reverse of MobaMapSetting_MobaTech where MaxLevel is 2 and Level 3.
	/// </summary>
	public const int Technology_Detail_Id = 0;
	public const int Technology_Detail_TechId = 1;
	public const int Technology_Detail_Level = 2;
	public const int Technology_Detail_MaxLevel = 3;
	public const int Technology_Detail_CategoryId = 4;
	public const int Technology_Detail_Coordinate = 5;
	public const int Technology_Detail_Icon = 6;
	public const int Technology_Detail_Name = 7;
	public const int Technology_Detail_Desc = 8;
	public const int Technology_Detail_Detail = 9;
	public const int Technology_Detail_UnlockCondition = 10;
	public const int Technology_Detail_NeedItems = 11;
	public const int Technology_Detail_CostTime = 12;
	public const int Technology_Detail_ArmyType = 13;
	public const int Technology_Detail_AttrType = 14;
	public const int Technology_Detail_Value = 15;
	public const int Technology_Detail_AddFight = 16;
	public const int Technology_Detail_sign = 17;
	public const int Technology_Detail_Exp = 18;
	public const int Technology_Detail_Effect = 19;
	/// <summary>
	/// Technology_Detail_ has an empty suffix but holds the final slot 20.
	/// </summary>
	public const int Technology_Detail_ = 20;
	/// <summary>
	/// Technology_Category spans five values, 0 through 4.
	/// </summary>
	public const int Technology_Category_Id = 0;
	public const int Technology_Category_UnlockCondition = 1;
	public const int Technology_Category_Icon = 2;
	public const int Technology_Category_Name = 3;
	public const int Technology_Category_UnlockDes = 4;
	/// <summary>
	/// Building_Laboratory spans six values, 0 through 5.
	/// </summary>
	public const int Building_Laboratory_Id = 0;
	public const int Building_Laboratory_LabId = 1;
	public const int Building_Laboratory_BuildLevel = 2;
	public const int Building_Laboratory_AddPower = 3;
	public const int Building_Laboratory_TechAccl = 4;
	public const int Building_Laboratory_Info = 5;
	/// <summary>
	/// Drop_DropShow spans seven values, 0 through 6.
	/// </summary>
	public const int Drop_DropShow_ID = 0;
	public const int Drop_DropShow_DropID = 1;
	public const int Drop_DropShow_ContentType = 2;
	public const int Drop_DropShow_ContentId = 3;
	public const int Drop_DropShow_Number = 4;
	public const int Drop_DropShow_Star = 5;
	public const int Drop_DropShow_Level = 6;
	/// <summary>
	/// ExchangeItem_ExchangeItem spans thirteen values, 0 through 12, with StartTime and EndTime
	/// adjacent at 9 and 10.
	/// </summary>
	public const int ExchangeItem_ExchangeItem_Id = 0;
	public const int ExchangeItem_ExchangeItem_ItemID = 1;
	public const int ExchangeItem_ExchangeItem_Num = 2;
	public const int ExchangeItem_ExchangeItem_MoneyType = 3;
	public const int ExchangeItem_ExchangeItem_Price = 4;
	public const int ExchangeItem_ExchangeItem_IndexType = 5;
	public const int ExchangeItem_ExchangeItem_Order = 6;
	public const int ExchangeItem_ExchangeItem_Hot = 7;
	public const int ExchangeItem_ExchangeItem_Enable = 8;
	public const int ExchangeItem_ExchangeItem_StartTime = 9;
	public const int ExchangeItem_ExchangeItem_EndTime = 10;
	public const int ExchangeItem_ExchangeItem_MaxBuyTime = 11;
	public const int ExchangeItem_ExchangeItem_ActivityID = 12;
	/// <summary>
	/// ExchangeItem_list spans two values, 0 and 1.
	/// </summary>
	public const int ExchangeItem_list_Id = 0;
	public const int ExchangeItem_list_ItemID = 1;
	/// <summary>
	/// Global_Function spans two values, 0 and 1.
	/// </summary>
	public const int Global_Function_ID = 0;
	public const int Global_Function_Function = 1;
	/// <summary>
	/// Global_setting spans eight values, 0 through 7, and its last member Global_setting_ keeps
	/// slot 7.
	/// </summary>
	public const int Global_setting_ID = 0;
	public const int Global_setting_ParentID = 1;
	public const int Global_setting_Des = 2;
	public const int Global_setting_Icon = 3;
	public const int Global_setting_CMD = 4;
	public const int Global_setting_LanguageCode = 5;
	public const int Global_setting_Currency = 6;
	public const int Global_setting_ = 7;
	/// <summary>
	/// mission_mission spans thirty-four values, 0 through 33; the group prefix is lowercase and is
	/// used as written.
	/// </summary>
	public const int mission_mission_ID = 0;
	public const int mission_mission_Type = 1;
	public const int mission_mission_Type2 = 2;
	public const int mission_mission_recommend = 3;
	public const int mission_mission_Title = 4;
	public const int mission_mission_Desc = 5;
	public const int mission_mission_Icon = 6;
	public const int mission_mission_OpenCondition = 7;
	public const int mission_mission_CloseCondition = 8;
	public const int mission_mission_PlayerLv = 9;
	public const int mission_mission_Level = 10;
	/// <summary>
	/// PID, ConditionType, Number and Params run 11 through 14, and Item and Money follow at 15 and
	/// 16.
	/// </summary>
	public const int mission_mission_PID = 11;
	public const int mission_mission_ConditionType = 12;
	public const int mission_mission_Number = 13;
	public const int mission_mission_Params = 14;
	public const int mission_mission_Item = 15;
	public const int mission_mission_Money = 16;
	public const int mission_mission_StartTime = 17;
	public const int mission_mission_EndTime = 18;
	public const int mission_mission_Tab = 19;
	public const int mission_mission_Chest = 20;
	public const int mission_mission_ShowProgress = 21;
	public const int mission_mission_GuideStartId = 22;
	public const int mission_mission_GuideType = 23;
	public const int mission_mission_WorldMap = 24;
	public const int mission_mission_ActivePoint = 25;
	public const int mission_mission_General = 26;
	public const int mission_mission_contra = 27;
	public const int mission_mission_Delete = 28;
	public const int mission_mission_ChapOrder = 29;
	public const int mission_mission_DailyCount = 30;
	public const int mission_mission_ActivityID = 31;
	public const int mission_mission_OpenDelay = 32;
	public const int mission_mission_showtype = 33;
	/// <summary>
	/// mission_MissionTutorial spans three values, 0 through 2.
	/// </summary>
	public const int mission_MissionTutorial_ID = 0;
	public const int mission_MissionTutorial_Command = 1;
	public const int mission_MissionTutorial_Param = 2;
	/// <summary>
	/// StoryPicture_StoryPicture spans five values, 0 through 4.
	/// </summary>
	public const int StoryPicture_StoryPicture_Id = 0;
	public const int StoryPicture_StoryPicture_pic = 1;
	public const int StoryPicture_StoryPicture_textID = 2;
	public const int StoryPicture_StoryPicture_animation = 3;
	public const int StoryPicture_StoryPicture_music = 4;
	/// <summary>
	/// Tutorial_Tutorial spans twenty-eight values, 0 through 27; PrevModuleId and NextModuleId sit
	/// at 12 and 13, apart from ModuleId at 6.
	/// </summary>
	public const int Tutorial_Tutorial_Id = 0;
	public const int Tutorial_Tutorial_EventId = 1;
	public const int Tutorial_Tutorial_ConditionType = 2;
	public const int Tutorial_Tutorial_ConditionParam = 3;
	public const int Tutorial_Tutorial_Mission = 4;
	public const int Tutorial_Tutorial_Mission_state = 5;
	public const int Tutorial_Tutorial_ModuleId = 6;
	public const int Tutorial_Tutorial_ModuleSubId = 7;
	public const int Tutorial_Tutorial_GuideType = 8;
	public const int Tutorial_Tutorial_TriggerType = 9;
	public const int Tutorial_Tutorial_TriggerParam = 10;
	public const int Tutorial_Tutorial_Top = 11;
	public const int Tutorial_Tutorial_PrevModuleId = 12;
	public const int Tutorial_Tutorial_NextModuleId = 13;
	public const int Tutorial_Tutorial_TriggerTime = 14;
	public const int Tutorial_Tutorial_UIPage = 15;
	public const int Tutorial_Tutorial_UIElement = 16;
	public const int Tutorial_Tutorial_HeadIcon = 17;
	public const int Tutorial_Tutorial_HeadName = 18;
	public const int Tutorial_Tutorial_AvatarType = 19;
	public const int Tutorial_Tutorial_TextId = 20;
	public const int Tutorial_Tutorial_HideDialog = 21;
	public const int Tutorial_Tutorial_CheckVisibleFunc = 22;
	/// <summary>
	/// FingerDelay and MaskDelay are adjacent at 23 and 24.
	/// </summary>
	public const int Tutorial_Tutorial_FingerDelay = 23;
	public const int Tutorial_Tutorial_MaskDelay = 24;
	public const int Tutorial_Tutorial_GuidEnd = 25;
	public const int Tutorial_Tutorial_Replace = 26;
	public const int Tutorial_Tutorial_AlwaysTrigger = 27;
	/// <summary>
	/// SceneStory_SceneStory spans three values, 0 through 2.
	/// </summary>
	public const int SceneStory_SceneStory_Id = 0;
	public const int SceneStory_SceneStory_command = 1;
	public const int SceneStory_SceneStory_param = 2;
	/// <summary>
	/// Vip_vip spans eleven values, 0 through 10, and opens with level at 0 rather than an Id
	/// member.
	/// </summary>
	public const int Vip_vip_level = 0;
	public const int Vip_vip_exp = 1;
	public const int Vip_vip_vipgift = 2;
	public const int Vip_vip_oldprice = 3;
	public const int Vip_vip_price = 4;
	public const int Vip_vip_vipdailygift = 5;
	public const int Vip_vip_dailyprice = 6;
	public const int Vip_vip_background = 7;
	public const int Vip_vip_headBox = 8;
	public const int Vip_vip_headBoxVip = 9;
	public const int Vip_vip_vipIcon = 10;
	/// <summary>
	/// Vip_vipGift spans four values, 0 through 3.
	/// </summary>
	public const int Vip_vipGift_id = 0;
	public const int Vip_vipGift_desc = 1;
	public const int Vip_vipGift_price = 2;
	public const int Vip_vipGift_items = 3;
	/// <summary>
	/// Vip_VipPrivilege spans nine values, 0 through 8, with Param1 and Param2 at 3 and 4.
	/// </summary>
	public const int Vip_VipPrivilege_Id = 0;
	public const int Vip_VipPrivilege_VipLevel = 1;
	public const int Vip_VipPrivilege_Type = 2;
	public const int Vip_VipPrivilege_Param1 = 3;
	public const int Vip_VipPrivilege_Param2 = 4;
	public const int Vip_VipPrivilege_isNew = 5;
	public const int Vip_VipPrivilege_Value = 6;
	public const int Vip_VipPrivilege_text = 7;
	public const int Vip_VipPrivilege_ShowValue = 8;
	/// <summary>
	/// Function_function spans fourteen values, 0 through 13; the Need members run 4 through 7, and
	/// NeedBuildLevel comes last at 13.
	/// </summary>
	public const int Function_function_ID = 0;
	public const int Function_function_Function = 1;
	public const int Function_function_Name = 2;
	public const int Function_function_Desc = 3;
	public const int Function_function_NeedChapter = 4;
	public const int Function_function_NeedVIP = 5;
	public const int Function_function_NeedPlayerLevel = 6;
	public const int Function_function_NeedGuildLevel = 7;
	public const int Function_function_TaskID = 8;
	public const int Function_function_CompleteTaskID = 9;
	public const int Function_function_PromptText = 10;
	public const int Function_function_StartTime = 11;
	public const int Function_function_EndTime = 12;
	public const int Function_function_NeedBuildLevel = 13;
	/// <summary>
	/// MapSetting_MapHelp spans seven values, 0 through 6, with First and Next as the last two at 5
	/// and 6.
	/// </summary>
	public const int MapSetting_MapHelp_Id = 0;
	public const int MapSetting_MapHelp_Title = 1;
	public const int MapSetting_MapHelp_ImageUrl = 2;
	public const int MapSetting_MapHelp_Content = 3;
	public const int MapSetting_MapHelp_Type = 4;
	public const int MapSetting_MapHelp_First = 5;
	public const int MapSetting_MapHelp_Next = 6;
	/// <summary>
	/// MapSetting_ResourceRule spans thirteen values, 0 through 12.
	/// </summary>
	public const int MapSetting_ResourceRule_Id = 0;
	public const int MapSetting_ResourceRule_Type = 1;
	public const int MapSetting_ResourceRule_Name = 2;
	public const int MapSetting_ResourceRule_Level = 3;
	public const int MapSetting_ResourceRule_Capacity = 4;
	public const int MapSetting_ResourceRule_Speed = 5;
	public const int MapSetting_ResourceRule_BaseLevel = 6;
	public const int MapSetting_ResourceRule_Duration = 7;
	public const int MapSetting_ResourceRule_Picture = 8;
	public const int MapSetting_ResourceRule_UnionGift = 9;
	public const int MapSetting_ResourceRule_GeneralExp = 10;
	public const int MapSetting_ResourceRule_DropParam = 11;
	public const int MapSetting_ResourceRule_DropId = 12;
	/// <summary>
	/// MapSetting_MonsterRule spans fourteen values, 0 through 13; the award members run FirstKill
	/// 4, JoinAward 5, KillAward 6, while their Show members sit later at 10 and 11.
	/// </summary>
	public const int MapSetting_MonsterRule_Id = 0;
	public const int MapSetting_MonsterRule_Name = 1;
	public const int MapSetting_MonsterRule_Soilder = 2;
	public const int MapSetting_MonsterRule_Formation = 3;
	public const int MapSetting_MonsterRule_FirstKill = 4;
	public const int MapSetting_MonsterRule_JoinAward = 5;
	public const int MapSetting_MonsterRule_KillAward = 6;
	public const int MapSetting_MonsterRule_Picture = 7;
	public const int MapSetting_MonsterRule_GeneralExp = 8;
	public const int MapSetting_MonsterRule_ReferenceFight = 9;
	public const int MapSetting_MonsterRule_FirstKillShow = 10;
	public const int MapSetting_MonsterRule_KillAwardShow = 11;
	public const int MapSetting_MonsterRule_DamagePercent = 12;
	public const int MapSetting_MonsterRule_DamageDrop = 13;
	/// <summary>
	/// MapSetting_EliteMonsterRule spans sixteen values, 0 through 15; DamagePercent and DamageDrop
	/// sit at 9 and 10 here but at 12 and 13 in MapSetting_MonsterRule.
	/// </summary>
	public const int MapSetting_EliteMonsterRule_Id = 0;
	public const int MapSetting_EliteMonsterRule_Type = 1;
	public const int MapSetting_EliteMonsterRule_Level = 2;
	public const int MapSetting_EliteMonsterRule_Name = 3;
	public const int MapSetting_EliteMonsterRule_Soilder = 4;
	public const int MapSetting_EliteMonsterRule_Size = 5;
	public const int MapSetting_EliteMonsterRule_Picture = 6;
	public const int MapSetting_EliteMonsterRule_Formation = 7;
	public const int MapSetting_EliteMonsterRule_BaseLevel = 8;
	public const int MapSetting_EliteMonsterRule_DamagePercent = 9;
	public const int MapSetting_EliteMonsterRule_DamageDrop = 10;
	public const int MapSetting_EliteMonsterRule_UniqueDrop = 11;
	public const int MapSetting_EliteMonsterRule_Des = 12;
	public const int MapSetting_EliteMonsterRule_DropShow = 13;
	public const int MapSetting_EliteMonsterRule_prefab = 14;
	public const int MapSetting_EliteMonsterRule_icon = 15;
	/// <summary>
	/// MapSetting_BasicSurface spans eight values, 0 through 7; the coordinate and length members
	/// run Xcord 1, Ycord 2, Xlength 3, Ylength 4.
	/// </summary>
	public const int MapSetting_BasicSurface_Id = 0;
	public const int MapSetting_BasicSurface_Xcord = 1;
	public const int MapSetting_BasicSurface_Ycord = 2;
	public const int MapSetting_BasicSurface_Xlength = 3;
	public const int MapSetting_BasicSurface_Ylength = 4;
	public const int MapSetting_BasicSurface_Type = 5;
	public const int MapSetting_BasicSurface_buffid = 6;
	public const int MapSetting_BasicSurface_buffidShow = 7;
	/// <summary>
	/// MapSetting_ArtSetting spans four values, 0 through 3.
	/// </summary>
	public const int MapSetting_ArtSetting_Id = 0;
	public const int MapSetting_ArtSetting_Name = 1;
	public const int MapSetting_ArtSetting_Icon = 2;
	public const int MapSetting_ArtSetting_Animation = 3;
	/// <summary>
	/// MapSetting_SpyPrice spans five values, 0 through 4.
	/// </summary>
	public const int MapSetting_SpyPrice_Id = 0;
	public const int MapSetting_SpyPrice_Target = 1;
	public const int MapSetting_SpyPrice_Para = 2;
	public const int MapSetting_SpyPrice_Price = 3;
	public const int MapSetting_SpyPrice_SetoutType = 4;
	/// <summary>
	/// MapSetting_ObjectSharp spans five values, 0 through 4, ordered Xmin, Xmax, Ymin, Ymax,
	/// whereas MapSetting_MapGrade orders its bounds minX, minY, maxX, maxY.
	/// </summary>
	public const int MapSetting_ObjectSharp_ID = 0;
	public const int MapSetting_ObjectSharp_Xmin = 1;
	public const int MapSetting_ObjectSharp_Xmax = 2;
	public const int MapSetting_ObjectSharp_Ymin = 3;
	public const int MapSetting_ObjectSharp_Ymax = 4;
	/// <summary>
	/// MapSetting_UnionMonster spans twenty-four values, 0 through 23.
	/// </summary>
	public const int MapSetting_UnionMonster_Id = 0;
	public const int MapSetting_UnionMonster_Name = 1;
	public const int MapSetting_UnionMonster_Icon = 2;
	/// <summary>
	/// Hp, MinHp, MaxHp run 3 to 5 and Fight, MinFight, MaxFight run 6 to 8, the same three-member
	/// order three slots apart.
	/// </summary>
	public const int MapSetting_UnionMonster_Hp = 3;
	public const int MapSetting_UnionMonster_MinHp = 4;
	public const int MapSetting_UnionMonster_MaxHp = 5;
	public const int MapSetting_UnionMonster_Fight = 6;
	public const int MapSetting_UnionMonster_MinFight = 7;
	public const int MapSetting_UnionMonster_MaxFight = 8;
	public const int MapSetting_UnionMonster_PVE = 9;
	public const int MapSetting_UnionMonster_Soilder = 10;
	public const int MapSetting_UnionMonster_Formation = 11;
	/// <summary>
	/// The four award members run 12 to 15 and their Show members 18 to 21, so each Show member is
	/// its award plus 6, for example P2Award 13 and P2AwardShow 19.
	/// </summary>
	public const int MapSetting_UnionMonster_P1Award = 12;
	public const int MapSetting_UnionMonster_P2Award = 13;
	public const int MapSetting_UnionMonster_PersonAward = 14;
	public const int MapSetting_UnionMonster_UnionAward = 15;
	public const int MapSetting_UnionMonster_Size = 16;
	public const int MapSetting_UnionMonster_picture = 17;
	public const int MapSetting_UnionMonster_P1AwardShow = 18;
	public const int MapSetting_UnionMonster_P2AwardShow = 19;
	public const int MapSetting_UnionMonster_PersonAwardShow = 20;
	public const int MapSetting_UnionMonster_UnionAwardShow = 21;
	public const int MapSetting_UnionMonster_AwardShow = 22;
	public const int MapSetting_UnionMonster_P2picture = 23;
	/// <summary>
	/// MapSetting_PVEMonster spans fourteen values, 0 through 13.
	/// </summary>
	public const int MapSetting_PVEMonster_Id = 0;
	public const int MapSetting_PVEMonster_Name = 1;
	public const int MapSetting_PVEMonster_picture = 2;
	public const int MapSetting_PVEMonster_Time = 3;
	public const int MapSetting_PVEMonster_RefreshTime = 4;
	public const int MapSetting_PVEMonster_Num = 5;
	public const int MapSetting_PVEMonster_CountDown = 6;
	public const int MapSetting_PVEMonster_Tile = 7;
	public const int MapSetting_PVEMonster_BattleId = 8;
	public const int MapSetting_PVEMonster_Fight = 9;
	public const int MapSetting_PVEMonster_DropId = 10;
	public const int MapSetting_PVEMonster_ShowId = 11;
	public const int MapSetting_PVEMonster_Reference = 12;
	public const int MapSetting_PVEMonster_Week = 13;
	/// <summary>
	/// MapSetting_MapBuilding spans three values, 0 through 2.
	/// </summary>
	public const int MapSetting_MapBuilding_Id = 0;
	public const int MapSetting_MapBuilding_Size = 1;
	public const int MapSetting_MapBuilding_Art = 2;
	/// <summary>
	/// MapSetting_SiegeMonsterRule spans seven values, 0 through 6.
	/// </summary>
	public const int MapSetting_SiegeMonsterRule_Id = 0;
	public const int MapSetting_SiegeMonsterRule_Name = 1;
	public const int MapSetting_SiegeMonsterRule_IsBoss = 2;
	public const int MapSetting_SiegeMonsterRule_Soilder = 3;
	public const int MapSetting_SiegeMonsterRule_Formation = 4;
	public const int MapSetting_SiegeMonsterRule_Score = 5;
	public const int MapSetting_SiegeMonsterRule_Fight = 6;
	/// <summary>
	/// MapSetting_FortRule spans ten values, 0 through 9, with Xcoord and Ycoord at 2 and 3.
	/// </summary>
	public const int MapSetting_FortRule_ID = 0;
	public const int MapSetting_FortRule_BuildId = 1;
	public const int MapSetting_FortRule_Xcoord = 2;
	public const int MapSetting_FortRule_Ycoord = 3;
	public const int MapSetting_FortRule_Enable = 4;
	public const int MapSetting_FortRule_DukeBuff = 5;
	public const int MapSetting_FortRule_MemberBuff = 6;
	public const int MapSetting_FortRule_PercentAward = 7;
	public const int MapSetting_FortRule_OneTimeAward = 8;
	public const int MapSetting_FortRule_name = 9;
	/// <summary>
	/// MapSetting_MapGrade spans nine values, 0 through 8; its four bounds run minX 1, minY 2, maxX
	/// 3, maxY 4.
	/// </summary>
	public const int MapSetting_MapGrade_ID = 0;
	public const int MapSetting_MapGrade_minX = 1;
	public const int MapSetting_MapGrade_minY = 2;
	public const int MapSetting_MapGrade_maxX = 3;
	public const int MapSetting_MapGrade_maxY = 4;
	public const int MapSetting_MapGrade_tileName = 5;
	public const int MapSetting_MapGrade_baseLevel = 6;
	public const int MapSetting_MapGrade_blockIcon = 7;
	public const int MapSetting_MapGrade_blockTitlebg = 8;
	/// <summary>
	/// name_name spans two values, 0 and 1, and name_surname below repeats the same two members.
	/// </summary>
	public const int name_name_ID = 0;
	public const int name_name_name = 1;
	/// <summary>
	/// name_surname spans two values, 0 and 1.
	/// </summary>
	public const int name_surname_ID = 0;
	public const int name_surname_name = 1;
	/// <summary>
	/// Platform_Login spans six values, 0 through 5.
	/// </summary>
	public const int Platform_Login_Id = 0;
	public const int Platform_Login_PlatformId = 1;
	public const int Platform_Login_LoginType = 2;
	public const int Platform_Login_text = 3;
	public const int Platform_Login_icon = 4;
	public const int Platform_Login_bg = 5;
	/// <summary>
	/// Soldier_addcoef spans four values, 0 through 3, with the three BonusFactor members at 1, 2,
	/// 3.
	/// </summary>
	public const int Soldier_addcoef_ID = 0;
	public const int Soldier_addcoef_MoraleBonusFactor = 1;
	public const int Soldier_addcoef_PhysiqueBonusFactor = 2;
	public const int Soldier_addcoef_TenacityBonusFactor = 3;
	/// <summary>
	/// Soldier_ShowRule spans three values, 0 through 2.
	/// </summary>
	public const int Soldier_ShowRule_ID = 0;
	public const int Soldier_ShowRule_SingleNum = 1;
	public const int Soldier_ShowRule_Prefabe = 2;
	/// <summary>
	/// Union_UnionBadgeColor spans three values, 0 through 2.
	/// </summary>
	public const int Union_UnionBadgeColor_ID = 0;
	public const int Union_UnionBadgeColor_color = 1;
	public const int Union_UnionBadgeColor_color2 = 2;
	/// <summary>
	/// Union_UnionBadgeBorder spans two values, 0 and 1, the same layout as Union_UnionBadgeTotem.
	/// </summary>
	public const int Union_UnionBadgeBorder_ID = 0;
	public const int Union_UnionBadgeBorder_icon = 1;
	/// <summary>
	/// Union_UnionBadgeTotem spans two values, 0 and 1.
	/// </summary>
	public const int Union_UnionBadgeTotem_ID = 0;
	public const int Union_UnionBadgeTotem_icon = 1;
	/// <summary>
	/// Union_UnionNum spans four values, 0 through 3; its last member Union_UnionNum_ keeps slot 3.
	/// </summary>
	public const int Union_UnionNum_ID = 0;
	public const int Union_UnionNum_type = 1;
	public const int Union_UnionNum_num = 2;
	public const int Union_UnionNum_ = 3;
	/// <summary>
	/// Union_GiftExp spans three values, 0 through 2.
	/// </summary>
	public const int Union_GiftExp_ID = 0;
	public const int Union_GiftExp_GiftExp = 1;
	public const int Union_GiftExp_GiftReward = 2;
	/// <summary>
	/// Union_UnionItem spans eight values, 0 through 7.
	/// </summary>
	public const int Union_UnionItem_ID = 0;
	public const int Union_UnionItem_name = 1;
	public const int Union_UnionItem_sname = 2;
	public const int Union_UnionItem_quality = 3;
	public const int Union_UnionItem_icon = 4;
	public const int Union_UnionItem_description = 5;
	public const int Union_UnionItem_dropid = 6;
	public const int Union_UnionItem_giftexp = 7;
	/// <summary>
	/// Union_UnionBuilding spans twenty-nine values, 0 through 28.
	/// </summary>
	public const int Union_UnionBuilding_ID = 0;
	public const int Union_UnionBuilding_Type = 1;
	public const int Union_UnionBuilding_NeedBuild = 2;
	public const int Union_UnionBuilding_TypeIcon = 3;
	public const int Union_UnionBuilding_UnlockTime = 4;
	public const int Union_UnionBuilding_MaxNumber = 5;
	public const int Union_UnionBuilding_TypeName = 6;
	public const int Union_UnionBuilding_Name = 7;
	public const int Union_UnionBuilding_Size = 8;
	public const int Union_UnionBuilding_picture = 9;
	public const int Union_UnionBuilding_Resource = 10;
	public const int Union_UnionBuilding_BuildType = 11;
	public const int Union_UnionBuilding_ProgressBar = 12;
	/// <summary>
	/// Three energy members run MaxEnergyPerSec 13, EnergyPerPlayer 14, EnergyPerFight 15, while
	/// EnableEnergyPerSec sits apart at 19.
	/// </summary>
	public const int Union_UnionBuilding_MaxEnergyPerSec = 13;
	public const int Union_UnionBuilding_EnergyPerPlayer = 14;
	public const int Union_UnionBuilding_EnergyPerFight = 15;
	public const int Union_UnionBuilding_LastTime = 16;
	public const int Union_UnionBuilding_CanMove = 17;
	public const int Union_UnionBuilding_Tip = 18;
	public const int Union_UnionBuilding_EnableEnergyPerSec = 19;
	public const int Union_UnionBuilding_ResourceType = 20;
	public const int Union_UnionBuilding_Capacity = 21;
	/// <summary>
	/// Speed, SpeedPara1 and SpeedPara2 run 22 to 24, and GeneralExp and GeneralExpPerSec sit at 26
	/// and 28 with Dropsetting between them.
	/// </summary>
	public const int Union_UnionBuilding_Speed = 22;
	public const int Union_UnionBuilding_SpeedPara1 = 23;
	public const int Union_UnionBuilding_SpeedPara2 = 24;
	public const int Union_UnionBuilding_Icon = 25;
	public const int Union_UnionBuilding_GeneralExp = 26;
	public const int Union_UnionBuilding_Dropsetting = 27;
	public const int Union_UnionBuilding_GeneralExpPerSec = 28;
	/// <summary>
	/// Union_UnionLog spans seven values, 0 through 6, and its last member Union_UnionLog_ keeps
	/// slot 6.
	/// </summary>
	public const int Union_UnionLog_ID = 0;
	public const int Union_UnionLog_Type = 1;
	public const int Union_UnionLog_Enable = 2;
	public const int Union_UnionLog_BackGround = 3;
	public const int Union_UnionLog_Content = 4;
	public const int Union_UnionLog_Param = 5;
	public const int Union_UnionLog_ = 6;
	/// <summary>
	/// Union_UnionLanguage spans three values, 0 through 2.
	/// </summary>
	public const int Union_UnionLanguage_ID = 0;
	public const int Union_UnionLanguage_language = 1;
	public const int Union_UnionLanguage_icon = 2;
	/// <summary>
	/// Union_UnionOfficial spans nine values, 0 through 8.
	/// </summary>
	public const int Union_UnionOfficial_Id = 0;
	public const int Union_UnionOfficial_CityId = 1;
	public const int Union_UnionOfficial_Name = 2;
	public const int Union_UnionOfficial_Type = 3;
	public const int Union_UnionOfficial_isLord = 4;
	public const int Union_UnionOfficial_BuffID = 5;
	public const int Union_UnionOfficial_Icon = 6;
	public const int Union_UnionOfficial_CdTime = 7;
	public const int Union_UnionOfficial_order = 8;
	/// <summary>
	/// Union_UnionPrivilege spans seven values, 0 through 6.
	/// </summary>
	public const int Union_UnionPrivilege_ID = 0;
	public const int Union_UnionPrivilege_PrivilegeNum = 1;
	public const int Union_UnionPrivilege_MaxPeople = 2;
	public const int Union_UnionPrivilege_BuffId = 3;
	public const int Union_UnionPrivilege_TechId = 4;
	public const int Union_UnionPrivilege_TechLevel = 5;
	public const int Union_UnionPrivilege_name = 6;
	/// <summary>
	/// Building_TradingPost spans seven values, 0 through 6.
	/// </summary>
	public const int Building_TradingPost_Id = 0;
	public const int Building_TradingPost_LabId = 1;
	public const int Building_TradingPost_BuildLevel = 2;
	public const int Building_TradingPost_AddPower = 3;
	public const int Building_TradingPost_Rate = 4;
	public const int Building_TradingPost_ResNum = 5;
	public const int Building_TradingPost_SpeedUp = 6;
	/// <summary>
	/// Building_Embassy spans five values, 0 through 4, and Building_WarHall below repeats the same
	/// first five members.
	/// </summary>
	public const int Building_Embassy_Id = 0;
	public const int Building_Embassy_LabId = 1;
	public const int Building_Embassy_BuildLevel = 2;
	public const int Building_Embassy_AddPower = 3;
	public const int Building_Embassy_ArmyNum = 4;
	/// <summary>
	/// Building_WarHall spans six values, 0 through 5, adding ResourceMax at 5 after the members it
	/// shares with Building_Embassy.
	/// </summary>
	public const int Building_WarHall_Id = 0;
	public const int Building_WarHall_LabId = 1;
	public const int Building_WarHall_BuildLevel = 2;
	public const int Building_WarHall_AddPower = 3;
	public const int Building_WarHall_ArmyNum = 4;
	public const int Building_WarHall_ResourceMax = 5;
	/// <summary>
	/// mission_AutoMission spans eleven values, 0 through 10; the two duration bounds sit at 5 and
	/// 6.
	/// </summary>
	public const int mission_AutoMission_ID = 0;
	public const int mission_AutoMission_MissionName = 1;
	public const int mission_AutoMission_MissionType = 2;
	public const int mission_AutoMission_MissionQty = 3;
	public const int mission_AutoMission_MissionIcon = 4;
	public const int mission_AutoMission_MissionDurationMin = 5;
	public const int mission_AutoMission_MissionDurationMax = 6;
	public const int mission_AutoMission_Prob = 7;
	public const int mission_AutoMission_Item = 8;
	public const int mission_AutoMission_Money = 9;
	public const int mission_AutoMission_UnionAward = 10;
	/// <summary>
	/// Activity_Monster spans three values, 0 through 2, and its last member Activity_Monster_
	/// keeps slot 2.
	/// </summary>
	public const int Activity_Monster_ID = 0;
	public const int Activity_Monster_num = 1;
	public const int Activity_Monster_ = 2;
	/// <summary>
	/// MapSetting_ActMonsterRule spans fifteen values, 0 through 14; JoinAward and KillAward sit at
	/// 5 and 6, the same numbers as in MapSetting_MonsterRule, but the two groups differ elsewhere.
	/// </summary>
	public const int MapSetting_ActMonsterRule_Id = 0;
	public const int MapSetting_ActMonsterRule_Name = 1;
	public const int MapSetting_ActMonsterRule_Soilder = 2;
	public const int MapSetting_ActMonsterRule_Formation = 3;
	public const int MapSetting_ActMonsterRule_FindAward = 4;
	public const int MapSetting_ActMonsterRule_JoinAward = 5;
	public const int MapSetting_ActMonsterRule_KillAward = 6;
	public const int MapSetting_ActMonsterRule_Picture = 7;
	public const int MapSetting_ActMonsterRule_AchivementShow = 8;
	public const int MapSetting_ActMonsterRule_ShowDropID = 9;
	public const int MapSetting_ActMonsterRule_GeneralExp = 10;
	public const int MapSetting_ActMonsterRule_DamagePercent = 11;
	public const int MapSetting_ActMonsterRule_DamageDrop = 12;
	public const int MapSetting_ActMonsterRule_KillAwardShow = 13;
	public const int MapSetting_ActMonsterRule_Fight = 14;
	/// <summary>
	/// TalentPoint_Category spans four values, 0 through 3.
	/// </summary>
	public const int TalentPoint_Category_ID = 0;
	public const int TalentPoint_Category_UnlockCondition = 1;
	public const int TalentPoint_Category_Icon = 2;
	public const int TalentPoint_Category_Name = 3;
	/// <summary>
	/// TalentPoint_Detail spans seventeen values, 0 through 16; its first ten members match
	/// Technology_Detail's names and numbers up to Desc at 8, after which the groups diverge,
	/// UnlockCondition being 9 here and 10 there.
	/// </summary>
	public const int TalentPoint_Detail_ID = 0;
	public const int TalentPoint_Detail_TechId = 1;
	public const int TalentPoint_Detail_Level = 2;
	public const int TalentPoint_Detail_MaxLevel = 3;
	public const int TalentPoint_Detail_CategoryId = 4;
	public const int TalentPoint_Detail_Coordinate = 5;
	public const int TalentPoint_Detail_Icon = 6;
	public const int TalentPoint_Detail_Name = 7;
	public const int TalentPoint_Detail_Desc = 8;
	public const int TalentPoint_Detail_UnlockCondition = 9;
	public const int TalentPoint_Detail_ArmyType = 10;
	public const int TalentPoint_Detail_AttrType = 11;
	public const int TalentPoint_Detail_Value = 12;
	public const int TalentPoint_Detail_AddFight = 13;
	public const int TalentPoint_Detail_sign = 14;
	public const int TalentPoint_Detail_Global = 15;
	public const int TalentPoint_Detail_info = 16;
	/// <summary>
	/// Union_UnionTech spans fifteen values, 0 through 14.
	/// </summary>
	public const int Union_UnionTech_Id = 0;
	public const int Union_UnionTech_TechId = 1;
	public const int Union_UnionTech_Level = 2;
	public const int Union_UnionTech_MaxLevel = 3;
	public const int Union_UnionTech_Coordinate = 4;
	public const int Union_UnionTech_Icon = 5;
	public const int Union_UnionTech_Name = 6;
	public const int Union_UnionTech_Desc = 7;
	public const int Union_UnionTech_UnlockCondition = 8;
	public const int Union_UnionTech_Energy = 9;
	public const int Union_UnionTech_CostTime = 10;
	public const int Union_UnionTech_ArmyType = 11;
	public const int Union_UnionTech_AttrType = 12;
	public const int Union_UnionTech_Value = 13;
	public const int Union_UnionTech_NumberShow = 14;
	/// <summary>
	/// Activity_StatisticsRule spans six values, 0 through 5.
	/// </summary>
	public const int Activity_StatisticsRule_Id = 0;
	public const int Activity_StatisticsRule_Type = 1;
	public const int Activity_StatisticsRule_Point = 2;
	public const int Activity_StatisticsRule_Text = 3;
	public const int Activity_StatisticsRule_ArmyType = 4;
	public const int Activity_StatisticsRule_grade = 5;
	/// <summary>
	/// Activity_StatisticsList spans thirty-seven values, 0 through 36.
	/// </summary>
	public const int Activity_StatisticsList_Id = 0;
	public const int Activity_StatisticsList_name = 1;
	public const int Activity_StatisticsList_type = 2;
	public const int Activity_StatisticsList_Week = 3;
	public const int Activity_StatisticsList_SetUp = 4;
	public const int Activity_StatisticsList_begin = 5;
	public const int Activity_StatisticsList_end = 6;
	public const int Activity_StatisticsList_Rule = 7;
	public const int Activity_StatisticsList_RewardId = 8;
	/// <summary>
	/// The six rank DropId members run 9 to 14 and their DropShow members 15 to 20, so each Show is
	/// its DropId plus 6, for example No3DropId 11 and No3DropShow 17.
	/// </summary>
	public const int Activity_StatisticsList_No1DropId = 9;
	public const int Activity_StatisticsList_No2DropId = 10;
	public const int Activity_StatisticsList_No3DropId = 11;
	public const int Activity_StatisticsList_No4to10DropId = 12;
	public const int Activity_StatisticsList_No11to20DropId = 13;
	public const int Activity_StatisticsList_No21to50DropId = 14;
	public const int Activity_StatisticsList_No1DropShow = 15;
	public const int Activity_StatisticsList_No2DropShow = 16;
	public const int Activity_StatisticsList_No3DropShow = 17;
	public const int Activity_StatisticsList_No4to10DropShow = 18;
	public const int Activity_StatisticsList_No11to20DropShow = 19;
	public const int Activity_StatisticsList_No21to50DropShow = 20;
	public const int Activity_StatisticsList_CompeteType = 21;
	public const int Activity_StatisticsList_SpecialParam = 22;
	public const int Activity_StatisticsList_background = 23;
	public const int Activity_StatisticsList_PointMin = 24;
	/// <summary>
	/// The extra drop block repeats that shape: ExtraDropid members run 25 to 30 and ExtraDropshow
	/// 31 to 36, again plus 6. Two members in it begin with NO rather than No and are used as
	/// written.
	/// </summary>
	public const int Activity_StatisticsList_No1ExtraDropid = 25;
	public const int Activity_StatisticsList_No2ExtraDropid = 26;
	public const int Activity_StatisticsList_No3ExtraDropid = 27;
	public const int Activity_StatisticsList_No4to10ExtraDropid = 28;
	public const int Activity_StatisticsList_No11to20ExtraDropid = 29;
	public const int Activity_StatisticsList_NO21to50ExtraDropid = 30;
	public const int Activity_StatisticsList_No1ExtraDropshow = 31;
	public const int Activity_StatisticsList_No2ExtraDropshow = 32;
	public const int Activity_StatisticsList_No3ExtraDropshow = 33;
	public const int Activity_StatisticsList_No4to10ExtraDropshow = 34;
	public const int Activity_StatisticsList_No11to20ExtraDropshow = 35;
	public const int Activity_StatisticsList_NO21to50ExtraDropshow = 36;
	/// <summary>
	/// Activity_StatisticsReward spans seventeen values, 0 through 16.
	/// </summary>
	public const int Activity_StatisticsReward_Id = 0;
	public const int Activity_StatisticsReward_RewardId = 1;
	public const int Activity_StatisticsReward_MinFight = 2;
	public const int Activity_StatisticsReward_MaxFight = 3;
	/// <summary>
	/// NeedFight1 to NeedFight5 run 4 to 8 and Reward1 to Reward5 run 9 to 13, so Reward k is
	/// NeedFight k plus 5; only three Show members follow, at 14 to 16.
	/// </summary>
	public const int Activity_StatisticsReward_NeedFight1 = 4;
	public const int Activity_StatisticsReward_NeedFight2 = 5;
	public const int Activity_StatisticsReward_NeedFight3 = 6;
	public const int Activity_StatisticsReward_NeedFight4 = 7;
	public const int Activity_StatisticsReward_NeedFight5 = 8;
	public const int Activity_StatisticsReward_Reward1 = 9;
	public const int Activity_StatisticsReward_Reward2 = 10;
	public const int Activity_StatisticsReward_Reward3 = 11;
	public const int Activity_StatisticsReward_Reward4 = 12;
	public const int Activity_StatisticsReward_Reward5 = 13;
	public const int Activity_StatisticsReward_Reward1Show = 14;
	public const int Activity_StatisticsReward_Reward2Show = 15;
	public const int Activity_StatisticsReward_Reward3Show = 16;
	/// <summary>
	/// Activity_ActivityShowCongfig spans five values, 0 through 4; the group name is used as
	/// written.
	/// </summary>
	public const int Activity_ActivityShowCongfig_ID = 0;
	public const int Activity_ActivityShowCongfig_ActivityID = 1;
	public const int Activity_ActivityShowCongfig_TempletID = 2;
	public const int Activity_ActivityShowCongfig_ConfigName = 3;
	public const int Activity_ActivityShowCongfig_Content = 4;
	/// <summary>
	/// Activity_ActivityCondition spans thirty-eight values, 0 through 37.
	/// </summary>
	public const int Activity_ActivityCondition_Id = 0;
	public const int Activity_ActivityCondition_ActivityName = 1;
	public const int Activity_ActivityCondition_ActivityIcon = 2;
	public const int Activity_ActivityCondition_Vip = 3;
	public const int Activity_ActivityCondition_type = 4;
	public const int Activity_ActivityCondition_templet = 5;
	public const int Activity_ActivityCondition_ConfigId = 6;
	public const int Activity_ActivityCondition_Reward = 7;
	public const int Activity_ActivityCondition_BeginCondition = 8;
	public const int Activity_ActivityCondition_ActiveBeginTime = 9;
	public const int Activity_ActivityCondition_ActiveEndTime = 10;
	public const int Activity_ActivityCondition_Week = 11;
	public const int Activity_ActivityCondition_ActivitySkip = 12;
	public const int Activity_ActivityCondition_RewardID = 13;
	public const int Activity_ActivityCondition_Param = 14;
	/// <summary>
	/// CheckDayBeginTime and DayBeginTime sit at 15 and 16, while ActiveBeginTime and ActiveEndTime
	/// sit earlier at 9 and 10.
	/// </summary>
	public const int Activity_ActivityCondition_CheckDayBeginTime = 15;
	public const int Activity_ActivityCondition_DayBeginTime = 16;
	public const int Activity_ActivityCondition_OpenType = 17;
	public const int Activity_ActivityCondition_OpenDay = 18;
	public const int Activity_ActivityCondition_Duration = 19;
	public const int Activity_ActivityCondition_Loop = 20;
	public const int Activity_ActivityCondition_ExchangeTimeDay = 21;
	public const int Activity_ActivityCondition_Order = 22;
	public const int Activity_ActivityCondition_functionID = 23;
	public const int Activity_ActivityCondition_effect = 24;
	public const int Activity_ActivityCondition_AnnounceTime = 25;
	/// <summary>
	/// The mail and chat members run PredictMail 26 through SendChannel 32.
	/// </summary>
	public const int Activity_ActivityCondition_PredictMail = 26;
	public const int Activity_ActivityCondition_BeginMail = 27;
	public const int Activity_ActivityCondition_ChatType = 28;
	public const int Activity_ActivityCondition_ChatText = 29;
	public const int Activity_ActivityCondition_PreChatText = 30;
	public const int Activity_ActivityCondition_PreSendTime = 31;
	public const int Activity_ActivityCondition_SendChannel = 32;
	public const int Activity_ActivityCondition_BUFF = 33;
	public const int Activity_ActivityCondition_NextActivity = 34;
	public const int Activity_ActivityCondition_DeleteItem = 35;
	public const int Activity_ActivityCondition_exchangetime = 36;
	public const int Activity_ActivityCondition_LinkID = 37;
	/// <summary>
	/// Activity_ActivityNotice spans eight values, 0 through 7, with the three ActNotice time
	/// members at 5, 6, 7.
	/// </summary>
	public const int Activity_ActivityNotice_Id = 0;
	public const int Activity_ActivityNotice_PageName = 1;
	public const int Activity_ActivityNotice_PageType = 2;
	public const int Activity_ActivityNotice_PageTexture = 3;
	public const int Activity_ActivityNotice_Context = 4;
	public const int Activity_ActivityNotice_ActNoticeBeginTime = 5;
	public const int Activity_ActivityNotice_ActNoticeEndTime = 6;
	public const int Activity_ActivityNotice_ActNoticeTime = 7;
	/// <summary>
	/// Mail_Mail1 spans fourteen values, 0 through 13; each of Title and Content has a Param
	/// member, at 5 and 6.
	/// </summary>
	public const int Mail_Mail1_ID = 0;
	public const int Mail_Mail1_Type = 1;
	public const int Mail_Mail1_SubType = 2;
	public const int Mail_Mail1_Title = 3;
	public const int Mail_Mail1_Content = 4;
	public const int Mail_Mail1_TitleParam = 5;
	public const int Mail_Mail1_ContentParam = 6;
	public const int Mail_Mail1_Icon = 7;
	public const int Mail_Mail1_Sender = 8;
	public const int Mail_Mail1_Module = 9;
	public const int Mail_Mail1_Reward = 10;
	public const int Mail_Mail1_Showtype = 11;
	public const int Mail_Mail1_Param1 = 12;
	public const int Mail_Mail1_Buff = 13;
	/// <summary>
	/// Activity_SiegeMonsterReward spans five values, 0 through 4.
	/// </summary>
	public const int Activity_SiegeMonsterReward_Id = 0;
	public const int Activity_SiegeMonsterReward_PersonalScore = 1;
	public const int Activity_SiegeMonsterReward_UnionScore = 2;
	public const int Activity_SiegeMonsterReward_Award = 3;
	public const int Activity_SiegeMonsterReward_AwardShow = 4;
	/// <summary>
	/// Activity_SiegeMonsterNumberList spans three values, 0 through 2.
	/// </summary>
	public const int Activity_SiegeMonsterNumberList_Id = 0;
	public const int Activity_SiegeMonsterNumberList_ActiveReward = 1;
	public const int Activity_SiegeMonsterNumberList_MaxWave = 2;
	/// <summary>
	/// Activity_SiegeMonsterRankReward spans five values, 0 through 4.
	/// </summary>
	public const int Activity_SiegeMonsterRankReward_Id = 0;
	public const int Activity_SiegeMonsterRankReward_RewardType = 1;
	public const int Activity_SiegeMonsterRankReward_Order = 2;
	public const int Activity_SiegeMonsterRankReward_Award = 3;
	public const int Activity_SiegeMonsterRankReward_AwardShow = 4;
	/// <summary>
	/// Activity_SupplyCollect spans ten values, 0 through 9; Probability is 7 and Probability2 is
	/// 9, with DailyLimit between them.
	/// </summary>
	public const int Activity_SupplyCollect_Id = 0;
	public const int Activity_SupplyCollect_Type = 1;
	public const int Activity_SupplyCollect_param = 2;
	public const int Activity_SupplyCollect_ActivityID = 3;
	public const int Activity_SupplyCollect_NAME = 4;
	public const int Activity_SupplyCollect_DES = 5;
	public const int Activity_SupplyCollect_itemID = 6;
	public const int Activity_SupplyCollect_Probability = 7;
	public const int Activity_SupplyCollect_DailyLimit = 8;
	public const int Activity_SupplyCollect_Probability2 = 9;
	/// <summary>
	/// Activity_SupplyCollectRank spans six values, 0 through 5; it has ActivityID at 2, which
	/// pushes Order, Award and AwardShow to 3, 4, 5, one above their numbers in
	/// Activity_SiegeMonsterRankReward.
	/// </summary>
	public const int Activity_SupplyCollectRank_Id = 0;
	public const int Activity_SupplyCollectRank_RewardType = 1;
	public const int Activity_SupplyCollectRank_ActivityID = 2;
	public const int Activity_SupplyCollectRank_Order = 3;
	public const int Activity_SupplyCollectRank_Award = 4;
	public const int Activity_SupplyCollectRank_AwardShow = 5;
	/// <summary>
	/// Activity_WarCoinDrop spans seven values, 0 through 6.
	/// </summary>
	public const int Activity_WarCoinDrop_Id = 0;
	public const int Activity_WarCoinDrop_name = 1;
	public const int Activity_WarCoinDrop_icon = 2;
	public const int Activity_WarCoinDrop_ItemDrop = 3;
	public const int Activity_WarCoinDrop_ItemWeight = 4;
	public const int Activity_WarCoinDrop_Gear = 5;
	public const int Activity_WarCoinDrop_Price = 6;
	/// <summary>
	/// Story_Story spans four values, 0 through 3.
	/// </summary>
	public const int Story_Story_ID = 0;
	public const int Story_Story_TextId = 1;
	public const int Story_Story_Id1 = 2;
	public const int Story_Story_Id2 = 3;
	/// <summary>
	/// Global_notice spans fifteen values, 0 through 14, with member names in capitals used as
	/// written.
	/// </summary>
	public const int Global_notice_ID = 0;
	public const int Global_notice_TYPE = 1;
	public const int Global_notice_COTYPE = 2;
	public const int Global_notice_TITLE = 3;
	public const int Global_notice_DES = 4;
	public const int Global_notice_NOTICE = 5;
	public const int Global_notice_OFFLINE = 6;
	public const int Global_notice_OFFLINENR = 7;
	public const int Global_notice_DEFAULT = 8;
	public const int Global_notice_SHOW = 9;
	public const int Global_notice_HEADQUARTER = 10;
	public const int Global_notice_POWER = 11;
	public const int Global_notice_MISSION = 12;
	public const int Global_notice_LIMIT = 13;
	public const int Global_notice_SHARE = 14;
	/// <summary>
	/// Government_Official spans seven values, 0 through 6.
	/// </summary>
	public const int Government_Official_Id = 0;
	public const int Government_Official_Name = 1;
	public const int Government_Official_Grade = 2;
	public const int Government_Official_BuffID = 3;
	public const int Government_Official_AppointGrade = 4;
	public const int Government_Official_Privilege = 5;
	public const int Government_Official_Icon = 6;
	/// <summary>
	/// MapSetting_Turret spans seven values, 0 through 6; its last member has a double underscore,
	/// MapSetting_Turret__RangeId, and must be referenced with that exact spelling.
	/// </summary>
	public const int MapSetting_Turret_ID = 0;
	public const int MapSetting_Turret_BuildId = 1;
	public const int MapSetting_Turret_Xcoord = 2;
	public const int MapSetting_Turret_Ycoord = 3;
	public const int MapSetting_Turret_SurfaceType = 4;
	public const int MapSetting_Turret_name = 5;
	public const int MapSetting_Turret__RangeId = 6;
	/// <summary>
	/// Government_GovWarLog spans six values, 0 through 5, the same names and numbers as
	/// Government_TurretLog; its final member Government_GovWarLog_ keeps slot 5.
	/// </summary>
	public const int Government_GovWarLog_ID = 0;
	public const int Government_GovWarLog_Type = 1;
	public const int Government_GovWarLog_Enable = 2;
	public const int Government_GovWarLog_Content = 3;
	public const int Government_GovWarLog_Param = 4;
	public const int Government_GovWarLog_ = 5;
	/// <summary>
	/// Government_TurretLog spans six values, 0 through 5.
	/// </summary>
	public const int Government_TurretLog_ID = 0;
	public const int Government_TurretLog_Type = 1;
	public const int Government_TurretLog_Enable = 2;
	public const int Government_TurretLog_Content = 3;
	public const int Government_TurretLog_Param = 4;
	public const int Government_TurretLog_ = 5;
	/// <summary>
	/// Global_nationality spans three values, 0 through 2.
	/// </summary>
	public const int Global_nationality_id = 0;
	public const int Global_nationality_text = 1;
	public const int Global_nationality_texture = 2;
	/// <summary>
	/// MapSetting_StrongholdRule spans thirteen values, 0 through 12; its first ten members, ID
	/// through DayDrop at 0 to 9, match MapSetting_FortressRule exactly.
	/// </summary>
	public const int MapSetting_StrongholdRule_ID = 0;
	public const int MapSetting_StrongholdRule_BuildId = 1;
	public const int MapSetting_StrongholdRule_Xcoord = 2;
	public const int MapSetting_StrongholdRule_Ycoord = 3;
	public const int MapSetting_StrongholdRule_SurfaceType = 4;
	public const int MapSetting_StrongholdRule_name = 5;
	public const int MapSetting_StrongholdRule_Locktype = 6;
	public const int MapSetting_StrongholdRule_SurfaceID = 7;
	public const int MapSetting_StrongholdRule_UnionBuff = 8;
	public const int MapSetting_StrongholdRule_DayDrop = 9;
	public const int MapSetting_StrongholdRule_order = 10;
	public const int MapSetting_StrongholdRule_OpenOrder = 11;
	public const int MapSetting_StrongholdRule_foundation = 12;
	/// <summary>
	/// MapSetting_FortressRule spans ten values, 0 through 9, and lacks the order, OpenOrder and
	/// foundation members that MapSetting_StrongholdRule adds at 10 to 12.
	/// </summary>
	public const int MapSetting_FortressRule_ID = 0;
	public const int MapSetting_FortressRule_BuildId = 1;
	public const int MapSetting_FortressRule_Xcoord = 2;
	public const int MapSetting_FortressRule_Ycoord = 3;
	public const int MapSetting_FortressRule_SurfaceType = 4;
	public const int MapSetting_FortressRule_name = 5;
	public const int MapSetting_FortressRule_Locktype = 6;
	public const int MapSetting_FortressRule_SurfaceID = 7;
	public const int MapSetting_FortressRule_UnionBuff = 8;
	public const int MapSetting_FortressRule_DayDrop = 9;
	/// <summary>
	/// Activity_ActivityForecast spans six values, 0 through 5.
	/// </summary>
	public const int Activity_ActivityForecast_Id = 0;
	public const int Activity_ActivityForecast_Order = 1;
	public const int Activity_ActivityForecast_Title = 2;
	public const int Activity_ActivityForecast_Image = 3;
	public const int Activity_ActivityForecast_Text1 = 4;
	public const int Activity_ActivityForecast_Text2 = 5;
	/// <summary>
	/// IAP_GoldTab spans six values, 0 through 5.
	/// </summary>
	public const int IAP_GoldTab_Id = 0;
	public const int IAP_GoldTab_GoldTabName = 1;
	public const int IAP_GoldTab_Order = 2;
	public const int IAP_GoldTab_Template = 3;
	public const int IAP_GoldTab_Sprite = 4;
	public const int IAP_GoldTab_Icon = 5;
	/// <summary>
	/// Building_Jail spans twenty values, 0 through 19.
	/// </summary>
	public const int Building_Jail_Id = 0;
	public const int Building_Jail_LabId = 1;
	public const int Building_Jail_BuildLevel = 2;
	public const int Building_Jail_AddPower = 3;
	public const int Building_Jail_Prisoner = 4;
	public const int Building_Jail_Prisontime = 5;
	/// <summary>
	/// Seven zone and cvalue pairs follow; zone k is 6 + 2(k - 1) and its cvalue one above, so
	/// zone4 is 12 and zone4cvalue 13, and pair 7 ends the group at 19.
	/// </summary>
	public const int Building_Jail_zone1 = 6;
	public const int Building_Jail_zone1cvalue = 7;
	public const int Building_Jail_zone2 = 8;
	public const int Building_Jail_zone2cvalue = 9;
	public const int Building_Jail_zone3 = 10;
	public const int Building_Jail_zone3cvalue = 11;
	public const int Building_Jail_zone4 = 12;
	public const int Building_Jail_zone4cvalue = 13;
	public const int Building_Jail_zone5 = 14;
	public const int Building_Jail_zone5cvalue = 15;
	public const int Building_Jail_zone6 = 16;
	public const int Building_Jail_zone6cvalue = 17;
	public const int Building_Jail_zone7 = 18;
	public const int Building_Jail_zone7cvalue = 19;
	/// <summary>
	/// Skill_SLGSkill spans twenty-seven values, 0 through 26, with SLGSkillId at 1 separate from
	/// ID at 0.
	/// </summary>
	public const int Skill_SLGSkill_ID = 0;
	public const int Skill_SLGSkill_SLGSkillId = 1;
	public const int Skill_SLGSkill_level = 2;
	public const int Skill_SLGSkill_Name = 3;
	public const int Skill_SLGSkill_IconId = 4;
	public const int Skill_SLGSkill_Description = 5;
	public const int Skill_SLGSkill_LongDescription = 6;
	public const int Skill_SLGSkill_LevelDescription = 7;
	/// <summary>
	/// Five type-and-value pairs run ActiveType 8 through SpurtingValue 18, except CountType at 14
	/// is followed by Count and IntervalCount, so SpurtingType lands at 17.
	/// </summary>
	public const int Skill_SLGSkill_ActiveType = 8;
	public const int Skill_SLGSkill_ActiveValue = 9;
	public const int Skill_SLGSkill_SearchType = 10;
	public const int Skill_SLGSkill_SearchValue = 11;
	public const int Skill_SLGSkill_SkillType = 12;
	public const int Skill_SLGSkill_SkillValue = 13;
	public const int Skill_SLGSkill_CountType = 14;
	public const int Skill_SLGSkill_Count = 15;
	public const int Skill_SLGSkill_IntervalCount = 16;
	public const int Skill_SLGSkill_SpurtingType = 17;
	public const int Skill_SLGSkill_SpurtingValue = 18;
	public const int Skill_SLGSkill_Crit = 19;
	public const int Skill_SLGSkill_CriticalDmg = 20;
	public const int Skill_SLGSkill_Resistance = 21;
	public const int Skill_SLGSkill_AddSkill = 22;
	public const int Skill_SLGSkill_IsExplode = 23;
	public const int Skill_SLGSkill_ExplodeId = 24;
	public const int Skill_SLGSkill_radius = 25;
	public const int Skill_SLGSkill_Prefab = 26;
	/// <summary>
	/// Item_Convert spans five values, 0 through 4.
	/// </summary>
	public const int Item_Convert_ID = 0;
	public const int Item_Convert_Type = 1;
	public const int Item_Convert_ConvertId = 2;
	public const int Item_Convert_Item = 3;
	public const int Item_Convert_NeedItem = 4;
	/// <summary>
	/// MapSetting_Formation spans seven values, 0 through 6, and each Position member equals its
	/// own suffix, so Position5 is 5.
	/// </summary>
	public const int MapSetting_Formation_Id = 0;
	public const int MapSetting_Formation_Position1 = 1;
	public const int MapSetting_Formation_Position2 = 2;
	public const int MapSetting_Formation_Position3 = 3;
	public const int MapSetting_Formation_Position4 = 4;
	public const int MapSetting_Formation_Position5 = 5;
	public const int MapSetting_Formation_Position6 = 6;
	/// <summary>
	/// IAP_GiftpackTab spans three values, 0 through 2; its member at 1 is named GoldTabName, the
	/// same name and number as in IAP_GoldTab.
	/// </summary>
	public const int IAP_GiftpackTab_Id = 0;
	public const int IAP_GiftpackTab_GoldTabName = 1;
	public const int IAP_GiftpackTab_Order = 2;
	/// <summary>
	/// Activity_PVPATK spans nineteen values, 0 through 18; seven DropId members run 5 to 11 and
	/// their DropShow members 12 to 18, so each Show is its DropId plus 7, for example
	/// No51to100DropId 11 and No51to100DropShow 18.
	/// </summary>
	public const int Activity_PVPATK_Id = 0;
	public const int Activity_PVPATK_name = 1;
	public const int Activity_PVPATK_type = 2;
	public const int Activity_PVPATK_Rule = 3;
	public const int Activity_PVPATK_RewardId = 4;
	public const int Activity_PVPATK_No1DropId = 5;
	public const int Activity_PVPATK_No2DropId = 6;
	public const int Activity_PVPATK_No3DropId = 7;
	public const int Activity_PVPATK_No4to10DropId = 8;
	public const int Activity_PVPATK_No11to20DropId = 9;
	public const int Activity_PVPATK_No21to50DropId = 10;
	public const int Activity_PVPATK_No51to100DropId = 11;
	public const int Activity_PVPATK_No1DropShow = 12;
	public const int Activity_PVPATK_No2DropShow = 13;
	public const int Activity_PVPATK_No3DropShow = 14;
	public const int Activity_PVPATK_No4to10DropShow = 15;
	public const int Activity_PVPATK_No11to20DropShow = 16;
	public const int Activity_PVPATK_No21to50DropShow = 17;
	public const int Activity_PVPATK_No51to100DropShow = 18;
	/// <summary>
	/// IAP_GiftpackPopup spans seven values, 0 through 6; mod k is k + 1, so mod3 is 4.
	/// </summary>
	public const int IAP_GiftpackPopup_Id = 0;
	public const int IAP_GiftpackPopup_popup = 1;
	public const int IAP_GiftpackPopup_mod1 = 2;
	public const int IAP_GiftpackPopup_mod2 = 3;
	public const int IAP_GiftpackPopup_mod3 = 4;
	public const int IAP_GiftpackPopup_mod4 = 5;
	public const int IAP_GiftpackPopup_mod5 = 6;
	/// <summary>
	/// Chapters_ClimbRank spans six values, 0 through 5.
	/// </summary>
	public const int Chapters_ClimbRank_Id = 0;
	public const int Chapters_ClimbRank_Order = 1;
	public const int Chapters_ClimbRank_Award = 2;
	public const int Chapters_ClimbRank_AwardShow = 3;
	public const int Chapters_ClimbRank_WeekAward = 4;
	public const int Chapters_ClimbRank_WeekAwardShow = 5;
	/// <summary>
	/// Chapters_ClimbCondition spans six values, 0 through 5, the same names and numbers as
	/// Exp_RankCondition: Id, Type, Arg1 to Arg3, Description.
	/// </summary>
	public const int Chapters_ClimbCondition_Id = 0;
	public const int Chapters_ClimbCondition_Type = 1;
	public const int Chapters_ClimbCondition_Arg1 = 2;
	public const int Chapters_ClimbCondition_Arg2 = 3;
	public const int Chapters_ClimbCondition_Arg3 = 4;
	public const int Chapters_ClimbCondition_Description = 5;
	/// <summary>
	/// Activity_ActivityFlag spans three values, 0 through 2.
	/// </summary>
	public const int Activity_ActivityFlag_Id = 0;
	public const int Activity_ActivityFlag_Name = 1;
	public const int Activity_ActivityFlag_Icon = 2;
	/// <summary>
	/// Activity_ActivityVoteTime spans seven values, 0 through 6.
	/// </summary>
	public const int Activity_ActivityVoteTime_Id = 0;
	public const int Activity_ActivityVoteTime_Name = 1;
	public const int Activity_ActivityVoteTime_Icon = 2;
	public const int Activity_ActivityVoteTime_VoteBeginTime = 3;
	public const int Activity_ActivityVoteTime_VoteEndTime = 4;
	public const int Activity_ActivityVoteTime_AwardTime = 5;
	public const int Activity_ActivityVoteTime_ExchangeRate = 6;
	/// <summary>
	/// Exp_MilitaryRank spans fifteen values, 0 through 14; Condition1 to Condition3 run 3 to 5, so
	/// Condition k is 2 + k.
	/// </summary>
	public const int Exp_MilitaryRank_ID = 0;
	public const int Exp_MilitaryRank_RankLevel = 1;
	public const int Exp_MilitaryRank_RankGrade = 2;
	public const int Exp_MilitaryRank_Condition1 = 3;
	public const int Exp_MilitaryRank_Condition2 = 4;
	public const int Exp_MilitaryRank_Condition3 = 5;
	public const int Exp_MilitaryRank_LevelupConsume = 6;
	public const int Exp_MilitaryRank_LevelupRate = 7;
	public const int Exp_MilitaryRank_RankEffect = 8;
	public const int Exp_MilitaryRank_RankEffectShow = 9;
	public const int Exp_MilitaryRank_RankPkvalue = 10;
	public const int Exp_MilitaryRank_Icon = 11;
	public const int Exp_MilitaryRank_Name = 12;
	public const int Exp_MilitaryRank_RateAdd = 13;
	public const int Exp_MilitaryRank_RateMaxshow = 14;
	/// <summary>
	/// Exp_MilitaryRule spans three values, 0 through 2, and opens with RankLevel at 0, while
	/// Exp_MilitaryRank puts RankLevel at 1.
	/// </summary>
	public const int Exp_MilitaryRule_RankLevel = 0;
	public const int Exp_MilitaryRule_RankGrade = 1;
	public const int Exp_MilitaryRule_PlaylvlMax = 2;
	/// <summary>
	/// Exp_RankCondition spans six values, 0 through 5.
	/// </summary>
	public const int Exp_RankCondition_Id = 0;
	public const int Exp_RankCondition_Type = 1;
	public const int Exp_RankCondition_Arg1 = 2;
	public const int Exp_RankCondition_Arg2 = 3;
	public const int Exp_RankCondition_Arg3 = 4;
	public const int Exp_RankCondition_Description = 5;
	/// <summary>
	/// Soldier_SoldierStrength spans twelve values, 0 through 11.
	/// </summary>
	public const int Soldier_SoldierStrength_ID = 0;
	public const int Soldier_SoldierStrength_SoldierId = 1;
	public const int Soldier_SoldierStrength_SoldierPos = 2;
	public const int Soldier_SoldierStrength_AddArmy = 3;
	public const int Soldier_SoldierStrength_AddAttr = 4;
	public const int Soldier_SoldierStrength_sign = 5;
	public const int Soldier_SoldierStrength_BaseValue = 6;
	public const int Soldier_SoldierStrength_GrowValue = 7;
	public const int Soldier_SoldierStrength_ExtraAttribute = 8;
	public const int Soldier_SoldierStrength_Name = 9;
	public const int Soldier_SoldierStrength_Icon = 10;
	public const int Soldier_SoldierStrength_AttributeText = 11;
	/// <summary>
	/// Soldier_StrengthLevel spans five values, 0 through 4.
	/// </summary>
	public const int Soldier_StrengthLevel_ID = 0;
	public const int Soldier_StrengthLevel_LevelConsume = 1;
	public const int Soldier_StrengthLevel_AttributeNum = 2;
	public const int Soldier_StrengthLevel_AttributeMax = 3;
	public const int Soldier_StrengthLevel_AttributePkvalue = 4;
	/// <summary>
	/// Soldier_StrengthAttribute spans seven values, 0 through 6; AttributePkvalue is 5 here but 4
	/// in Soldier_StrengthLevel.
	/// </summary>
	public const int Soldier_StrengthAttribute_ID = 0;
	public const int Soldier_StrengthAttribute_sign = 1;
	public const int Soldier_StrengthAttribute_SoliderId = 2;
	public const int Soldier_StrengthAttribute_Attribute = 3;
	public const int Soldier_StrengthAttribute_AttributeValue = 4;
	public const int Soldier_StrengthAttribute_AttributePkvalue = 5;
	public const int Soldier_StrengthAttribute_AttributeText = 6;
	/// <summary>
	/// Soldier_SoldierBaptize spans three values, 0 through 2.
	/// </summary>
	public const int Soldier_SoldierBaptize_ID = 0;
	public const int Soldier_SoldierBaptize_ItemComsume = 1;
	public const int Soldier_SoldierBaptize_GoldConsume = 2;
	/// <summary>
	/// Rune_Rune spans seven values, 0 through 6.
	/// </summary>
	public const int Rune_Rune_ID = 0;
	public const int Rune_Rune_RuneType = 1;
	public const int Rune_Rune_Level = 2;
	public const int Rune_Rune_NeedMaterial = 3;
	public const int Rune_Rune_Recycling = 4;
	public const int Rune_Rune_RuneAttribute = 5;
	public const int Rune_Rune_RunePkvalue = 6;
	/// <summary>
	/// Rune_RunePos spans three values, 0 through 2.
	/// </summary>
	public const int Rune_RunePos_ID = 0;
	public const int Rune_RunePos_RuneType = 1;
	public const int Rune_RunePos_NeedPlayerlvl = 2;
	/// <summary>
	/// Rune_RuneUnlock spans two values, 0 and 1.
	/// </summary>
	public const int Rune_RuneUnlock_ID = 0;
	public const int Rune_RuneUnlock_NeedGold = 1;
	/// <summary>
	/// Rune_RuneChest spans six values, 0 through 5.
	/// </summary>
	public const int Rune_RuneChest_Id = 0;
	public const int Rune_RuneChest_Type = 1;
	public const int Rune_RuneChest_Label = 2;
	public const int Rune_RuneChest_CostItem = 3;
	public const int Rune_RuneChest_CostMoney = 4;
	public const int Rune_RuneChest_DropID = 5;
	/// <summary>
	/// MobaMapSetting_MobaRank spans eight values, 0 through 7.
	/// </summary>
	public const int MobaMapSetting_MobaRank_Id = 0;
	public const int MobaMapSetting_MobaRank_RankName = 1;
	public const int MobaMapSetting_MobaRank_RankIcon = 2;
	public const int MobaMapSetting_MobaRank_RankStar = 3;
	public const int MobaMapSetting_MobaRank_ProtectNeed = 4;
	public const int MobaMapSetting_MobaRank_StarupNeed = 5;
	public const int MobaMapSetting_MobaRank_RankReward = 6;
	public const int MobaMapSetting_MobaRank_Rankbg = 7;
	/// <summary>
	/// MobaMapSetting_BuildingRule spans twenty values, 0 through 19; MobaSoilder, Formation,
	/// HeroID and HeroAdd sit at 9 to 12, one above their numbers in GuildMoba_GuildMobaBuilding
	/// because this group has Camp at 2.
	/// </summary>
	public const int MobaMapSetting_BuildingRule_ID = 0;
	public const int MobaMapSetting_BuildingRule_SceneEntryType = 1;
	public const int MobaMapSetting_BuildingRule_Camp = 2;
	public const int MobaMapSetting_BuildingRule_Size = 3;
	public const int MobaMapSetting_BuildingRule_Xcoord = 4;
	public const int MobaMapSetting_BuildingRule_Ycoord = 5;
	public const int MobaMapSetting_BuildingRule_Name = 6;
	public const int MobaMapSetting_BuildingRule_Art = 7;
	public const int MobaMapSetting_BuildingRule_Icon = 8;
	public const int MobaMapSetting_BuildingRule_MobaSoilder = 9;
	public const int MobaMapSetting_BuildingRule_Formation = 10;
	public const int MobaMapSetting_BuildingRule_HeroID = 11;
	public const int MobaMapSetting_BuildingRule_HeroAdd = 12;
	public const int MobaMapSetting_BuildingRule_Reward = 13;
	public const int MobaMapSetting_BuildingRule_MobaBuff = 14;
	public const int MobaMapSetting_BuildingRule_AttackedBuff = 15;
	public const int MobaMapSetting_BuildingRule_SeizeScore = 16;
	public const int MobaMapSetting_BuildingRule_EffectZone = 17;
	public const int MobaMapSetting_BuildingRule_IdleArt = 18;
	public const int MobaMapSetting_BuildingRule_TotalScore = 19;
	/// <summary>
	/// MobaMapSetting_MobaTech spans fourteen values, 0 through 13; MaxLevel is 2 and Level is 3
	/// here.
	/// </summary>
	public const int MobaMapSetting_MobaTech_ID = 0;
	public const int MobaMapSetting_MobaTech_TechId = 1;
	public const int MobaMapSetting_MobaTech_MaxLevel = 2;
	public const int MobaMapSetting_MobaTech_Level = 3;
	public const int MobaMapSetting_MobaTech_Icon = 4;
	public const int MobaMapSetting_MobaTech_Name = 5;
	public const int MobaMapSetting_MobaTech_Desc = 6;
	public const int MobaMapSetting_MobaTech_Detail = 7;
	public const int MobaMapSetting_MobaTech_NeedScore = 8;
	public const int MobaMapSetting_MobaTech_NeedGold = 9;
	public const int MobaMapSetting_MobaTech_TechAttribute = 10;
	public const int MobaMapSetting_MobaTech_TechPower = 11;
	public const int MobaMapSetting_MobaTech_Text = 12;
	public const int MobaMapSetting_MobaTech_PaceNeed = 13;
	/// <summary>
	/// MobaMapSetting_MobaShop spans seven values, 0 through 6, with NeedScore and NeedGold at 3
	/// and 4.
	/// </summary>
	public const int MobaMapSetting_MobaShop_ID = 0;
	public const int MobaMapSetting_MobaShop_ItemID = 1;
	public const int MobaMapSetting_MobaShop_Num = 2;
	public const int MobaMapSetting_MobaShop_NeedScore = 3;
	public const int MobaMapSetting_MobaShop_NeedGold = 4;
	public const int MobaMapSetting_MobaShop_MaxBuy = 5;
	public const int MobaMapSetting_MobaShop_PaceNeed = 6;
	/// <summary>
	/// MobaMapSetting_MobaHero spans eleven values, 0 through 10, and opens with HeroID at 0 rather
	/// than an Id member; NeedScore and NeedGold sit at 8 and 9 here.
	/// </summary>
	public const int MobaMapSetting_MobaHero_HeroID = 0;
	public const int MobaMapSetting_MobaHero_HeroStar = 1;
	public const int MobaMapSetting_MobaHero_HeroLevel = 2;
	public const int MobaMapSetting_MobaHero_SlgskillId = 3;
	public const int MobaMapSetting_MobaHero_HeroAttribute = 4;
	public const int MobaMapSetting_MobaHero_HeroPower = 5;
	public const int MobaMapSetting_MobaHero_IsSold = 6;
	public const int MobaMapSetting_MobaHero_PaceNeed = 7;
	public const int MobaMapSetting_MobaHero_NeedScore = 8;
	public const int MobaMapSetting_MobaHero_NeedGold = 9;
	public const int MobaMapSetting_MobaHero_Quality = 10;
	/// <summary>
	/// MobaMapSetting_MobaMonster spans ten values, 0 through 9.
	/// </summary>
	public const int MobaMapSetting_MobaMonster_Id = 0;
	public const int MobaMapSetting_MobaMonster_Name = 1;
	public const int MobaMapSetting_MobaMonster_Soilder = 2;
	public const int MobaMapSetting_MobaMonster_Formation = 3;
	public const int MobaMapSetting_MobaMonster_KillAward = 4;
	public const int MobaMapSetting_MobaMonster_Picture = 5;
	public const int MobaMapSetting_MobaMonster_ShowTime = 6;
	public const int MobaMapSetting_MobaMonster_MaxNum = 7;
	public const int MobaMapSetting_MobaMonster_ReferenceFight = 8;
	public const int MobaMapSetting_MobaMonster_DropShow = 9;
	/// <summary>
	/// MobaMapSetting_MobaUnitInfo spans three values, 0 through 2, with ValueType before Value.
	/// </summary>
	public const int MobaMapSetting_MobaUnitInfo_ID = 0;
	public const int MobaMapSetting_MobaUnitInfo_ValueType = 1;
	public const int MobaMapSetting_MobaUnitInfo_Value = 2;
	/// <summary>
	/// MobaMapSetting_MobaMapGrade spans nine values, 0 through 8; it describes its area by
	/// PositionX, PositionY, WidthX, WidthY at 2 to 5 rather than by min and max bounds, and
	/// tileName, blockIcon and blockTitlebg close it at 6 to 8.
	/// </summary>
	public const int MobaMapSetting_MobaMapGrade_ID = 0;
	public const int MobaMapSetting_MobaMapGrade_Camp = 1;
	public const int MobaMapSetting_MobaMapGrade_PositionX = 2;
	public const int MobaMapSetting_MobaMapGrade_PositionY = 3;
	public const int MobaMapSetting_MobaMapGrade_WidthX = 4;
	public const int MobaMapSetting_MobaMapGrade_WidthY = 5;
	public const int MobaMapSetting_MobaMapGrade_tileName = 6;
	public const int MobaMapSetting_MobaMapGrade_blockIcon = 7;
	public const int MobaMapSetting_MobaMapGrade_blockTitlebg = 8;
	/// <summary>
	/// MobaMapSetting_MobaRole spans eight values, 0 through 7.
	/// </summary>
	public const int MobaMapSetting_MobaRole_ID = 0;
	public const int MobaMapSetting_MobaRole_Name = 1;
	public const int MobaMapSetting_MobaRole_Icon = 2;
	public const int MobaMapSetting_MobaRole_MaxNum = 3;
	public const int MobaMapSetting_MobaRole_RolePrivilege = 4;
	public const int MobaMapSetting_MobaRole_ScoreAdd = 5;
	public const int MobaMapSetting_MobaRole_SoldierAdd = 6;
	public const int MobaMapSetting_MobaRole_description = 7;
	/// <summary>
	/// MobaMapSetting_MobaTeam spans three values, 0 through 2.
	/// </summary>
	public const int MobaMapSetting_MobaTeam_ID = 0;
	public const int MobaMapSetting_MobaTeam_Name = 1;
	public const int MobaMapSetting_MobaTeam_Icon = 2;
	/// <summary>
	/// Skin_Skin spans nine values, 0 through 8.
	/// </summary>
	public const int Skin_Skin_ID = 0;
	public const int Skin_Skin_SkinType = 1;
	public const int Skin_Skin_MapArt = 2;
	public const int Skin_Skin_SkinLabel = 3;
	public const int Skin_Skin_SkinAttribute = 4;
	public const int Skin_Skin_SkinPower = 5;
	public const int Skin_Skin_GetType = 6;
	public const int Skin_Skin_Icon = 7;
	public const int Skin_Skin_RankNeed = 8;
	/// <summary>
	/// GetStrong_GetStrong spans twelve values, 0 through 11; the four function members run
	/// progressfunction 6, then checklockfunction 8, lockshowfunction 9, jumpfunction 10, with rate
	/// between at 7.
	/// </summary>
	public const int GetStrong_GetStrong_Id = 0;
	public const int GetStrong_GetStrong_parentId = 1;
	public const int GetStrong_GetStrong_parentBtn = 2;
	public const int GetStrong_GetStrong_name = 3;
	public const int GetStrong_GetStrong_icon = 4;
	public const int GetStrong_GetStrong_description = 5;
	public const int GetStrong_GetStrong_progressfunction = 6;
	public const int GetStrong_GetStrong_rate = 7;
	public const int GetStrong_GetStrong_checklockfunction = 8;
	public const int GetStrong_GetStrong_lockshowfunction = 9;
	public const int GetStrong_GetStrong_jumpfunction = 10;
	public const int GetStrong_GetStrong_order = 11;
	/// <summary>
	/// GetStrong_ForceEvaluation spans three values, 0 through 2.
	/// </summary>
	public const int GetStrong_ForceEvaluation_Id = 0;
	public const int GetStrong_ForceEvaluation_evaluation = 1;
	public const int GetStrong_ForceEvaluation_recommend = 2;
	/// <summary>
	/// PvpArena_PvpInfo spans two values, 0 and 1.
	/// </summary>
	public const int PvpArena_PvpInfo_ID = 0;
	public const int PvpArena_PvpInfo_Value = 1;
	/// <summary>
	/// PvpArena_DailyRankReward spans four values, 0 through 3, with the ranking bounds MinRanking
	/// and MaxRanking at 1 and 2.
	/// </summary>
	public const int PvpArena_DailyRankReward_ID = 0;
	public const int PvpArena_DailyRankReward_MinRanking = 1;
	public const int PvpArena_DailyRankReward_MaxRanking = 2;
	public const int PvpArena_DailyRankReward_Reward = 3;
	/// <summary>
	/// PvpArena_DailyReward spans three values, 0 through 2.
	/// </summary>
	public const int PvpArena_DailyReward_ID = 0;
	public const int PvpArena_DailyReward_NeedTimes = 1;
	public const int PvpArena_DailyReward_DailyReward = 2;
	/// <summary>
	/// PvpArena_PvpRobot spans eight values, 0 through 7.
	/// </summary>
	public const int PvpArena_PvpRobot_Id = 0;
	public const int PvpArena_PvpRobot_Level = 1;
	public const int PvpArena_PvpRobot_Pkvalue = 2;
	public const int PvpArena_PvpRobot_Name = 3;
	public const int PvpArena_PvpRobot_Soilder = 4;
	public const int PvpArena_PvpRobot_Formation = 5;
	public const int PvpArena_PvpRobot_HeroID = 6;
	public const int PvpArena_PvpRobot_HeroAdd = 7;
	/// <summary>
	/// GuildMoba_GuildMobaBuilding spans eighteen values, 0 through 17; the score members run
	/// PersonalScore 12, PersonalScoreGrow 13, GuildScore 14, GuildScoreGrow 15, each Grow one
	/// above its base.
	/// </summary>
	public const int GuildMoba_GuildMobaBuilding_ID = 0;
	public const int GuildMoba_GuildMobaBuilding_SceneEntryType = 1;
	public const int GuildMoba_GuildMobaBuilding_Size = 2;
	public const int GuildMoba_GuildMobaBuilding_Xcoord = 3;
	public const int GuildMoba_GuildMobaBuilding_Ycoord = 4;
	public const int GuildMoba_GuildMobaBuilding_Name = 5;
	public const int GuildMoba_GuildMobaBuilding_Art = 6;
	public const int GuildMoba_GuildMobaBuilding_Icon = 7;
	public const int GuildMoba_GuildMobaBuilding_MobaSoilder = 8;
	public const int GuildMoba_GuildMobaBuilding_Formation = 9;
	public const int GuildMoba_GuildMobaBuilding_HeroID = 10;
	public const int GuildMoba_GuildMobaBuilding_HeroAdd = 11;
	public const int GuildMoba_GuildMobaBuilding_PersonalScore = 12;
	public const int GuildMoba_GuildMobaBuilding_PersonalScoreGrow = 13;
	public const int GuildMoba_GuildMobaBuilding_GuildScore = 14;
	public const int GuildMoba_GuildMobaBuilding_GuildScoreGrow = 15;
	public const int GuildMoba_GuildMobaBuilding_MobaBuff = 16;
	public const int GuildMoba_GuildMobaBuilding_EffectZone = 17;
	/// <summary>
	/// GuildMoba_GuildMobaShop spans six values, 0 through 5.
	/// </summary>
	public const int GuildMoba_GuildMobaShop_ID = 0;
	public const int GuildMoba_GuildMobaShop_ItemID = 1;
	public const int GuildMoba_GuildMobaShop_Num = 2;
	public const int GuildMoba_GuildMobaShop_IsShow = 3;
	public const int GuildMoba_GuildMobaShop_NeedGold = 4;
	public const int GuildMoba_GuildMobaShop_MultipleGold = 5;
	/// <summary>
	/// GuildMoba_GuildMobaGlobal spans two values, 0 and 1.
	/// </summary>
	public const int GuildMoba_GuildMobaGlobal_ID = 0;
	public const int GuildMoba_GuildMobaGlobal_Value = 1;
	/// <summary>
	/// WorldCityWar_WorldCity spans sixteen values, 0 through 15, with FrontCity and BackCity at 3
	/// and 4 and PositionX and PositionY at 6 and 7.
	/// </summary>
	public const int WorldCityWar_WorldCity_ID = 0;
	public const int WorldCityWar_WorldCity_Name = 1;
	public const int WorldCityWar_WorldCity_MilitaryRank = 2;
	public const int WorldCityWar_WorldCity_FrontCity = 3;
	public const int WorldCityWar_WorldCity_BackCity = 4;
	public const int WorldCityWar_WorldCity_Size = 5;
	public const int WorldCityWar_WorldCity_PositionX = 6;
	public const int WorldCityWar_WorldCity_PositionY = 7;
	public const int WorldCityWar_WorldCity_Art = 8;
	public const int WorldCityWar_WorldCity_Icon = 9;
	public const int WorldCityWar_WorldCity_BattleId = 10;
	public const int WorldCityWar_WorldCity_SeizeReward = 11;
	public const int WorldCityWar_WorldCity_SeizeBuff = 12;
	public const int WorldCityWar_WorldCity_HonorYield = 13;
	public const int WorldCityWar_WorldCity_Capacity = 14;
	public const int WorldCityWar_WorldCity_FaceID = 15;
	/// <summary>
	/// WorldCityWar_BattleField spans six values, 0 through 5, and closes the class; here Soilder
	/// through HeroAdd take 1 to 4, the lowest numbers these four names have in any group.
	/// </summary>
	public const int WorldCityWar_BattleField_ID = 0;
	public const int WorldCityWar_BattleField_Soilder = 1;
	public const int WorldCityWar_BattleField_Formation = 2;
	public const int WorldCityWar_BattleField_HeroID = 3;
	public const int WorldCityWar_BattleField_HeroAdd = 4;
	public const int WorldCityWar_BattleField_Reward = 5;
}
