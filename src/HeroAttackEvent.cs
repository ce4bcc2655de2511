/*
 * Plays a hero's attack on its view, optionally with a weapon effect, and schedules a follow-up
 * event. The effect and the delayed follow-up run as MovementEffects Timing coroutines, so DoNext
 * is called at once and waits for neither.
 */
using System.Collections.Generic;
using MovementEffects;
using snake.gameconfig;
using snake.model;
using UnityEngine;


public class HeroAttackEvent : ActionEvent
{
    //the hero perfroming the attack
    private int heroId;
    //optional event that is enqueued after this attack, after the given delay
    private int nextEventDelayMS;
    private ActionEvent nextEvent;
    private snake.gameconfig.HeroTemplate heroTemplate;


    /// <summary>
    /// nextEvent may be null, and a nextEventDelayMS of 0 or less means it is enqueued right away.
    /// </summary>
    public HeroAttackEvent(int heroId, HeroTemplate heroTemplate, int nextEventDelayMS, ActionEvent nextEvent)
    {
        this.heroId = heroId;
        this.nextEventDelayMS = nextEventDelayMS;
        this.nextEvent = nextEvent;
        this.heroTemplate = heroTemplate;
    }

    //to display this event, we use actionEventServiceRepository to fetch whatever view is at heroId
    public override void DoView()
    {
        HeroPlayAttackAnimation();
    }

    //query this hero, identify it by its id, find the view corresponsidng to that id, hero3DView
    private void HeroPlayAttackAnimation()
    {
        var hero3DView = actionEventServiceRepository.battleViewService.GetHero3DViewById(battleView, heroId);
        // The Equals(null) test also rejects a Unity object that has been destroyed but is still
        // referenced.
        if (hero3DView != null && !hero3DView.Equals(null))
        {
            hero3DView.Attack();
            
            // The effect needs both a configured attackVFX name and a weapon rig to attach it to.
            if (!string.IsNullOrEmpty(this.heroTemplate.attackVFX) && hero3DView.HasWeaponRig())
            {
                Timing.RunCoroutine(this.AttackVFX_Routine(this.heroTemplate, hero3DView));
            }
        }
        
        // A positive delay defers the enqueue; the routine checks for a null event only after the
        // wait.
        if (this.nextEventDelayMS > 0)
        {
            Timing.RunCoroutine(this.RunNextEvent());
        }
        else if (this.nextEvent != null)
        {
            battleModel.actionEvents.Enqueue(this.nextEvent);
        }
        
        this.DoNext();
    }

    private IEnumerator<float> AttackVFX_Routine(HeroTemplate heroTemplate, Hero3DView hero3DView)
    {
        // The delay is given in milliseconds and converted to seconds, so 250 ms waits 0.25 s.
        if (heroTemplate.attackVFXDelayMS > 0)
        {
            float delay = (float) heroTemplate.attackVFXDelayMS / 1000;
            yield return Timing.WaitForSeconds(delay);
        }
        
        // The weapon rig is checked again after the delay before the effect is spawned on it.
        if (hero3DView.HasWeaponRig())
        {
            var spawnedAttackFX = this.actionEventServiceRepository.vfxService.SpawnHeroAttackEffect(hero3DView.GetWeapon(), battleView, heroTemplate.attackVFX, heroTemplate.attackVFXDurationMS);
            int rotation = 0;
            // The effect is turned about the z axis to face the hero: East 0, North 90, West 180
            // and South 270 degrees; any other direction keeps 0.
            switch (hero3DView.currentDirection)
            {
                case Direction.East:
                    rotation = 0;
                    break;
                case Direction.West:
                    rotation = 180;
                    break;
                case Direction.South:
                    rotation = 270;
                    break;
                case Direction.North:
                    rotation = 90;
                    break;
            }
            
            spawnedAttackFX.transform.Rotate(Vector3.forward * rotation);
        }
    }

    IEnumerator<float> RunNextEvent()
    {
        // Dividing by 1000f keeps the fraction, so 1500 ms waits 1.5 s rather than 1.
        yield return Timing.WaitForSeconds(this.nextEventDelayMS / 1000f);
        
        if (this.nextEvent != null)
        {
            battleModel.actionEvents.Enqueue(this.nextEvent);
        }
    }
}
