/*
 * Scatters coin loot around a point and picks weighted random item drops. DropLoot shifts a square
 * of 3000 units each way toward the playable area. It then gathers grid cells 1000 apart in
 * growing layers until enough fall inside the map, shuffles them with the battle's random
 * generator, and creates and activates one coin item per chosen cell. GetRandomDrop walks
 * cumulative weights with a recorded random draw to choose one item template.
 */
using System;
using System.Collections.Generic;

using common;
using snake.gameconfig;
using snake.gameconfig.items;
using snake.model;
using snake.model.items;


public class LootService
{

    public readonly MapService mapService;
    public readonly BattleConfigHandler battleConfigHandler;
    public readonly RandomNumberGenerator randomNumberGenerator;

    public LootService(MapService mapService, BattleConfigHandler battleConfigHandler, RandomNumberGenerator randomNumberGenerator)
    {
        this.mapService = mapService;
        this.battleConfigHandler = battleConfigHandler;
        this.randomNumberGenerator = randomNumberGenerator;
    }


    private CoinLootItemTO CreateLootTO(string coinLootTemplateId, BattleProcessContext context, LongPosition spawnPosition)
    {
        ItemTemplate coinLootTemplate = battleConfigHandler.config.GetItemTemplate(coinLootTemplateId);

        // The template builds the item for this context, and the chosen grid cell is then set as
        // its position.
        CoinLootItemTO coinLootTO = coinLootTemplate.CreateItemInProgressTO(context)as CoinLootItemTO;

        coinLootTO.position = spawnPosition;
        return coinLootTO;
    }

    public void DropLoot(int amountLoot, BattleProcessContext context, LongPosition dropPosition)
    {

        // A zero or negative amount drops nothing.
        if (amountLoot <= 0)
        {
            return;
        }


        string lootItemTemplateId = "coinLootItem";

        // y grows upward here, so the top-left corner has the larger y.
        LongPosition topLeft = new LongPosition(dropPosition.x - 3000, dropPosition.y + 3000);
        LongPosition botRight = new LongPosition(dropPosition.x + 3000, dropPosition.y - 3000);

        // When either corner lies outside the playable area, both corners get the same combined
        // shift, and only topLeft is passed on to build the grid.
        ValidateDropPositions(context.tickConstants.mapTemplate, topLeft, botRight);

        LongPosition[] lootPositions =
            this.GetLootPositions(context.tickConstants.mapTemplate.id, amountLoot, context, context.repositoryFactory.randomNumberGenerator, 3000, 1000, topLeft);

        List<CoinLootItemTO> lootTOs = new List<CoinLootItemTO>(lootPositions.Length);

        for (int i = 0; i < lootPositions.Length; i++)
        {
            CoinLootItemTO lootTO = this.CreateLootTO(lootItemTemplateId, context, lootPositions[i]);
            lootTOs.Add(lootTO);
            // Each coin is activated right after it is created, in the order of the shuffled
            // positions.
            lootTO.Activate(context);
        }
    }

    private void ValidateDropPositions(MapTemplate map, LongPosition topLeft, LongPosition botRight)
    {
        long xShift = 0;
        long yShift = 0;

        if (!mapService.IsPositionInPlayableArea(map, topLeft))
        {
            LongPosition shiftAdj = mapService.GetClosestPositionInPlayableArea(map, topLeft);
            // Shifts from the two corners are summed. A top-left corner 500 beyond the left edge
            // adds +500 to x.
            xShift += shiftAdj.x - topLeft.x;
            yShift += shiftAdj.y - topLeft.y;
        }

        if (!mapService.IsPositionInPlayableArea(map, botRight))
        {
            LongPosition shiftAdj = mapService.GetClosestPositionInPlayableArea(map, botRight);
            xShift += shiftAdj.x - botRight.x;
            yShift += shiftAdj.y - botRight.y;
        }

        topLeft.x += xShift;
        topLeft.y += yShift;
        botRight.x += xShift;
        botRight.y += yShift;
    }

    private LongPosition[] GetLootPositions(string mapId, int amountLoot, BattleProcessContext context, RandomNumberGenerator randomGenerator, 
        int DROP_RADIUS, int DIST_BETWEEN_LOOT, LongPosition topLeft)
    {
        MapTemplate map = null;
        battleConfigHandler.config.maps.TryGetValue(mapId, out map);

        List<LongPosition> positions = new List<LongPosition>(amountLoot);

        int layers = 1;

        while (amountLoot > positions.Count)
        {

            // With radius 3000 and spacing 1000, layer 1 is a 7 by 7 grid of 49 cells and layer 2
            // is 13 by 13, 169 cells.
            int rowColAmount = ((layers * DROP_RADIUS) / DIST_BETWEEN_LOOT) * 2 + 1;
            int amountForLayer = rowColAmount * rowColAmount;

            // The list is rebuilt with room for the new layer, keeping positions already found.
            List<LongPosition> tmpPositions = positions;

            positions = new List<LongPosition>(amountForLayer);
            positions.AddRange(tmpPositions);


            // Each layer's grid is centered on the first layer's grid; cells covered by the
            // previous layer are skipped so no position is considered twice.
            int baseRowColAmount = (DROP_RADIUS / DIST_BETWEEN_LOOT) * 2 + 1;
            int prevRowColAmount = layers > 1 ? (((layers - 1) * DROP_RADIUS) / DIST_BETWEEN_LOOT) * 2 + 1 : 0;
            // For layer 2, cornerOffset and prevStart are both (13 - 7) / 2 = 3, so rows and
            // columns 3 to 9 are skipped as layer 1's cells. In layer 1 nothing is skipped because
            // prevRowColAmount is 0.
            int cornerOffset = (rowColAmount - baseRowColAmount) / 2;
            int prevStart = (rowColAmount - prevRowColAmount) / 2;

            for (int i = 0; i < amountForLayer; i++)
            {
                int row = i / rowColAmount;
                int col = i % rowColAmount;

                if (row >= prevStart && row < prevStart + prevRowColAmount && col >= prevStart && col < prevStart + prevRowColAmount)
                {
                    continue;
                }

                // The step between cells is a fixed 1000, whatever DIST_BETWEEN_LOOT is. In layer
                // 2, column 0 lies at topLeft.x - 3000.
                LongPosition lp = new LongPosition(topLeft.x + (col - cornerOffset) * 1000, topLeft.y - (row - cornerOffset) * 1000);

                // The playable area is centered on the origin, running from -width/2 to -width/2 +
                // width, and both edges are inclusive.
                long baseMapRealWidth = -(map.playableArea.x / 2);
                long maxMapRealWidth = baseMapRealWidth + map.playableArea.x;

                long baseMapRealHeight = -(map.playableArea.y / 2);
                long maxMapRealHeight = baseMapRealHeight + map.playableArea.y;

                if (lp.x >= baseMapRealWidth && lp.x <= maxMapRealWidth && lp.y >= baseMapRealHeight && lp.y <= maxMapRealHeight)
                {
                    positions.Add(lp);
                }

            }

            
            layers += 1;

        }

        // Shuffling before taking the first amountLoot cells picks distinct cells in a random
        // order.
        RandomHelper.Shuffle(randomGenerator, positions, context);

        LongPosition[] dropped = new LongPosition[amountLoot];
        for (int i = 0; i < dropped.Length; i++)
        {
            dropped[i] = positions[i];
        }

        return dropped;
    }

    public ItemTemplate GetRandomDrop(List<WeightedItem> candidateItems, BattleProcessContext context)
    {
        // randomly pick one drop
        string dropItemId = null;
        if (candidateItems.Count == 1)
        {
            // A single candidate is chosen without drawing a random number.
            dropItemId = candidateItems[0].id;
        }
        else
        {
            // get the total weight
            int totalWeight = 0;
            foreach (WeightedItem ang in candidateItems)
            {
                totalWeight += ang.weight;
            }

            // pick a random drop
            int randomWeight = randomNumberGenerator.GetInRangeWithRecord(context.progress, 0, totalWeight);
            // With weights 2 and 3, a draw of 0 or 1 picks the first item and 2 to 4 picks the
            // second.
            int currentTotal = 0;

            foreach (WeightedItem ang in candidateItems)
            {
                currentTotal += ang.weight;

                if (randomWeight < currentTotal)
                {
                    dropItemId = ang.id;
                    break;
                }
            }

            // if we haven't found the drop, use the first one
            if (dropItemId == null && candidateItems.Count > 0)
            {
                dropItemId = candidateItems[0].id;
            }
        }

        return this.battleConfigHandler.config.GetItemTemplate(dropItemId);
    }

}
