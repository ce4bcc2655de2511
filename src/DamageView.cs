/*
 * A floating number that shows damage in red or healing in green, then rises and fades over a set
 * time.
 */
using MovementEffects;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class DamageView : MonoBehaviour
{
  [SerializeField] private TextMeshPro text;

  public int numberToShow { get; set; }

  /// <summary>
  /// timeInMs is turned into seconds for the animation, so the 1200 ms that VFXService passes gives
  /// a 1.2 second run.
  /// </summary>
  public void Init(int damage, int timeInMs, bool isDamage)
  {
    numberToShow = damage;
    text.text = numberToShow.ToString();
    text.color = isDamage ? Color.red : Color.green;
    this.gameObject.SetActive(true);
    Timing.RunCoroutine(Move_Routine(timeInMs / 1000f));
  }

  private IEnumerator<float> Move_Routine(float time)
  {
    Color startColor = text.color;
    float t = 0f;
    
    // Ends with its view too (destroyed with the battle it floats in when the battle is left).
    while (t < time && this != null)
    {
      // t is not clamped, so the last frame can pass time; Mathf.Lerp and Vector3.Lerp clamp a
      // tStep above 1 down to 1.
      t += Time.deltaTime;
    
      float tStep = t / time;
    
      text.text = numberToShow.ToString();
      // Both points are taken from the current position each frame, so each step moves the text on
      // from where the previous frame left it.
      Vector3 startPos = this.transform.position + Vector3.up;
      Vector3 targetPos = startPos + Vector3.up;
      this.transform.position = Vector3.Lerp(startPos, targetPos, tStep);
      // Alpha falls linearly from 7.5 at the start to 0 at the end, and the starting RGB is kept.
      text.color = new Color(startColor.r, startColor.g, startColor.b, Mathf.Lerp(7.5f, 0, tStep));

      yield return Timing.WaitForOneFrame;
    }
  
  }
}
