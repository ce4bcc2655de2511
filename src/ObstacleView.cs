using snake.model;
using UnityEngine;

/// <summary>
/// View of an obstacle; a destroyable one shakes when hit, disappears when destroyed and comes
/// back whole when it respawns.
/// </summary>
public class ObstacleView : MonoBehaviour
{
  private const float ShakeSecs = 0.3f;
  private const float ShakeAmplitude = 0.1f;

  public GameObject completeObstacle;

  public int obstacleId;
  private Vector3 restPosition;
  private float shakeSecsLeft;

  public void Init(ObstacleTO obstacle)
  {
    obstacleId = obstacle.id;
    restPosition = transform.position;
    if (obstacle.isDestroyed)
    {
      HideObstacle();
    }
    else
    {
      ShowCompleteObstacle();
    }
  }

  public void ShakeObstacle()
  {
    shakeSecsLeft = ShakeSecs;
  }

  public void HideObstacle()
  {
    completeObstacle.SetActive(false);
  }

  public void ShowCompleteObstacle()
  {
    completeObstacle.SetActive(true);
  }

  private void Update()
  {
    if (shakeSecsLeft > 0)
    {
      shakeSecsLeft -= Time.deltaTime;
      // Swings left and right of its place, back at rest when the shake ends.
      float offset = shakeSecsLeft > 0 ? Mathf.Sin(shakeSecsLeft * 60f) * ShakeAmplitude : 0f;
      transform.position = restPosition + new Vector3(offset, 0f, 0f);
    }
  }
}
