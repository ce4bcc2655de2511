/*
 * Pools finished SpellTO objects per spell template id and hands them out again on later casts.
 * CastSpell takes the oldest pooled object for the template, if there is one, and has the template
 * reinitialise it through ReuseSpellTO; otherwise the template creates a new one. RecycleSpell is
 * the only way objects enter the pool.
 */
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model;
using snake.model.spells;
using System.Collections.Generic;

public class SpellRepository {
    private readonly Dictionary<string, Queue<SpellTO>> spellPool = new Dictionary<string, Queue<SpellTO>>();

    public SpellRepository() {
    }

    public SpellTO CastSpell(SpellTemplate spellTemplate, HeroTO spellCaster, BattleProcessContext context, LongPosition aimPosition = null) {
        // A null template gives null without touching the pool.
        if (spellTemplate == null) {
            return null;
        }
        // Look if the spellTemplate exists in the spellpool..
        SpellTO spellTO = null;
        if (spellPool.ContainsKey(spellTemplate.id)) {
            Queue<SpellTO> objectsInPool = spellPool[spellTemplate.id];
            if (objectsInPool.Count > 0) {
                spellTO = objectsInPool.Dequeue();
            }
        }

        if (spellTO == null) {
            return spellTemplate.AddNewSpellTO(context, spellCaster, aimPosition);
        } else {
            spellTemplate.ReuseSpellTO(context, spellCaster, spellTO, aimPosition);
            return spellTO;
        }
    }

    public void RecycleSpell(SpellTO spellTO) {
        // The queue for a template id is created on its first recycle and stays in the dictionary,
        // even after it empties.
        if (spellPool.ContainsKey(spellTO.templateId)) {
            Queue<SpellTO> objectsInPool = spellPool[spellTO.templateId];
            objectsInPool.Enqueue(spellTO);
        } else {
            Queue<SpellTO> newPoolObj = new Queue<SpellTO>();
            newPoolObj.Enqueue(spellTO);
            spellPool[spellTO.templateId] = newPoolObj;
        }
    }
}
