// Stand-in for the Google Analytics plugin (not the real one): each hit is logged as one line.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour {
	public void StartSession() {
		Debug.Log("Analytics session start");
	}

	public void LogScreen(string title) {
		Debug.Log("Analytics screen: " + title);
	}

	public void LogEvent(EventHitBuilder builder) {
		Debug.Log("Analytics event: " + builder.category + ", " + builder.action + ", " + builder.label + ", " + builder.value);
	}
}

public class EventHitBuilder {
	internal string category, action, label;
	internal long value;

	public EventHitBuilder SetEventCategory(string eventCategory) { category = eventCategory; return this; }
	public EventHitBuilder SetEventAction(string eventAction) { action = eventAction; return this; }
	public EventHitBuilder SetEventLabel(string eventLabel) { label = eventLabel; return this; }
	public EventHitBuilder SetEventValue(long eventValue) { value = eventValue; return this; }

	// Null when the category or the action is missing.
	public EventHitBuilder Validate() {
		return string.IsNullOrEmpty(category) || string.IsNullOrEmpty(action) ? null : this;
	}
}
