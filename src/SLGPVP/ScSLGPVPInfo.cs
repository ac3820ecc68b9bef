/*
 * Setup data for a battle: layouts and facing for the left and right phalanxes, per-type unit
 * layouts, players, a random seed, map data and config strings.
 */
using Fixedpoint;
using UnityEngine;

namespace Bravetec.SLGPVP
{
    public class ScSLGPVPInfo
    {
        public Vector3[] LeftPhalanxLayout;
        public Vector3[] RightPhalanxLayout;

        public Vector3 LeftDir;
        public Vector3 RightDir;

        public Vector3[] SoliderLayout;
        public Vector3[] TankLayout;
        /// <summary>
        /// ScBattPhalanx.InsPhalanx indexes these by unit slot number.
        /// </summary>
        public Vector3[] MGLayout;
        public Vector3[] PLayout;
        public ScSLGPlayer[] Players;
        public uint RandomSeed;

        public string MapData;

        public string strAConfig = "";
        public string strDConfig = "";
        public string strPhalanxConfig = "";
    }
}
