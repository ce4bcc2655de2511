/*
 * Creates projectiles in the battle progress, sets their lifetime in ticks, steers homing
 * projectiles toward heroes and builds their collision boxes. AddProjectile takes ids from
 * progress.nextProjectileId and appends to progress.projectiles. UpdateProjectileToHero retargets
 * a projectile at the next hero popped from a chain list, and RefreshProjectileDirection then
 * keeps re-aiming it at that hero's current position. Collision boxes are anchored at the
 * projectile's top-left position, with width and height swapped so the long side follows the
 * direction of travel.
 */
using System;
using System.Collections.Generic;
using snake.gameconfig;
using snake.model;

public class ProjectileService
{
    // create new projectile without distance specification
    public ProjectileTO AddProjectile(BattleOngoingTO progress, ProjectileTemplate projectileTemplate, HeroTO projectileOwner, LongPosition startPosition, LongPosition direction, int damage)
    {
        // Passing -1 ticks makes the full overload derive the lifetime from the template's travel
        // distance and speed.
        return AddProjectile(progress, projectileTemplate, projectileOwner, startPosition, direction, damage, projectileTemplate.travelDistance, -1);
    }
    public ProjectileTO AddProjectile(BattleOngoingTO progress, ProjectileTemplate projectileTemplate, HeroTO projectileOwner, LongPosition startPosition, LongPosition direction, int damage, long distance, int ticks)
    {
        ProjectileTO projectile = new ProjectileTO();
        projectile.projectileId = progress.nextProjectileId;
        projectile.templateId = projectileTemplate.id;
        projectile.mappedPlayerId = projectileOwner.mappedPlayerId;
        projectile.position = startPosition;
        projectile.direction = direction;
        projectile.damage = damage;
        projectile.damageRadius = projectileTemplate.damageRadius;
        projectile.projectileType = projectileTemplate.projectileType;
        projectile.affectsDestructableObstacles = projectileTemplate.canDestroyObstacle;
        projectile.spellLevel = projectileOwner.spellLevel;

        // Any non-positive tick count, such as the -1 from the short overload or 0, means the
        // lifetime is computed from distance and speed instead.
        if (ticks <= 0)
        {
            projectile.ticks = GetProjectilesTicks(projectileTemplate, distance);
        }
        else
        {
            projectile.ticks = ticks;
        }

        progress.projectiles.Add(projectile);
        // The id counter advances only after the projectile is added, so the next projectile gets
        // the following id.
        progress.nextProjectileId++;
        return projectile;
    }

    public int GetProjectilesTicks(ProjectileTemplate projectileTemplate, long distance)
    {
        // Integer division truncates: distance 1000 at speed 300 gives 3 ticks. A template speed
        // of 0 throws DivideByZeroException.
        return (int)(distance / projectileTemplate.speed);
    }

    /// <summary>
    /// return true if updated
    /// </summary>
    /// <param name="context"></param>
    /// <param name="projectile"></param>
    /// <param name="continueToHeros"></param>
    /// <returns></returns>
    public bool UpdateProjectileToHero(BattleProcessContext context, ProjectileTO projectile, List<int> continueToHeros)
    {
        // An empty chain returns false and leaves the projectile unchanged.
        if (continueToHeros.Count == 0)
        {
            return false;
        }

        // The chain is consumed from its end; the caller's list is shortened here and then stored
        // on the projectile as its remaining chain.
        var lastHeroId = continueToHeros[continueToHeros.Count - 1];
        continueToHeros.RemoveAt(continueToHeros.Count - 1);

        var lastHero = context.LookupHeroById(lastHeroId);
        // If the hero is not found its id has already been removed, so the next call moves on to
        // the following hero.
        if (lastHero == null)
        {
            return false;
        }

        var pos = projectile.position;
        var projectileTemplate = context.repositoryFactory.battleConfigHandler.config.ProjectileById(projectile.templateId);

        // The direction aims at where the hero stands now; RefreshProjectileDirection updates it
        // on later calls.
        var towardsHeroPositionSnapshot = lastHero.position - pos;
        var towardsHeroPositionSnapshotNormalized = towardsHeroPositionSnapshot.Clone().Normalize();
        projectile.direction = towardsHeroPositionSnapshotNormalized;

        projectile.continueToHeroIds = continueToHeros;
        // The lifetime is reset to the template's full travel distance rather than whatever
        // distance was left.
        projectile.ticks = GetProjectilesTicks(projectileTemplate, projectileTemplate.travelDistance);
        projectile.currentFollowingHeroId = lastHeroId;
        return true;
    }

    /// <summary>
    /// update projectile to newly calculated position
    /// </summary>
    /// <param name="context"></param>
    /// <param name="projectile"></param>
    public void RefreshProjectileDirection(BattleProcessContext context, ProjectileTO projectile)
    {
        // An id of zero or below means no target, and the projectile keeps its current direction;
        // the same happens when the hero can no longer be found.
        if (projectile.currentFollowingHeroId <= 0)
        {
            return;
        }

        var currentFollowingHeroId = projectile.currentFollowingHeroId;

        var currentFollowingHero = context.LookupHeroById(currentFollowingHeroId);

        if (currentFollowingHero == null)
        {
            return;
        }

        var directionToHeroPos = currentFollowingHero.position - projectile.position;
        var directionToHeroPosNormalized = directionToHeroPos.Clone().Normalize();

        projectile.direction = directionToHeroPosNormalized;
    }

    // returns bounding box, unlike as used for characters (center position) projectiles use top-left position
    public BoundingBoxTO GetProjectileBoundingBox(ProjectileTO projectile, ProjectileTemplate projectileTemplate)
    {
        var correctDim = GetProjectileDirectionCorrectedDimensions(projectile.direction, projectileTemplate);
        var bounding = new BoundingBoxTO(projectile.position, correctDim.x, correctDim.y);
        return bounding;
    }

    // correct width and height of projectile based on direction of projectile
    // so collision is more accurate, we need higher collider in temporal direction not in width
    public LongPosition GetProjectileDirectionCorrectedDimensions(LongPosition normalizedDirection, ProjectileTemplate projectileTemplate)
    {
        var dir = new LongPosition();

        if (projectileTemplate == null)
        {
            return null;
        }

        // A square collider looks the same in every direction, so it is used as given.
        if (projectileTemplate.collisionWidth != projectileTemplate.collisionHeight)
        {
            // With height 40 and width 10 moving mostly along x, the box becomes 40 wide and 10
            // high, so its long side lies along the travel. Width 40 and height 10 moving mostly
            // along y gives 10 by 40. Equal axis components keep the template orientation.
            if (projectileTemplate.collisionHeight > projectileTemplate.collisionWidth && Math.Abs(normalizedDirection.x) > Math.Abs(normalizedDirection.y))
            {
                dir.x = projectileTemplate.collisionHeight;
                dir.y = projectileTemplate.collisionWidth;
            }
            else if (projectileTemplate.collisionWidth > projectileTemplate.collisionHeight && Math.Abs(normalizedDirection.y) > Math.Abs(normalizedDirection.x))
            {
                dir.x = projectileTemplate.collisionHeight;
                dir.y = projectileTemplate.collisionWidth;
            }
            else
            {
                dir.x = projectileTemplate.collisionWidth;
                dir.y = projectileTemplate.collisionHeight;
            }
        }
        else
        {
            dir.x = projectileTemplate.collisionWidth;
            dir.y = projectileTemplate.collisionHeight;
        }

        return dir;
    }
}
