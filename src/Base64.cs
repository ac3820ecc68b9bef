/*
 * Converts strings to and from Base64 text. The string is turned into bytes with either the
 * platform's default encoding or an encoding named by the caller, and a null or empty name becomes
 * utf-8.
 */
using System;
using System.Text;

namespace Bravetec
{
    /// <summary>
    /// base64加密类
    /// </summary>
    public class Base64
    {
        /// <summary>
        /// base64加密
        /// 默认使用系统默认编码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string EncodeBase64(string code)
        {
            string encode = string.Empty;

            // A null code throws ArgumentNullException here, before the try, so the exception
            // reaches the caller. For example "A" becomes byte 0x41 and then "QQ==". Decode with
            // the same encoding used here, or non-ASCII characters may not come back the same.
            byte[] _code = Encoding.Default.GetBytes(code);

            try
            {
                //将要加密的字符串转换成Base64编码
                encode = Convert.ToBase64String(_code);
            }
            catch
            {
                encode = code;
            }
            return encode;
        }

        /// <summary>
        /// base64解密
        /// 默认使用系统默认编码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string DecodeBase64(string code)
        {
            string decode = string.Empty;

            // Malformed Base64 throws FormatException from this call, which sits outside the try.
            // Only the byte-to-text step falls back to returning the input.
            byte[] bytes = Convert.FromBase64String(code);
            try
            {
                decode = Encoding.Default.GetString(bytes);
            }
            catch
            {
                decode = code;
            }

            return decode;
        }

        /// <summary>
        /// base64加密
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string EncodeBase64(string code, string code_type)
        {
            //判断是否设置为null或empty,GetCodeType 编码类型
            GetCodeType(ref code_type);

            string encode = string.Empty;

            // An encoding name unknown to Encoding.GetEncoding throws ArgumentException here,
            // outside the try. In the decode overload the same lookup sits inside the try, so
            // there it returns the input unchanged instead.
            byte[] _code = Encoding.GetEncoding(code_type).GetBytes(code);

            try
            {
                //将要加密的字符串转换成Base64编码
                encode = Convert.ToBase64String(_code);
            }
            catch
            {
                encode = code;
            }

            return encode;
        }

        /// <summary>
        /// base64解密
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string DecodeBase64(string code, string code_type)
        {
            //判断是否设置为null或empty,GetCodeType 编码类型
            GetCodeType(ref code_type);

            string decode = string.Empty;

            byte[] bytes = Convert.FromBase64String(code);
            try
            {
                decode = Encoding.GetEncoding(code_type).GetString(bytes);
            }
            catch
            {
                decode = code;
            }

            return decode;
        }

        /// <summary> 
        /// 编码类型(默认为'utf-8')
        /// </summary>
        private static string GetCodeType(ref string code_type)
        {
            // The result is written back through ref and also returned. Both callers ignore the
            // return value and read the updated parameter.
            return code_type = string.IsNullOrEmpty(code_type) ? "utf-8" : code_type;
        }
    }
}
