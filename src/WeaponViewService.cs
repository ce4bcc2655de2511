/*
 * Shows projectiles and melee swings in the battle view. ShootProjectile places a pooled
 * projectile view that is registered under its id. ShootAccurateProjectile runs a Timing coroutine
 * that moves a new projectile each frame between the listener's current start and destination,
 * explodes it, and then tells the listener the flight ended. SwingWeapon picks a mirror side from
 * the attack and move directions and runs a short coroutine that shows the weapon for half a
 * second before calling back.
 */
using System;
using System.Collections.Generic;
using common.unity;
using MovementEffects;
using snake.gameconfig;
using snake.gameconfig.spells;
using UnityEngine;

public class WeaponViewService
{
    public readonly PrefabPool prefabPool;
    public readonly ProjectileRepository projectileRepository;
    public readonly VFXService vfxService;
    public readonly BattleModelHelper battleModelHelper;

    public WeaponViewService(ProjectileRepository projectileRepository, VFXService vfxService, BattleModelHelper battleModelHelper)
    {
        prefabPool = vfxService.prefabPool;
        this.projectileRepository = projectileRepository;
        this.vfxService = vfxService;
        this.battleModelHelper = battleModelHelper;
    }

    /// <summary>
    /// Does nothing if a view is already registered for this projectile id. Otherwise it takes an
    /// object from the pool keyed by prefab name, or creates one. The factory builds the object
    /// inactive under projectilesParent, and it is activated here after being taken from the pool.
    /// </summary>
    public void ShootProjectile(BattleView battleView, int projectileId, LongPosition position, LongPosition direction,
        ProjectileTemplate projectileTemplate, bool forceSquareScaling)
    {
        if (!battleView.projectileViews.ContainsKey(projectileId))
        {
            var projectileGo =
                projectileRepository.pool.Get(
                    projectileTemplate.prefabName, () =>
                    {
                        var projectilePrefab = prefabPool.LoadPrefab(PrefabPathHelper.GetProjectilePrefabPath(projectileTemplate.prefabName));
                        var go = GameObject.Instantiate(projectilePrefab);
                        go.transform.SetParent(battleView.projectilesParent);
                        go.SetActive(false);
                        return go;
                    });

            projectileGo.SetActive(true);
            projectileGo.transform.position = position.GetVector();
            var projectileView = projectileGo.GetComponent<ProjectileView>();

            // Rotation and scale change only when both collision sizes are nonzero. Sizes are in
            // thousandths: width 500 and height 2000 give a scale of 0.5 by 2. With square scaling
            // forced, both become 2.
            if (projectileTemplate.collisionWidth != 0 && projectileTemplate.collisionHeight != 0)
            {
                projectileGo.transform.up = direction.GetVector();
                float scaleX = (float)projectileTemplate.collisionWidth/1000;
                float scaleY = (float)projectileTemplate.collisionHeight/1000;

                if (forceSquareScaling)
                {
                    float maxScale = Mathf.Max(scaleX, scaleY);
                    scaleX = maxScale;
                    scaleY = maxScale;
                }

                projectileView.UpdateScale(scaleX, scaleY);
            }

            // The ContainsKey check above keeps this Add from receiving a duplicate id.
            battleView.projectileViews.Add(projectileId, projectileView);
        }
    }
    
    public void ShootAccurateProjectile(BattleView battleView, int attackDurationMS, string projectileName, string explosionPrefab, 
        ProjectileShootListener projectileListener, ViewPlayerRelation viewRelation, float explosionRadius)
    {
        Timing.RunCoroutine(ShootAccurateProjectile_Routine(battleView, attackDurationMS, projectileName, explosionPrefab, projectileListener, viewRelation, explosionRadius));
    }
    /// <summary>
    /// The projectile is created only if the listener has a start position. EndProjectileTravelling
    /// is called either way.
    /// </summary>
    private IEnumerator<float> ShootAccurateProjectile_Routine(BattleView battleView, int attackDurationMS, 
        string projectileName, string explosionPrefab, ProjectileShootListener projectileListener, ViewPlayerRelation viewRelation, float explosionRadius)
    {
        if (projectileListener.HasStartPosition())
        {
            var projectilePrefab = prefabPool.LoadPrefab(PrefabPathHelper.GetProjectilePrefabPath(projectileName));
            var projectileGo = GameObject.Instantiate(projectilePrefab, projectileListener.GetStartPosition(), Quaternion.identity);
            projectileGo.transform.SetParent(battleView.projectilesParent);
            
            var projectileView = projectileGo.GetComponent<ProjectileView>();
            projectileView.UpdateProjectileTint(viewRelation);

            var t = 0f;
            var tTotal = attackDurationMS/1000f;
            var halfDist = tTotal / 2;
            var scaleFactor = projectileListener.projectileScaleFactor;
            var originalScale = projectileGo.transform.localScale;

            // Each frame re-reads the start and destination, so the path follows moving endpoints.
            // Flight stops early when the start position disappears or the destination becomes
            // null. Because Vector2.Lerp clamps its fraction to 1, overshooting on the last frame
            // still lands on the destination.
            while (t < tTotal && projectileListener.HasStartPosition())
            {
                t += Time.deltaTime;
                var norm = t / tTotal;

                var pos = projectileListener.GetStartPosition();
                var start = new Vector2(pos.x, pos.y);

                var dest = projectileListener.GetDestination();
                if (dest == null)
                {
                    break;
                }
                
                var end = dest.GetVector();
                var bezier = Vector2.Lerp(start, end, norm);

                var angle = end - start;

                projectileGo.transform.position = bezier;
                projectileGo.transform.up = angle;

                // The scale peaks at mid-flight. With a total of 1s and a factor of 0.5, the scale
                // is 1 at t=0, 1.25 at t=0.25, 1.5 at t=0.5 and back to 1 at t=1.
                if (scaleFactor > 0)
                {
                    var distFactor = Mathf.Abs(t - halfDist)/halfDist;
                    var scale = 1 + (1 - distFactor)*scaleFactor;
                    projectileGo.transform.localScale = originalScale*scale;
                }
                
                yield return Timing.WaitForOneFrame;
            }

            // A radius of zero or less falls back to 1 for the explosion effect. The explosion
            // appears wherever the projectile stopped, including after an early break.
            var scaleDamageRadius = explosionRadius > 0 ? explosionRadius : 1;
            vfxService.SpawnExplosionEffect(explosionPrefab, (Vector2)projectileGo.transform.position, battleView, scaleDamageRadius, viewRelation);
            GameObject.Destroy(projectileGo);
        }
        
        projectileListener.EndProjectileTravelling();
    }

    /// <summary>
    /// When the attack direction lies on the side of the rotated move direction, or is
    /// perpendicular to it (dot ≤ 0), the swing side is -1, which mirrors the swing on its x axis.
    /// An empty weapon name starts nothing, so the callback is never called.
    /// </summary>
    public void SwingWeapon(LongPosition attackDirection, LongPosition attackerMoveDirection, string weaponName, Transform parent, Action callback)
    {
        if (!string.IsNullOrEmpty(weaponName))
        {
            var swingSide = 1f;
            var attackSourceDirection = attackerMoveDirection.RotateRight();
            if (LongPosition.Dot(attackDirection, attackSourceDirection) <= 0)
            {
                swingSide = -1f;
            }
            
            Timing.RunCoroutine(SwingWeapon_Routine(attackDirection, swingSide, weaponName, parent, callback));
        }
    }

    /// <summary>
    /// Children are attached with worldPositionStays false, so their local scale and offset apply
    /// relative to the parent.
    /// </summary>
    private IEnumerator<float> SwingWeapon_Routine(LongPosition attackDirection, float swingSide, string weaponName, Transform parent, Action callback)
    {
        var swingPrefab = prefabPool.LoadPrefab("World/Weapons/Helpers/MeleeSwing");
        var swingGo = GameObject.Instantiate(swingPrefab);
        swingGo.transform.SetParent(parent, false);
        swingGo.transform.localScale = new Vector3(swingSide, 1, 1);
        
        var weaponPrefab = prefabPool.LoadPrefab("World/Weapons/" + weaponName);
        var weaponGo = GameObject.Instantiate(weaponPrefab);
        var meleeSwing = swingGo.GetComponent<MeleeSwing>();
        weaponGo.transform.SetParent(meleeSwing.root, false);
        weaponGo.transform.localScale = Vector3.one*2;
        weaponGo.transform.localPosition = Vector3.up*0.5f;
        
        swingGo.transform.up = attackDirection.GetVector();
        // Keeps only the z rotation after aiming, so the swing stays flat in the 2D plane.
        var euler = swingGo.transform.localRotation.eulerAngles;
        euler.x = euler.y = 0;
        swingGo.transform.localRotation = Quaternion.Euler(euler);
        
        // Destroying the swing object also removes the weapon parented under it. The callback runs
        // only after this half-second display.
        yield return Timing.WaitForSeconds(0.5f);
        GameObject.Destroy(swingGo);

        if (callback != null)
        {
            callback();
        }
    }
}
