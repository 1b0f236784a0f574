/*
 * Tracks the colliders inside this object's trigger, adding each one on enter and removing it on
 * exit.
 */
namespace SydeLin
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    [RequireComponent(typeof(Collider))]
    public class TriggersTouchingList : MonoBehaviour
    {
        private List<Collider> _touching = new List<Collider>(10);

        private void OnTriggerEnter(Collider other)
        {
            // Repeated enters add duplicate entries, and each exit removes one of them.
            _touching.Add(other);
        }

        private void OnTriggerExit(Collider other)
        {
            _touching.Remove(other);
        }

        private void OnDisable()
        {
            // Clearing on disable empties the list, so tracking starts again from nothing when
            // re-enabled.
            _touching.Clear();
        }

        public int NumTouching()
        {
            return _touching.Count;
        }

        public IEnumerable<Collider> GetAllTouching()
        {
            // Returns the live list, so its contents change as colliders enter and exit.
            return _touching;
        }
    }
}
