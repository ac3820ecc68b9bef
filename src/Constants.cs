/*
 * Global static settings read by other code: switches for fake data, cheats, logging, the Lua
 * bundle, the unit HUD and local level data, a frame limit of 30, and three battle-line ids.
 */
using Bravetec;

namespace Bravetec
{
	
	public class Constants {
		
		// 是否开启假数据
		public static bool ENABLE_FAKE_DATA = false;
		// 是否开启所有cheat
		public static bool ENABLE_CHEAT = true;
		// 帧率限制
		public static int Frame_Limitation = 30;
		// 是否启用本地日志
		public static bool LOG_ENABLE = true;
		// 是否debug网络
		public static bool LOG_NETWORK_ENABLE = true;
		// 是否使用本地lua文件
		public static bool USE_LUA_BUNDLE = false;
		// 是否启用hud
		public static bool SHOW_UNIT_HUD = true;
		// 是否使用本地关卡数据
		public static bool USE_LOCAL_LEVEL_DATA = false;
		
		public static int BATTLELINE_START_ID = 0;
		public static int BATTLELINE_END_ID = 100;
		public static int BATTLELINE_INIT_ID = 999;
	}
}
