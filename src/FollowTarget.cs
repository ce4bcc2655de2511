/*
 * Eases an orthographic camera toward the first hero of a tracked player's snake, and falls back
 * to that player's base tower while no target is set. InitDependencies must run before Init,
 * because Init reads the local player id from the model and picks a target immediately. Each
 * frame, Update re-picks the target and lerps toward it unless following is paused or a battle-end
 * zoom holds it. SetTarget and SetMappedPlayerId release that hold. Shakes write into an offset
 * that is added after the lerp, and the battle-end helpers drive the orthographic size through
 * coroutines or DOTween tweens.
 */
using System.Collections;
using DG.Tweening;
using snake.model;
using UnityEngine;

public class FollowTarget : MonoBehaviour
{
    private BattleView battleView;
    private BattleModel battleModel;
    private BattleViewService battleViewService;
    private TimeService timeService;

    [SerializeField]
    private Camera followCamera;

    private Transform cameraTransform;

    //the target
    public Transform target;
    /// <summary>
    /// Multiplied by Time.deltaTime to give the lerp fraction; 5 at 60 fps moves about 8% of the
    /// remaining distance each frame.
    /// </summary>
    public float moveSpeed = 5;
    private bool battleEndAnimtion;
    private Vector2 battleEndPosition;

    /// <summary>
    /// Shake displacement written by DOTween and added to the camera position after every lerp.
    /// </summary>
    private Vector3 offset = Vector3.zero;
    /// <summary>
    /// -1 means no player is tracked, and then PickTarget does nothing.
    /// </summary>
    public int mappedPlayerId = -1;

    //these variable are related to shaking
    public float strength = 1f;
    public int vibrato = 90;
    public float randomness = 60f;

    private float originalSize;

    public float minimumSizeBattleEndZoom = 3.5f;
    public float maxSizeBattleEndZoom = 10f;
    public float minMoveSpeed = 5f;

    /// <summary>
    /// Setting this also disables the component while it is true, so Update stops running until the
    /// flag is cleared through this property.
    /// </summary>
    public bool pauseFollowing
    {
        get { return m_pauseFollowing; }
        set
        {
            m_pauseFollowing = value;
            enabled = !value;
        }
    }

    private bool m_pauseFollowing;

    #region Old_Code

    public void InitDependencies(BattleViewService battleViewService, BattleView battleView, BattleModel battleModel)
    {
        this.battleViewService = battleViewService;
        this.battleModel = battleModel;
        this.battleView = battleView;
    }

    public void Init(Camera myCamera)
    {
        followCamera = myCamera;
        cameraTransform = followCamera.transform;

        //zoom the camera in cause the whole map is in screen
        originalSize = GameConfigConstants.DefaultCameraZoom;
        followCamera.orthographicSize = originalSize;
        SetMappedPlayerId(battleModel.localMappedPlayerId);
        PickTarget();
    }

    private void Update()
    {
        // Reached only if the component was re-enabled while still paused; it turns itself off
        // again.
        if (m_pauseFollowing)
        {
            enabled = false;
            return; //do nothing
        }

        if (battleEndAnimtion)
        {
            return;
        }
        // Re-picked every frame, so a hero view that appears later becomes the target at once.
        PickTarget();
        if (target != null && followCamera != null)
        {
            var targetPos = new Vector3(target.transform.position.x, target.transform.position.y,
                transform.position.z);
            cameraTransform.position = Vector3.Lerp(cameraTransform.position, targetPos,
                moveSpeed * Time.deltaTime);

            // Added after the lerp so the shake moves the camera without changing the position
            // being followed.
            cameraTransform.position += offset;
        }
    }

    public void ZoomOut()
    {
        // Snaps the camera to the world origin at the largest battle-end size; MoveToTarget starts
        // from this before tweening back.
        float y = 0;
        float x = 0;
        Vector2 position = new Vector2(x, y);
        cameraTransform.position = new Vector3(position.x, position.y, cameraTransform.position.z);
        followCamera.orthographicSize = maxSizeBattleEndZoom;
    }
    public void MoveToTarget(float moveDuration, float zoomDuration)
    {
        PickTarget();
        ZoomOut();
        // Pausing disables Update so it does not fight the tweens; the move tween's completion
        // resumes following.
        pauseFollowing = true;
        var cameraPosition = cameraTransform == null ? new Vector3(0f, 0f, 0f) : cameraTransform.position;
        var targetPosition = target == null || target.transform == null ? new Vector3(0f, 0f, 0f) : target.transform.position;
        float distance = Vector2.Distance(cameraPosition, targetPosition);
        // Caps the move time by distance at minMoveSpeed: 20 units at 5 units per second allow at
        // most 4 s.
        moveDuration = Mathf.Min(moveDuration, distance/minMoveSpeed);
        // Works out to zoomDuration itself; a zero moveDuration keeps zoomDuration as given.
        zoomDuration = moveDuration > 0f ? moveDuration*(zoomDuration/moveDuration) : zoomDuration;
        // The zoom back to the starting size runs in parallel with the move.
        followCamera.DOOrthoSize(originalSize, zoomDuration)
            .SetEase(Ease.InOutSine);
        cameraTransform.DOMove(
                new Vector3(targetPosition.x, targetPosition.y, cameraTransform.position.z),
                moveDuration)
            .OnComplete(() => { pauseFollowing = false; })
            .SetEase(Ease.OutSine);
    }

    public void SetTarget(Transform target)
    {
        // Any explicit target change ends the battle-end hold, so Update resumes following.
        if (battleEndAnimtion)
        {
            battleEndAnimtion = false;
        }
        this.target = target;
    }

    public void SetMappedPlayerId(int mappedPlayerId)
    {
        if (battleEndAnimtion)
        {
            battleEndAnimtion = false;
        }
        this.mappedPlayerId = mappedPlayerId;
    }

    private void PickTarget()
    {
        if (battleView != null)
        {
            //only pick target if we are tracking a player
            if (mappedPlayerId != -1)
            {
                // TryFollowTower acts only while target is still null, so a hero found by
                // TryFollowLeader takes priority.
                TryFollowLeader(mappedPlayerId);
                TryFollowTower(mappedPlayerId);
            }
        }
    }

    private void TryFollowLeader(int playerId)
    {
        SnakeTO uniquePlayerSnake = battleModel.battle.progress.GetUniquePlayerSnakeByPlayerId(playerId);
        // A missing snake, or a snake with no heroes, leaves the current target unchanged.
        if (uniquePlayerSnake != null && uniquePlayerSnake.heroes.Count > 0)
        {
            //search for hero
            int heroId = uniquePlayerSnake.heroes[0].heroId;
            if (battleView.snake3DViews.ContainsKey(uniquePlayerSnake.snakeId))
            {
                Snake3DView snake3DView = battleView.snake3DViews[uniquePlayerSnake.snakeId];
                if (snake3DView.hero3DView.ContainsKey(heroId))
                {
                    Hero3DView hero3DView = snake3DView.hero3DView[heroId];

                    if (hero3DView != null)
                    {
                        SetTarget(hero3DView.transform);
                    }
                }
            }
        }
    }

    //try harder and find boss, if uniquePlayerSnake cannot be found or it's in replay mode
    private void TryFollowTower(int playerId)
    {
        if (target == null)
        {
            HeroTO baseTunnelHero = battleModel.GetBaseForPlayerId(playerId);
            if (baseTunnelHero != null)
            {
                TowerView towerView = battleViewService.GetTowerViewById(battleView, baseTunnelHero.heroId);
                if (towerView != null)
                {
                    SetTarget(towerView.transform);
                }
            }
        }
    }

    #endregion

    public void ShakeCamera(float durationMS)
    {
        // Takes milliseconds while DOTween takes seconds, so 500 ms becomes 0.5 s.
        DOTween.Shake(() => offset, x => offset = x, durationMS / 1000f, strength, vibrato, randomness);
    }
    public void ZoomOutCameraForBattleEnd(float battleEndDurationSeconds)
    {
        // The flag freezes following in Update while the coroutine zooms; it stays set until a new
        // target or player id is given.
        battleEndAnimtion = true;
        StartCoroutine(Zoom_Routine(maxSizeBattleEndZoom, battleEndDurationSeconds));
    }
    public void MoveAndZoomCameraForBattleEnd(Vector2 postion, float battleEndDurationSeconds)
    {
        battleEndAnimtion = true;
        battleEndPosition = postion;
        StartCoroutine(ZoomCameraInAndOut_Routine(battleEndDurationSeconds));
    }

    private IEnumerator ZoomCameraInAndOut_Routine(float battleEndDurationSeconds)
    {
        // Each leg gets half the duration: first zoom in to the minimum size, then zoom back to
        // the starting size.
        var moveTask = Zoom_Routine(minimumSizeBattleEndZoom, battleEndDurationSeconds * 0.5f);
        while (moveTask.MoveNext())
        {
            yield return moveTask.Current;
        }
        var moveTaskTwo = Zoom_Routine(originalSize, battleEndDurationSeconds * 0.5f );
        while (moveTaskTwo.MoveNext())
        {
            yield return moveTaskTwo.Current;
        }
    }

    private IEnumerator Zoom_Routine(float targetSize, float durationSeconds)
    {
        float t = 0f;

        while (t < durationSeconds)
        {
            t += Time.deltaTime;
            float tStep = t / durationSeconds;

            // Lerps from the current size with a growing fraction. Example: with a 1 s duration,
            // at 0.25 s the camera closes a quarter of the remaining gap.
            followCamera.orthographicSize = Mathf.Lerp(followCamera.orthographicSize, targetSize, tStep);

            yield return null;
        }

        // Sets the exact size in case the last step falls short; this also covers a zero or
        // negative duration, where the loop never runs.
        followCamera.orthographicSize = targetSize;
    }

}
