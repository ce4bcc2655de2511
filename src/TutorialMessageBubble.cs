/*
 * Shows a tutorial speech bubble with a character portrait and text, and plays appear and
 * disappear clips on a set of RectTransform animations. InitDependencies must run first, because
 * it hides the bubble and fills the sprite map that ShowMessage reads. ShowMessage and the hide
 * coroutine share closingMessageRoutine: showing the bubble while a hide is pending cancels that
 * hide, so its onClosed callback never runs. lastCharacterName decides whether showing the bubble
 * again replays the appear clip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TutorialMessageBubble : MonoBehaviour {

  private UIHelper uiHelper;

  [SerializeField]
  private GameObject messageParent;
  [SerializeField]
  private TextMeshProUGUI messageTextDisplay;

  [SerializeField]
  private Image heroImage;

  [SerializeField]
  private RectTransformAnimation[] messageAnimations;
  private const string appearAnimName = "appear";
  private const string disappearAnimName = "disappear";

  private Coroutine closingMessageRoutine;

  private string lastCharacterName;


  public Dictionary<string, Sprite> tutorialSprites;


  public void InitDependencies(GlobalContext globalContext) {

    uiHelper = globalContext.uiHelper;

    messageParent.SetActive(false);

    tutorialSprites = LoadSheet("TutorialSheet");
  }


  public void ShowMessage(string messageText, string heroImageName) {

    // An unknown sprite name leaves the previous portrait in place.
    SetHeroDialogImage(heroImageName);

    if(closingMessageRoutine != null) {
      StopCoroutine(closingMessageRoutine);
      closingMessageRoutine = null;
      messageParent.SetActive(true);

      for(int i = 0; i < messageAnimations.Length; ++i) {
        messageAnimations[i].Stop();
        messageAnimations[i].Play(appearAnimName);

        // If the speaker is the same as before the hide began, the appear clip jumps to its end so
        // the bubble does not visibly pop in again.
        if(lastCharacterName == heroImageName) {
          messageAnimations[i].GoToLastFrame();
        }
      }
    }
    else {
      // If the bubble is visible and the speaker is the same, only the text changes and no clip is
      // replayed.
      if(!messageParent.activeSelf || lastCharacterName != heroImageName) {
        messageParent.SetActive(true);

        for(int i = 0; i < messageAnimations.Length; ++i) {
          messageAnimations[i].Stop();
          messageAnimations[i].Play(appearAnimName);
        }

      }
    }

    lastCharacterName = heroImageName;

    messageTextDisplay.text = messageText;
  }

  private bool IsAnimationCompleted() {
    for(int i = 0; i < messageAnimations.Length; ++i) {
      if(messageAnimations[i].isPlaying) {
        return false;
      }
    }
    return true;
  }


  public void HideMessageDialog(Action onClosed = null) {
    closingMessageRoutine = StartCoroutine(HideMessageDialog_Routine(onClosed));
  }

  private IEnumerator HideMessageDialog_Routine(Action onClosed = null) {

    // This waits one frame at most, not until every animation has stopped.
    if(!IsAnimationCompleted()) {
      yield return null;
    }

    float animTime = 0f;
    if(messageParent.activeSelf) {
      for(int i = 0; i < messageAnimations.Length; ++i) {
        KeyAnimationClipAsset clip = messageAnimations[i].GetClip(disappearAnimName);
        if(clip != null) {
          // The wait covers the longest disappear clip: for example, clips of 0.3s and 0.5s give a
          // 0.5s wait. Animations without a disappear clip keep their current state.
          animTime = Mathf.Max(animTime, clip.speedAdjustedLength);

          messageAnimations[i].Stop();
          messageAnimations[i].Play(disappearAnimName);
        }
      }

      yield return new WaitForSeconds(animTime);
      messageParent.SetActive(false);
    }

    // The callback also runs when the bubble was already hidden and nothing was animated.
    if(onClosed != null) {
      onClosed();
    }

    closingMessageRoutine = null;
  }



  private void SetHeroDialogImage(string heroSpriteName) {
    Sprite heroSprite;
    if(tutorialSprites.TryGetValue(heroSpriteName, out heroSprite)) {
      heroImage.sprite = heroSprite;
    }
  }

  private Dictionary<string, Sprite> LoadSheet(string sheetName) {

    var sprites = Resources.LoadAll<Sprite>(sheetName);

    Dictionary<string, Sprite> spriteObjects = new Dictionary<string, Sprite>(sprites.Length);
    foreach(var sprite in sprites) {
      // Sprites are keyed by asset name, and if two sprites share a name, the last one loaded
      // wins.
      spriteObjects[sprite.name] = sprite;
    }
    return spriteObjects;
  }
}
