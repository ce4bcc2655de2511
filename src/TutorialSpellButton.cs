/*
 * Marks a spell button with a tutorial arrow that is created on the first show and after that is
 * only switched on or off. Later calls ignore the prefab that is passed in.
 */
using snake.model.tutorial;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class TutorialSpellButton : MonoBehaviour {

  private GameObject tutorialArrow;

  TutorialStateMachine tutorialSM;

  public void Init(TutorialStateMachine tutorialSM) {
    this.tutorialSM = tutorialSM;
  }

  public void ShowTutorialArrow(GameObject targetSelectorPrefab) {
    if(tutorialArrow == null) {
      tutorialArrow = Instantiate(targetSelectorPrefab);
      tutorialArrow.transform.SetParent(transform, false);
      tutorialArrow.transform.localPosition = Vector3.zero;
      // The arrow's Image is not a raycast target, so clicks pass through it to the button. The
      // prefab root must carry an Image.
      tutorialArrow.GetComponent<Image>().raycastTarget = false;
    }
    tutorialArrow.SetActive(true);
  }

  public void HideTutorialArrow() {
    if(tutorialArrow != null) {
      tutorialArrow.SetActive(false);
    }
  }
}
