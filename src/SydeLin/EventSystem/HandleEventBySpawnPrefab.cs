/*
 * On each raise, instantiates the prefab and, when the parent proxy yields an object, reparents
 * the instance, optionally restoring the local position, rotation and scale it had before
 * reparenting.
 */
using UnityEngine;
using System;
using SydeLin;
namespace SydeLin.EventSystem{
    public class HandleEventBySpawnPrefab : MonoBehaviourEx {
        public EventAsset.Subscribe _eventHandler=null;
        [ChooseType("Parent After Spawn", typeof(SydeLin.GameObjectProxy))]
        public GameObjectProxy _prefabParent;
        public GameObject _prefabToSpawn=null;
        public bool _keepLocalPosition=true;
        public bool _keepLocalRotation=true;
        public bool _keepLocalScale=true;
        void OnEnable(){
            _eventHandler+=HandleEvent;
        }
        void OnDisable(){
            _eventHandler-=HandleEvent;
        }
        void HandleEvent(object sender, EventArgs e){
            GameObject instance=Instantiate(_prefabToSpawn) as GameObject;
            // The proxy converts to a GameObject through its implicit operator, which calls its
            // GetObject lookup.
            GameObject theParent=_prefabParent;
            if(theParent!=null && instance!=null){
                // Setting Transform.parent keeps the world pose, so local values shift; e.g. a
                // prefab at (0,1,0) put under an unrotated, unscaled parent at (5,0,0) would
                // become local (-5,1,0), and restoring gives local (0,1,0), world (5,1,0).
                Vector3 pos=instance.transform.localPosition;
                Vector3 scale=instance.transform.localScale;
                Quaternion rotate=instance.transform.localRotation;
                instance.transform.parent=theParent.transform;
                if(_keepLocalPosition) instance.transform.localPosition=pos;
                if(_keepLocalScale) instance.transform.localScale=scale;
                if(_keepLocalRotation) instance.transform.localRotation=rotate;
            }
        }
    }
}
