/// <summary>
/// 此文件的所有枚举都是有效地。
/// </summary>
namespace Bravetec.Event
{
    /// <summary>
    /// Starts at 1, so the default value 0 is neither Lock nor UnLock.
    /// </summary>
    public enum ScLockStatus
    {
        Lock = 1,
        UnLock = 2,
    }
}
