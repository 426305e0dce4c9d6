	/*
	 * On Android, attaches the thread to JNI and requests a Tapjoy connection with logging
	 * enabled; handlers subscribed in OnEnable log the outcome and, on success, report an action
	 * complete.
	 */
	using UnityEngine;
	using System.Collections.Generic;
	
	
	using SampleClassLibrary;
	
	public class CustomTapJoyScript : MonoBehaviour {
		
		private static string ENABLE_LOGGING_ANDROID = "enable_logging";
		
		
		void Start () {
			
			if (Application.platform == RuntimePlatform.Android){
				// JNI calls from this thread need it attached to the Java VM first.
				AndroidJNI.AttachCurrentThread();	
			}
			
			var connectFlags = new Dictionary<string, object>(); 
			
			if (Application.platform == RuntimePlatform.Android) {
				connectFlags.Add(ENABLE_LOGGING_ANDROID, true);
				TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", connectFlags);	
			}
		}
		
		void OnEnable() 
		{
			// OnEnable runs before Start, so both handlers are subscribed before the connect
			// request is made.
			TapjoyPlugin.connectCallSucceeded += HandleTapjoyConnectSuccess;
			TapjoyPlugin.connectCallFailed += HandleTapjoyConnectFailed;
		}
		
		
		void OnDisable() 
		{
			// Removing the handlers mirrors OnEnable, so the static events keep no handler of a
			// disabled component.
			TapjoyPlugin.connectCallSucceeded -= HandleTapjoyConnectSuccess;
			TapjoyPlugin.connectCallFailed -= HandleTapjoyConnectFailed;
		}
		
		public void HandleTapjoyConnectSuccess() 
		{
			Debug.Log ("C#: HandleTapjoyConnectSuccess");
			TapjoyPlugin.ActionComplete("YOUR_TAPJOY_ACTION_ID");
		}
		
		public void HandleTapjoyConnectFailed() 
		{
			Debug.Log ("C#: HandleTapjoyConnectFailed");
		}
	}
