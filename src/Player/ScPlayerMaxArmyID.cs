/*
 * Records the highest unlocked unit ID for each base unit ID. A stored value only ever rises, and
 * a lookup of an unknown base ID returns the base ID itself.
 */
using System.Collections.Generic;
namespace Bravetec.Player
{
  //---根据每个人解锁不同的最大兵种--        
  public class ScPlayerMaxArmyID
  {
    private Dictionary<int, int> mUnlockMaxArmyIDs = new Dictionary<int, int>();

    //---添加某兵种的最大ID---
    public void AddArmyID(int base_id, int max_id)
    {
      if (mUnlockMaxArmyIDs.ContainsKey(base_id))
      {
        // Keeps the larger value, so adding 5 and then 3 for the same base leaves 5.
        if (mUnlockMaxArmyIDs[base_id] < max_id)
        {
          mUnlockMaxArmyIDs[base_id] = max_id;
        }
      }
      else mUnlockMaxArmyIDs.Add(base_id, max_id);
    }
    public int GetMaxArmyID(int base_id)
    {
      // A base ID that was never added maps to itself, e.g. 100 gives 100.
      if (mUnlockMaxArmyIDs.ContainsKey(base_id))
        return mUnlockMaxArmyIDs[base_id];
      else
        return base_id;
    }
  }

}
