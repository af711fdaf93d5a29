// Stand-in for the feedback mail helper that the main menu calls, not the helper itself: it opens
// a mail with a feedback subject through the engine's OpenURL.
using UnityEngine;

public static class AGameUtils {
	public static void SendFeedbackMail() {
		Application.OpenURL("mailto:feedback@example.com?subject=Feedback");
	}
}
