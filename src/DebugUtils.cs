/*
 * Gathers logging helpers gated by flags in Constants, an assert that throws, and a call-stack
 * formatter. It also holds byte helpers for hex, MD5 and BOM-aware UTF-8 decoding, plus a
 * recursive layer setter for GameObject hierarchies. Network logs have their own switch,
 * LOG_NETWORK_ENABLE, while normal, warning and error logs all depend on LOG_ENABLE. Turning
 * LOG_ENABLE off therefore also silences errors such as those from CompressUtils.
 */
using UnityEngine;

namespace Bravetec
{
    /// <summary>
    /// 工具类
    /// </summary>
    public class DebugUtils
    {
        #region 日志相关
        /// <summary>
        /// 网络
        /// </summary>
        /// <param name="_log"></param>
        public static void LogNetwork(string _log)
        {
            if (Constants.LOG_NETWORK_ENABLE)
            {
                Debug.Log("==Net==:" + _log);
            }
        }

        /// <summary>
        /// 普通日志
        /// </summary>
        /// <param name="_log"></param>
        public static void Log(string _log)
        {
            if (Constants.LOG_ENABLE)
            {
                Debug.Log("[HGAME]" + _log);
            }
        }

        /// <summary>
        /// 警告日志
        /// </summary>
        /// <param name="_log"></param>
        public static void LogWarning(string _log)
        {
            if (Constants.LOG_ENABLE)
            {
				Debug.LogWarning (_log);
            }
        }

        /// <summary>
        /// 错误日志
        /// </summary>
        /// <param name="_log"></param>
        public static void LogError(string _log)
        {
            if (Constants.LOG_ENABLE)
            {
				Debug.LogError (_log);
            }
        }

        /// <summary>
        ///  assert
        /// </summary>
        /// <param name="condition"></param>
        public static void Assert(bool condition)
        {
            // Throws whether or not logging is enabled, and with no message, so the failing call
            // can only be found from the exception's stack trace.
            if (!condition)
                throw new UnityException();
        }

        /// <summary>
        /// 打印调用堆栈
        /// </summary>
        /// <param name="maxframe">最大打印层级，小于等于0时完整打印所有输出。</param>
        public static string PrintCallStatck(int maxframe = 7)
        {
            string callstackString = "";

            // Passing true asks for file names and line numbers. Where they are unavailable, the
            // file name is null and the line is 0, which the concatenation prints as empty text
            // and 0. Frame 0 is this method itself.
            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);

            int count = st.FrameCount;
            for (int i = 0; i < count; i++)
            {
                string fileName = st.GetFrame(i).GetFileName();
                int lineNumber = st.GetFrame(i).GetFileLineNumber();
                string methodName = st.GetFrame(i).GetMethod().Name;
                callstackString += "\n" + fileName + " -- " + lineNumber + " -- " + methodName;

                // The break check comes after the frame is appended, so maxframe 7 lists frames 0
                // to 8, nine lines in all, each starting with a newline.
                if (maxframe > 0 && i > maxframe)
                {
                    break;
                }
            }

            return callstackString;
        }
        #endregion
    }
    /// <summary>
    /// 工具类
    /// </summary>
    public class Utils
    {
        #region 字符相关
        /// <summary>
        /// 字符串
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public static string GetString(byte[] _data)
        {
            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < _data.Length; i++)
            {
                // Writes each byte as two lowercase hex digits; for example {0x0A, 0xFF} gives
                // "0aff". The bytes are not decoded as text.
                sBuilder.Append(_data[i].ToString("x2"));
            }
            return sBuilder.ToString();
        }

        /// <summary>
        /// 检测是否含有Utf8Bom
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public static bool HasUtf8Bom(byte[] _data)
        {
            return (_data.Length >= 3 && _data[0] == 0xEF && _data[1] == 0xBB && _data[2] == 0xBF);
        }

        /// <summary>
        /// 转字符串，可以过滤utf8的bom信息
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public static string GetUtf8String(byte[] _data)
        {
            if (HasUtf8Bom(_data))
            {
                // Encoding.UTF8.GetString keeps a leading BOM as the character U+FEFF, so the
                // three BOM bytes are skipped explicitly. For example {0xEF, 0xBB, 0xBF, 0x41}
                // gives "A".
                return new System.Text.UTF8Encoding(false).GetString(_data, 3, _data.Length - 3);
            }
            else
            {
                return System.Text.Encoding.UTF8.GetString(_data);
            }
        }

        /// <summary>
        /// 获取字符的md5
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public static string GetMd5Hash(byte[] _data)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();

            // The 16-byte digest becomes 32 lowercase hex characters.
            byte[] hash = md5.ComputeHash(_data);

            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

            for (int i = 0; i < hash.Length; i++)
            {
                sBuilder.Append(hash[i].ToString("x2"));
            }

            return sBuilder.ToString();
        }

        /// <summary>
        /// 获取的md5
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string GetMd5Hash(string input)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            // Hashes the UTF-8 bytes of input, so for a given string this matches
            // GetMd5Hash(byte[]) called on Encoding.UTF8.GetBytes(input).
            byte[] data = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));
            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }
            return sBuilder.ToString();
        }

        /// <summary>
        /// 预先链接 MD5 相关库
        /// </summary>
        void PreLinkSomeLibraries()
        {
            object md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            if (md5 != null)
            { 
                // Do nothing
            }
        }
        #endregion

        #region 层级 Prefab 等资源加载接口

        public static void SetLayer(GameObject go, int layer)
        {
            go.layer = layer;

            Transform t = go.transform;
            for (int i = 0, imax = t.childCount; i < imax; ++i)
            {
                Transform child = t.GetChild(i);
                // Recurses depth-first, so the root and every descendant at any depth end up on
                // the same layer. A null go throws at the first assignment.
                SetLayer(child.gameObject, layer);
            }
        }
        #endregion
    }
}
