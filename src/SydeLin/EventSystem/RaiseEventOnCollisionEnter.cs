/*
 * Each time a collision enters this object's collider, raises the event with a CollisionEventArgs
 * wrapping the collision details.
 */
using UnityEngine;

namespace SydeLin.EventSystem{
    /// <summary>
    /// 發生碰撞時，取得 CollisionEventArgs。
    /// </summary>
    public class RaiseEventOnCollisionEnter : MonoBehaviour {
        public CollisionEvent _eventToRaise;
        void OnCollisionEnter(Collision collisionInfo){
            _eventToRaise.Raise(this, new CollisionEventArgs(collisionInfo));
        }
    }
}
