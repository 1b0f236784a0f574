/*
 * Reports a named custom metric to analytics each time the subscribed event fires while this
 * behaviour is enabled. The metric can be marked unique, and pending data can optionally be sent
 * at once.
 */
namespace SydeLin.Analytics
{
	using System;
	using SydeLin.EventSystem;
	
	public class HandleEventByAnalyticsCustomMetric : MonoBehaviourEx 
	{
		[UnityEngine.SerializeField]
		protected EventAsset.Subscribe _eventHandler;
		[UnityEngine.SerializeField]
		protected string _metricName;
		[UnityEngine.SerializeField]
		protected bool _unique;
		[UnityEngine.SerializeField]
		protected bool _flush;
		
		private void OnEnable()
		{
			_eventHandler += HandleEvent;
		}
		
		private void OnDisable()
		{
			_eventHandler -= HandleEvent;
		}
		
		private void HandleEvent(object sender, System.EventArgs args)
		{
			PlaytomicImpl.CustomMetric(_metricName, _unique);
			// Flushing sends this metric and any other pending analytics data straight away;
			// otherwise the metric waits for a later send.
			if(_flush)
			{
				PlaytomicImpl.Flush();
			}
		}
	} // HandleEventByAnalyticsCustomMetric

} // SydeLin.Analytics
