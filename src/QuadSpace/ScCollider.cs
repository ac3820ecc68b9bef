/*
 * Holds one object's axis-aligned bound, weight, owning unit, height and shield flag for storage
 * in the quad spaces. UpdatePos moves the bound in place, and a quad space relocates the collider
 * only when its Update runs afterwards.
 */
using Fixedpoint;
using UnityEngine;
using Bravetec.Unit;
namespace Bravetec.QuadSpace{
    public class ScCollider{
        public ScQuadRect Bound;
        public fInt Weight;
        private ScUnit _holdObj;
        public ScUnit HoldObj{
            set{
                _holdObj=value;
            }
            get{
                return _holdObj;
            }
        }
        /// <summary>
        /// 最大高度-1为没设置过
        /// </summary>
        public fInt Hight = (fInt)(-1);
        /// <summary>
        /// 盾墙标记
        /// </summary>
        public bool isShield = false;
        public ScCollider(){
            Bound = new ScQuadRect();
        }

        public ScCollider(fInt x,fInt y,fInt w,fInt h){
            Bound=new ScQuadRect(x,y,w,h);
        }

        public ScCollider(ScQuadRect rect){
            Bound=rect;
        }

        public void UpdatePos(fInt x,fInt y){
            Bound.SetPos(x,y);
        }
    }
}
