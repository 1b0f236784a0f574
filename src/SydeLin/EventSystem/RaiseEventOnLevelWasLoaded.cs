/*
 * When Unity reports a level load, logs its index and raises the event depending on _filterType:
 * for any level, only for levels in _filterLevels, or only for levels not in it.
 */
using UnityEngine;
using System.Linq;
using System;
using SydeLin;
namespace SydeLin.EventSystem{
    /// <summary>
    /// 已載入場景
    /// </summary>
    public class RaiseEventOnLevelWasLoaded : MonoBehaviour {
        [ObjectField(typeof(DefaultEvent))]
		public DefaultEvent _eventToRaise;
        public WhenToExecute _filterType=WhenToExecute.AnyLevelLoaded;
        public enum WhenToExecute{
            AnyLevelLoaded,
            FilterLevelLoaded,
            NonFilterLevelLoaded
        };
        public int[] _filterLevels;     
        void OnLevelWasLoaded(int levelNum){
            Debug.Log("OnLevelWasLoaded: "+levelNum);
            bool shouldRaiseEvent=false;
            if(_filterType==WhenToExecute.AnyLevelLoaded){
                shouldRaiseEvent=true;
            }else if(_filterType==WhenToExecute.FilterLevelLoaded){
                // Contains is the LINQ extension on the array; e.g. with {1, 3}, loading level 3
                // raises under FilterLevelLoaded but not under NonFilterLevelLoaded.
                shouldRaiseEvent=_filterLevels.Contains(levelNum);
            }else if(_filterType==WhenToExecute.NonFilterLevelLoaded){
                shouldRaiseEvent=!_filterLevels.Contains(levelNum);
            }
            if(shouldRaiseEvent){
                _eventToRaise.Raise(this, EventArgs.Empty);
            }
        }
    }
}
