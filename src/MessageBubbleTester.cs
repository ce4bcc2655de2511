/*
 * Test harness for the tutorial message bubble. Each click hides the bubble, waits two frames,
 * then shows a numbered message with the next dialog portrait in the rotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using snake.gameconfig;

public class MessageBubbleTester : MonoBehaviour {

	public TutorialMessageBubble tutorialMessageBubble;
	private int numMessages;
	private int heroIndex;
	private List<string> heroImageNames = new List<string>() {"momo_dialog","jack_dialog","luna_dialog"};

	private void Start()
	{
		Application.targetFrameRate = 30;
	}

	private string GenerateMessage() {
		numMessages++;
		return "Message " + numMessages;
	}

	public void OnClick() {
		StartCoroutine(MessageRoutine());
		
	}

	private IEnumerator MessageRoutine() {
		tutorialMessageBubble.HideMessageDialog(null);
		yield return null;
		yield return null;
		tutorialMessageBubble.ShowMessage(GenerateMessage(),heroImageNames[heroIndex]);
		// After the third portrait this wraps back to the first, so the print shows the portrait
		// the next click will use.
		heroIndex = (heroIndex+1)%heroImageNames.Count;
        print(heroImageNames[heroIndex]);
	}
}
