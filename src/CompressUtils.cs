/*
 * Compresses and decompresses data with zlib through the ComponentAce ZOutputStream, at three
 * levels: streams, byte arrays that wrap those streams, and strings that add UTF-8 and Base64
 * around the byte arrays. The stream and byte-array methods turn exceptions into a null result,
 * and DecompressBytes also logs the failing input through DebugUtils.LogError. CompressString and
 * DecompressString are inverses, so a string passed through both comes back unchanged.
 */
using System;
using System.Text;

namespace Bravetec
{
    public class CompressUtils
    {
        private static void CopyStream(System.IO.Stream input, System.IO.Stream output)
        {
            // The buffer is capped at 10000 bytes and shrinks to the input length for smaller
            // inputs. A zero-length input gives an empty buffer, Read returns 0 and nothing is
            // written. input.Length needs a stream that supports it, and copying starts at the
            // input's current position.
            long bufferSize = input.Length > 10000 ? 10000 : input.Length;
            byte[] buffer = new byte[bufferSize];
            int len;
            while ((len = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, len);
            }
            output.Flush();
        }

        /// <summary>
        /// 压缩二进制
        /// </summary>
        /// <param name="SourceByte"></param>
        /// <returns></returns>
        public static byte[] CompressBytes(byte[] SourceByte)
        {
            try
            {
                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(SourceByte);
                System.IO.Stream s = CompressStream(memoryStream);

                byte[] Result = new byte[s.Length];
                // Writing left the stream positioned at its end, so it is rewound before the
                // single Read that copies all of it. A null stream from CompressStream fails on
                // s.Length and ends in the catch.
                s.Position = 0;
                s.Read(Result, 0, Result.Length);
                return Result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 解压二进制
        /// </summary>
        /// <param name="SourceByte"></param>
        /// <returns></returns>
        public static byte[] DecompressBytes(byte[] SourceByte)
        {
            try
            {
                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(SourceByte);
                System.IO.Stream s = DecompressStream(memoryStream);

                byte[] Result = new byte[s.Length];
                s.Position = 0;
                s.Read(Result, 0, Result.Length);
                return Result;
            }
            catch (Exception e)
            {
                if (SourceByte == null)
                {
                    DebugUtils.LogError("DecompressBytes null!");
                    DebugUtils.LogError("Exception: " + e.Message);
                }
                else
                {
                    // Dumps every byte as a decimal followed by a comma; for example {1, 2} gives
                    // "DecompressBytes Error! Size: 2. Data: 1,2,". These logs appear only while
                    // Constants.LOG_ENABLE is set.
                    string dumpStr = "DecompressBytes Error! Size: " + SourceByte.Length + ". Data: ";
                    for (int i = 0; i < SourceByte.Length; ++i)
                    {
                        dumpStr = dumpStr + SourceByte[i] + ",";
                    }
                    DebugUtils.LogError(dumpStr);
                    DebugUtils.LogError("Exception: " + e.Message);
                }

                return null;
            }

        }

        /// <summary>
        /// 压缩流
        /// </summary>
        /// <param name="SourceStream"></param>
        /// <returns></returns>
        public static System.IO.Stream CompressStream(System.IO.Stream SourceStream)
        {
            try
            {
                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                ComponentAce.Compression.Libs.zlib.ZOutputStream zOutput = new ComponentAce.Compression.Libs.zlib.ZOutputStream(memoryStream, ComponentAce.Compression.Libs.zlib.zlibConst.Z_DEFAULT_COMPRESSION);
                CopyStream(SourceStream, zOutput);
                // finish pushes the rest of the deflated data into memoryStream, so reading before
                // it would give a truncated result. The inner memoryStream is returned, not
                // zOutput.
                zOutput.finish();
                return memoryStream;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 解压流
        /// </summary>
        /// <param name="SourceStream"></param>
        /// <returns></returns>
        public static System.IO.Stream DecompressStream(System.IO.Stream SourceStream)
        {
            try
            {
                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                // No compression level is passed, and that constructor form makes the stream
                // inflate what is copied into it instead of deflating it.
                ComponentAce.Compression.Libs.zlib.ZOutputStream zOutput = new ComponentAce.Compression.Libs.zlib.ZOutputStream(memoryStream);
                CopyStream(SourceStream, zOutput);
                zOutput.finish();
                return memoryStream;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 压缩字符串
        /// </summary>
        /// <param name="SourceString"></param>
        /// <returns></returns>
        public static string CompressString(string SourceString)
        {
            byte[] SourceByte = Encoding.UTF8.GetBytes(SourceString);
            byte[] TargetByte = CompressBytes(SourceByte);
            if (TargetByte != null)
            {
                return Convert.ToBase64String(TargetByte);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 解压字符串
        /// </summary>
        /// <param name="SourceString"></param>
        /// <returns></returns>
        public static string DecompressString(string SourceString)
        {
            // Invalid Base64 throws here with no catch. Valid Base64 that is not zlib data instead
            // returns null through DecompressBytes.
            byte[] SourceByte = Convert.FromBase64String(SourceString);
            byte[] TargetByte = DecompressBytes(SourceByte);
            if (TargetByte != null)
            {
                return Encoding.UTF8.GetString(TargetByte);
            }
            else
            {
                return null;
            }
        }
    }
}
