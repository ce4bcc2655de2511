/*
 * Queues kill notices and shows them one at a time on two reusable report bars. ShowSnakeKilled
 * wraps the ids in a kill state and adds it to a list, dropping any queued state of lower
 * priority. A coroutine waits until the last-used bar is no longer visible before drawing the next
 * state on the other bar. InitDependencies must run first because it creates the bars.
 */
using System.Collections.Generic;
using UnityEngine;

public class KillReportDisplay : MonoBehaviour
{
    [SerializeField]
    private KillReporter barPrefab;

    /// <summary>
    /// Starts at 0, so the first notice is drawn on bar 1.
    /// </summary>
    private int currentBarIndex;

    private BattleContext battleContext;

    private KillReporter[] reporters;

    private List<KillState> killStates = new List<KillState>();

    private Coroutine queueCoroutine;

    public KillReporter lastUsedReporter
    {
        get
        {
            // Null when no bars exist or the index is out of range, which the waiting loop treats
            // as nothing visible.
            if(this.reporters.Length == 0 || this.currentBarIndex >= this.reporters.Length || this.currentBarIndex < 0)
            {
                return null;
            }
            return this.reporters[this.currentBarIndex];
        }
    }

    public void InitDependencies(BattleContext battleContext)
    {
        this.battleContext = battleContext;
        this.reporters = new KillReporter[2];
        for (int i = 0; i < this.reporters.Length; i++)
        {
            this.reporters[i] = Object.Instantiate(this.barPrefab);
            this.reporters[i].transform.SetParent(this.transform, false);
            this.reporters[i].gameObject.SetActive(false);
            this.reporters[i].InitDependencies(battleContext);
        }
    }

    public void ShowSnakeKilled(int attackingPlayerMappedId, int victimPlayerMappedId)
    {
        AddKillState(new SnakeKillState(attackingPlayerMappedId, victimPlayerMappedId));
    }

    private void AddKillState(KillState newState)
    {
        // Walking backwards keeps indices valid while removing. When the front entry is dropped, a
        // bar that is still showing is hidden as well.
        for (int i = killStates.Count - 1; i >= 0; i--)
        {

            if (killStates[i].priority < newState.priority)
            {
                killStates.RemoveAt(i);
                if(i == 0 && lastUsedReporter != null && lastUsedReporter.isVisible)
                {
                    lastUsedReporter.Disappear();
                }
            }
        }
        this.killStates.Add(newState);

        // Starts the queue only when none is running and the object is active; otherwise the
        // states wait in the list for a later add.
        if (this.queueCoroutine == null || queueCoroutine.Equals(null))
        {
            if (this.isActiveAndEnabled)
            {
                queueCoroutine = this.StartCoroutine(ShowKillsRoutine());
            }
        }
    }

    private void ShowNextInQueue()
    {
        if (killStates.Count > 0)
        {
            killStates[0].Draw(GetNextKillReporter());
            killStates.RemoveAt(0);
        }
    }

    private System.Collections.IEnumerator ShowKillsRoutine()
    {
        // The one-frame wait lets notices added in the same frame be queued and pruned before the
        // first draw.
        yield return null;
        while (this.killStates.Count > 0)
        {
            while (this.lastUsedReporter != null && this.lastUsedReporter.isVisible)
            {
                yield return null;
            }
            this.ShowNextInQueue();
        }
        this.queueCoroutine = null;
    }

    private KillReporter GetNextKillReporter()
    {
        // Alternates between the two bars.
        currentBarIndex = (currentBarIndex + 1) % this.reporters.Length;
        this.reporters[currentBarIndex].gameObject.SetActive(true);
        return this.reporters[currentBarIndex];
    }
}
